/*
 * An on-screen editor that opens or creates a SQLite mission table under persistent storage. It
 * lets the user type a new row and insert it, and it can list every stored row into a log shown on
 * screen. A PlayerPrefs counter supplies the primary key of each new row and is saved before the
 * insert. The database stays open for the life of the component, and each query object is released
 * right after it runs.
 */
using System;
using UnityEngine;


/************************************************
Class: Checking the sqlite connection on devices
***********************************************/
public class DB_MissionManager : MonoBehaviour {
	
	
	//sqlite variables
	private SQLiteDB db;
	private string log;
	
	//form association variables
	private bool enterNewRecord=false;
	
	//variables for mission data input
	private int currentTotalTasks=0;
	/// <summary>
	/// Only shown as a label. It is refreshed from PlayerPrefs after each insert and is not the
	/// value that gets inserted.
	/// </summary>
	public int TotalMissionNumber=0;
	public string MissionNumber=string.Empty;
	public string TasksNumber=string.Empty;
	public string StatementsAginstMissions=string.Empty;
	public string ValuesForMission=string.Empty;
	public string TypesForMission=string.Empty;
	
	//queries
	private string queryCreate="CREATE TABLE IF NOT EXISTS OutOfTheDead_GameMissionManager (TotalMissionNumber INTEGER PRIMARY KEY, MissionNumber INTEGER, TasksNumber INTEGER, StatementsAginstMissions TEXT, ValuesForMission INTEGER, TypesForMission INTEGER);";
	/// <summary>
	/// The placeholders ?1 to ?6 are filled in order by the six Bind calls in InsertQuery.
	/// </summary>
	private string queryInsert="INSERT INTO OutOfTheDead_GameMissionManager (TotalMissionNumber, MissionNumber, TasksNumber, StatementsAginstMissions, ValuesForMission, TypesForMission) VALUES(?1, ?2, ?3, ?4, ?5, ?6);";
	private string querySelect="SELECT * FROM OutOfTheDead_GameMissionManager;";
	/// <summary>
	/// Used only by DeleteTable, which drops the whole table.
	/// </summary>
	private string queryDelete="DROP TABLE IF EXISTS OutOfTheDead_GameMissionManager;";
	
	//Start of Class
	// Use this for initialization
	void Start () {
			
		// The counter that becomes each row's TotalMissionNumber key; it starts from 0 when the
		// key is missing.
		currentTotalTasks=PlayerPrefs.GetInt("TotalMissionNumber",0);
	
		//Load the database to be utilized
		if (db == null){
			// db is created only once; later Start calls find it set and skip opening.
			db = new SQLiteDB ();
			
			//*****************Filename of DATABASE 
			string path= Application.persistentDataPath+"/OutOfTheDead_GameMissionManager.db";
			log=String.Empty;
			
			try{
				// Opening a missing file creates it, and the CREATE IF NOT EXISTS that follows
				// adds the table only when it is absent.
				db.Open (path);
				log +="Database created! filename:"+path;
				
				/********************
				* CREATE AND OPEN THE DATABASE: 
				******************************/
				this.CreateAndOpenDB(db, ref queryCreate);
			}catch (Exception e){
				// If opening fails, db is still non-null but not open, so later queries from the
				// buttons run against it.
				log +="\nTest Fail with Exception "+e.ToString();
				log +="\n on WebPlayer it must give an exception, it's normal.";
			}
		}
	}
	
	void OnGUI(){
		
		// Only raises a flag. The input fields appear on the following GUI passes.
		if(GUI.Button(new Rect(10, 10, 350, 50), " Want to Insert New Record Into DATABASE ? "))
		{
			enterNewRecord=true;
		}
		
		if(GUI.Button(new Rect(400, 10, 350, 50), " Want to see Stored Records ? "))
		{
			// Appends every row to log on each click, so repeated clicks repeat the listing.
			DisplayStoredRowsInDB(db, ref querySelect);
		}
		GUI.Label(new Rect(400, 100, 600, 500), log);
		
		
		/********************** START OF ENTER NEW RECORD PARTS **************/
		if(enterNewRecord)
		{
			GUI.Label(new Rect(10, 100, 200, 20), TotalMissionNumber.ToString());
			//textfields for entering the data
			MissionNumber=GUI.TextField(new Rect(10,130,200,20),MissionNumber,5);
			TasksNumber=GUI.TextField(new Rect(10,160,200,20),TasksNumber,5);
			StatementsAginstMissions=GUI.TextField(new Rect(10,190,200,20),StatementsAginstMissions,50);
			ValuesForMission=GUI.TextField(new Rect(10,210,200,20),ValuesForMission,10);
			TypesForMission=GUI.TextField(new Rect(10,240,200,20),TypesForMission,5);
			
			if(GUI.Button(new Rect(10, 300, 100, 50), " Done ? ")){
				
				// Increments before inserting, so with a stored counter of 0 the first row gets
				// key 1.
				currentTotalTasks=currentTotalTasks+1;
				// Saved before the insert runs, so a failed insert still uses up that key number.
				PlayerPrefs.SetInt("TotalMissionNumber",currentTotalTasks);
				
				enterNewRecord=false;				
				
				this.InsertQuery(db, ref queryInsert);
				
				ResetStringValues();
			}
			
		}
	}
	
	//reset values of the mission textfields
	void ResetStringValues(){
		// Reads the counter just saved in OnGUI, so the label shows the key of the last row
		// inserted.
		TotalMissionNumber=PlayerPrefs.GetInt("TotalMissionNumber");
		
		MissionNumber=string.Empty;
		TasksNumber=string.Empty;
		StatementsAginstMissions="Statements Aginst This Task !";
		ValuesForMission=string.Empty;
		TypesForMission=string.Empty;
	}
	/************************ END OF ENTER NEW RECORD PARTS **************/
	
	/************************************************
	Function for the sqlite functionalities
	***********************************************/
	//creation and loading of the database
	private void CreateAndOpenDB(SQLiteDB db, ref string query){
		// Runs the field queryCreate rather than the query parameter, and the two hold the same
		// text when called from Start.
		SQLiteQuery qr = new SQLiteQuery(db, queryCreate);	
		// A single Step executes a statement that returns no rows.
		qr.Step();
		qr.Release();
	}
	
	
	//inserting data into the table
	private void InsertQuery(SQLiteDB db, ref string query){	
		SQLiteQuery qr = new SQLiteQuery(db, queryInsert);
		// The bind order must match ?1 to ?6 in queryInsert. The text-field strings are bound as
		// they are, including for the INTEGER columns.
		qr.Bind(currentTotalTasks);
		qr.Bind(MissionNumber);
		qr.Bind(TasksNumber);
		qr.Bind(StatementsAginstMissions);
		qr.Bind(ValuesForMission);
		qr.Bind(TypesForMission);
		qr.Step();
		qr.Release();
	}
	
	//select stored rows of the table
	private void DisplayStoredRowsInDB(SQLiteDB db, ref string query){		
		SQLiteQuery qr= new SQLiteQuery(db,querySelect);		
		// Each Step moves to the next row until none remain.
		while(qr.Step()){
			this.log +="\n"+qr.GetInteger("TotalMissionNumber")+" | "+qr.GetInteger("MissionNumber")+" | "+qr.GetInteger("TasksNumber")+" | "+qr.GetString("StatementsAginstMissions")+" | "+qr.GetInteger("ValuesForMission")+" | "+qr.GetInteger("TypesForMission");
		}
		qr.Release();
	}
	
	private void DeleteTable(SQLiteDB db, ref string log){
		SQLiteQuery qr = new SQLiteQuery(db, queryDelete);
		qr.Step();
		qr.Release();
	}
}
