using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// Opens the dictionary database at persistentDataPath/H1 on first use and hands out queries on it.
/// </summary>
public class SqliteGate
{
	private static SqliteGate dao;

	private SqliteConnection db;

	public static SqliteGate GetDao()
	{
		if (dao == null)
		{
			SqliteConnection db = new SqliteConnection("Data Source=" + Application.persistentDataPath + "/H1;Mode=ReadOnly;Pooling=False");
			db.Open();
			dao = new SqliteGate();
			dao.db = db;
		}
		return dao;
	}

	public SQLiteQuery Query(string sql)
	{
		return new SQLiteQuery(db, sql);
	}

	/// <summary>
	/// Closes the database, so that the file can be replaced; the next GetDao opens it again.
	/// </summary>
	public static void Close()
	{
		if (dao != null)
		{
			dao.db.Dispose();
			dao = null;
		}
	}
}
