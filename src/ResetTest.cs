using UnityEngine;

public class ResetTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Restarts the app through SDKTools; the log line marks the click in the console.
	/// </summary>
	public void OnResetButtonClick()
	{
		Debug.Log("On Restart Click!!!!");
		SDKTools.restart ();
	}
}
