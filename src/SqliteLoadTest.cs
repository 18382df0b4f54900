/*
 * On a button press, copies a bundled database file from inside the application package to
 * persistent storage when it is not already there, appending each step to a static text drawn on
 * screen.
 */
using UnityEngine;

public class SqliteLoadTest : MonoBehaviour
{
	public static string debugInfo = string.Empty;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 200, 80), "test begin"))
		{
			debugInfo = string.Empty;
			Turn ();
		}
		GUI.Label (new Rect (0, 80, 600, 600), debugInfo);
	}

	private void Turn()
	{
		// persistentDataPath
		string databasePath = Application.persistentDataPath + "/H1";
		try
		{
			debugInfo += databasePath + "\n";
			// The copy runs only when the target file is missing; an existing file is left as it
			// is.
			if (!System.IO.File.Exists(databasePath))
			{
				debugInfo += "No Exists of URI\n";
				
				WWW wWWW = new WWW("jar:file://" + Application.dataPath + "!/assets/Sqlite/H1");
				debugInfo += "Created: jar:file://" + Application.dataPath + "!/assets/Sqlite/H1\n";
				// Busy-waits on the main thread until the read completes, so the frame stalls for
				// the whole load.
				while (!wWWW.isDone) {}
				System.IO.File.WriteAllBytes(databasePath, wWWW.bytes);			
			}
			debugInfo += "URI Over!\n";
			// Repeats the same check and copy; after a successful first copy this branch is
			// skipped.
			if (!System.IO.File.Exists(databasePath))
			{
				debugInfo += "No Exists of Normal\n";
				
				WWW wWWW = new WWW("jar:file://" + Application.dataPath + "!/assets/Sqlite/H1");
				debugInfo += "Created: jar:file://" + Application.dataPath + "!/assets/Sqlite/H1\n";
				while (!wWWW.isDone) {}
				System.IO.File.WriteAllBytes(databasePath, wWWW.bytes);			
			}
			debugInfo += "Normal Over!\n";
		}
		catch (System.IO.IOException ex)
		{
			// Only IOException is caught and shown; other exceptions leave OnGUI.
			debugInfo += ex.ToString() + "\n";
		}
	}
}
