// Replacement of SQLiteKit's SQLiteDB and SQLiteQuery, handing on to Microsoft.Data.Sqlite.
using System.IO;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection connection;

	/// <summary>Opens the database file, creating it when missing.</summary>
	public void Open(string path)
	{
		connection = new SqliteConnection("Data Source=" + path);
		connection.Open();
	}

	/// <summary>Opens a copy in memory of the database that the stream holds.</summary>
	public void OpenStream(string name, Stream stream)
	{
		string file = Path.GetTempFileName();
		using (FileStream copy = File.Create(file))
		{
			stream.Position = 0;
			stream.CopyTo(copy);
		}
		using (SqliteConnection source = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
		{
			source.Open();
			connection = new SqliteConnection("Data Source=:memory:");
			connection.Open();
			source.BackupDatabase(connection);
		}
		File.Delete(file);
	}

	public void Close()
	{
		connection.Close();
	}
}

/// <summary>One statement, prepared at once; Step runs it and moves to the next row.</summary>
public class SQLiteQuery
{
	readonly SqliteCommand command;
	SqliteDataReader reader;

	public SQLiteQuery(SQLiteDB db, string query)
	{
		command = db.connection.CreateCommand();
		command.CommandText = query;
		command.Prepare();
	}

	/// <summary>Gives the next numbered parameter of the statement, ?1, ?2 and on, its value.</summary>
	public void Bind(object value)
	{
		command.Parameters.AddWithValue("?" + (command.Parameters.Count + 1), value);
	}

	public bool Step()
	{
		if (reader == null) reader = command.ExecuteReader();
		return reader.Read();
	}

	public int GetInteger(string column)
	{
		return reader.GetInt32(reader.GetOrdinal(column));
	}

	public string GetString(string column)
	{
		return reader.GetString(reader.GetOrdinal(column));
	}

	public void Release()
	{
		if (reader != null) reader.Dispose();
		command.Dispose();
	}
}
