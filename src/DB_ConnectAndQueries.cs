/*
 * On a button press, turns a saved level counter into a mission number and loads a SQLite file
 * from streaming assets into memory. It then reads one row of that mission and shows its fields
 * with immediate-mode GUI labels. The flow is OnGUI to ExecuteCommandToFetchDataFromDataBase to
 * the Download coroutine to ReadFirstSelectedRow, and the read values are kept in fields between
 * frames.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


/************************************************
Class: Checking the sqlite connection on devices
***********************************************/
public class DB_ConnectAndQueries : MonoBehaviour
{
	public UILabel label_CurrentMissionTasks;
	public UILabel[] label_Tasks;
	public UITexture[] texture_Tasks_Bg;
	public Texture2D[] tex2D_tasksBg;
	private int current_Level;
	private int mission_Number;
	private int task_Number;

	//declaring sqlite
	private SQLiteDB db;
	private string log;

	private int id;
	private int missionNumber;
	private int taskNumber;
	private int taskValue;
	private int typeOfTask;

	private string StatementForTask = string.Empty;
	//queries
	private string querySelect=string.Empty;
	private string path=string.Empty;

	//Start of Class
	// Use this for initialization
	void Start () {
	}
	
	private void ExecuteCommandToFetchDataFromDataBase(){
		// Because the key is written here when it is missing, the default of 1 on the next line is
		// never used.
		if(!PlayerPrefs.HasKey("TotalMissionNumber")){PlayerPrefs.SetInt("TotalMissionNumber",7);}
		current_Level= PlayerPrefs.GetInt("TotalMissionNumber",1);			
		
		// Level 7 gives task 7 % 5 = 2. A remainder of 0 means the fifth task, so level 10 gives
		// task 5.
		task_Number =current_Level%5;
		if(task_Number==0){task_Number=5;}
		
		// Mission = level / 5, plus 1 for tasks 1 to 4. Level 7 gives 1 + 1 = 2, and level 10
		// gives 2 with no increment, so levels 6 to 10 all map to mission 2.
		mission_Number=current_Level/5;
		if(task_Number>=1&&task_Number<=4){mission_Number=mission_Number+1;}
		
		querySelect = "SELECT * FROM OutOfTheDead_GameMissionManager WHERE MissionNumber ="+mission_Number;
		
		path=Application.streamingAssetsPath+"/OutOfTheDead_GameMissionManager.db";
		
		// Each click starts a new download and coroutine.
		WWW www=new WWW(path );
		StartCoroutine(Download(www));
	}
	
	
	//reading the first selected row
	private void ReadFirstSelectedRow(SQLiteDB db, ref string log) {
		SQLiteQuery qr= new SQLiteQuery(db,querySelect);	
		// The loop stops after the first row, so only that row's values are kept. With no match,
		// the fields keep their previous values.
		while (qr.Step()){
			id=qr.GetInteger("ID");
			missionNumber = qr.GetInteger("MissionNumber");
			taskNumber = qr.GetInteger("TaskNumber");
			StatementForTask= qr.GetString("StatementForTasks");
			taskValue = qr.GetInteger("TaskValue");
			typeOfTask = qr.GetInteger("TypeOfTask");
			
			break;
		}
		qr.Release();
	
		// The database is closed after one read, so each later click needs a new download.
		db.Close();
	}
	
	private IEnumerator Download( WWW www ) {
		db = new SQLiteDB();
		
		byte[] bytes = null;
		// Waits until the request finishes before reading its bytes.
		yield return www;
		bytes = www.bytes;
		if (bytes != null) {
			try{
				System.IO.MemoryStream stream = new System.IO.MemoryStream();
				stream.Write(bytes, 0, bytes.Length);				
				
				// Opens the database from the in-memory copy of the downloaded bytes rather than
				// from a file path.
				db.OpenStream("OutOfTheDead_GameMissionManager",stream);
				log +="\nDatabase created! named stream: "+"stream2";
				this.ReadFirstSelectedRow(db, ref log);
			} catch (Exception e){
				this.log += "\nTest Fail with Exception "+e.ToString();
				this.log += "\n\n Did you copy test.db into StreamingAssets ?\n";
			}
		}
	}
	
	private void OnGUI(){
		if(GUI.Button(new Rect(10, 10, 150, 100), "Button")){			
			this.ExecuteCommandToFetchDataFromDataBase();
		}
		
		// These labels run every frame and show 0 or empty text until a row has been read.
		GUI.Label(new Rect(10, 200, 3000, 20), "id : "+id);
		GUI.Label(new Rect(10, 250, 3000, 20), "counter : "+missionNumber);
		GUI.Label(new Rect(10, 300, 3000, 20), "counter : "+taskNumber);
		GUI.Label(new Rect(10, 350, 3000, 20), "StatementForTask : "+StatementForTask);
		GUI.Label(new Rect(10, 400, 3000, 20), "counter : "+taskValue);
		GUI.Label(new Rect(10, 450, 3000, 20), "counter : "+typeOfTask);
		GUI.Label(new Rect(10, 500, 3000, 20), "path2 : "+path);
	}
}
