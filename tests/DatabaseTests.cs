/*
 * Plays the two database example scenes with typed commands and checks the text their GUI records
 * in Host.drawn, the PlayerPrefs they change and the rows they read. DB_ConnectAndQueries reads
 * the database under streamingAssetsPath. DB_MissionManager creates its file in the test's own
 * data folder, so rows a test inserts there with Microsoft.Data.Sqlite show up in the scene's next
 * listing.
 */
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using UnityEngine;
using Xunit;

public class DatabaseTests : Play
{
	/// <summary>
	/// First throws when nothing with that start was drawn, which fails the test.
	/// </summary>
	static string Drawn(string start) { return Host.drawn.First(d => d.StartsWith(start)); }

	[Fact]
	public void ConnectAndQueriesShowsTheFirstRowOfTheCurrentMission()
	{
		Start("DB_ConnectAndQueries", "gui Button", "wait 0.1");
		// The data folder starts empty, so the seven missions are what the scene itself stored.
		Assert.Equal(7, PlayerPrefs.GetInt("TotalMissionNumber"));
		Assert.Equal("id : 6", Drawn("id"));
		Assert.Equal(new[] { "counter : 2", "counter : 1", "counter : 2000", "counter : 2" }, Host.drawn.Where(d => d.StartsWith("counter")));
		Assert.Equal("StatementForTask : Run 2000 meters without jumping", Drawn("Statement"));
		Assert.Equal("path2 : " + Application.streamingAssetsPath + "/OutOfTheDead_GameMissionManager.db", Drawn("path2"));
	}

	[Fact]
	public void AFifthTaskBelongsToTheMissionBeforeIt()
	{
		// Ten stored missions still show the row with id 6, as seven do, while eleven move it to
		// id 11.
		PlayerPrefs.SetInt("TotalMissionNumber", 10);
		Start("DB_ConnectAndQueries", "gui Button", "wait 0.1");
		Assert.Equal("id : 6", Drawn("id"));
		PlayerPrefs.SetInt("TotalMissionNumber", 11);
		Run("gui Button", "wait 0.1");
		Assert.Equal("id : 11", Drawn("id"));
	}

	[Fact]
	public void WithoutTheDatabaseTheLabelsKeepTheirValues()
	{
		string shipped = Application.streamingAssetsPath;
		Start("DB_ConnectAndQueries", "gui Button", "wait 0.1");
		try
		{
			// The empty data folder leaves no database file to open. The finally block puts the
			// static path back because later tests share it.
			Application.streamingAssetsPath = data;
			Run("gui Button", "wait 0.1");
		}
		finally
		{
			Application.streamingAssetsPath = shipped;
		}
		Assert.Equal("id : 6", Drawn("id"));
		Assert.Equal("path2 : " + data + "/OutOfTheDead_GameMissionManager.db", Drawn("path2"));
	}

	[Fact]
	public void MissionManagerShowsTheStoredRows()
	{
		Start("DB_MissionManager", "gui Want to see Stored Records ?");
		string file = Path.Combine(data, "OutOfTheDead_GameMissionManager.db");
		Assert.Equal("Database created! filename:" + file, Drawn("Database"));
		// With Pooling=False, disposing the connection closes the file instead of keeping it in
		// the pool.
		using (SqliteConnection db = new SqliteConnection("Data Source=" + file + ";Pooling=False"))
		{
			db.Open();
			SqliteCommand insert = db.CreateCommand();
			// Each row has six values, in the column order the listing prints, joined by " | ".
			insert.CommandText = "INSERT INTO OutOfTheDead_GameMissionManager VALUES (1, 1, 1, 'Run 500 meters', 500, 1), (2, 1, 2, 'Run 1500 meters', 1500, 1)";
			insert.ExecuteNonQuery();
		}
		Run("gui Want to see Stored Records ?");
		Assert.Equal("Database created! filename:" + file + "\n1 | 1 | 1 | Run 500 meters | 500 | 1\n2 | 1 | 2 | Run 1500 meters | 1500 | 1", Drawn("Database"));
	}

	[Fact]
	public void DoneStoresTheTypedRecordAndRaisesTheMissionCount()
	{
		PlayerPrefs.SetInt("TotalMissionNumber", 4);
		Start("DB_MissionManager", "gui Want to Insert New Record Into DATABASE ?", "type 1 123456");
		// Typing 123456 into field 1 keeps 12345, cut by GUI.TextField to the field's
		// five-character limit.
		Assert.Equal(5, Host.drawn.Count(d => d.StartsWith("field")));
		Assert.Equal("field 1: 12345", Drawn("field 1"));
		Run("type 3 Run 900 meters", "type 4 900", "gui Done ?");
		// Done raises the count from 4 to 5 at once, and the fields go only after the next wait.
		Assert.Equal(5, PlayerPrefs.GetInt("TotalMissionNumber"));
		Run("wait 0.02");
		Assert.DoesNotContain(Host.drawn, d => d.StartsWith("field"));
		Run("gui Want to see Stored Records ?");
		// The new row takes id 5, the new count, and the untyped fields 2 and 5 are stored as 0.
		Assert.EndsWith(".db\n5 | 12345 | 0 | Run 900 meters | 900 | 0", Drawn("Database"));
	}
}
