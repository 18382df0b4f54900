// Stand-in for the SQLite Unity Kit plug-in's SQLiteQuery (a prepared statement stepped row by row), over Microsoft.Data.Sqlite.
using System;
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
	private SqliteCommand cmd;
	private SqliteDataReader reader;

	public SQLiteQuery(SqliteConnection db, string query)
	{
		cmd = db.CreateCommand();
		cmd.CommandText = query;
	}

	public void Bind(string name, object value)
	{
		cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
	}

	public bool Step()
	{
		if (cmd == null) throw new ObjectDisposedException("SQLiteQuery");
		if (reader == null) reader = cmd.ExecuteReader();
		return reader.Read();
	}

	private int Col(string field)
	{
		if (reader == null) throw new InvalidOperationException("SQLiteQuery: Step() first");
		return reader.GetOrdinal(field);
	}

	public int GetInteger(string field)
	{
		int i = Col(field);
		return reader.IsDBNull(i) ? 0 : Convert.ToInt32(reader.GetValue(i));
	}

	public double GetDouble(string field)
	{
		int i = Col(field);
		return reader.IsDBNull(i) ? 0.0 : Convert.ToDouble(reader.GetValue(i));
	}

	public string GetString(string field)
	{
		int i = Col(field);
		return reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void Release()
	{
		if (reader != null) reader.Dispose();
		if (cmd != null) cmd.Dispose();
		reader = null;
		cmd = null;
	}
}
