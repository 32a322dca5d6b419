/*
 * Shows the current mission title and the text of its five tasks from MissionManagerClass. Each
 * task background shows whether that task is already done. The mission and task numbers come from
 * PlayerPrefs, and the labels are filled in a coroutine after a one-second delay.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


/************************************************
Class: Displays the current mission and its tasks
***********************************************/
public class DB_DisplayCurrentMissionAndItsTasks : MonoBehaviour {
	public UILabel label_CurrentMissionTasks;
	public UILabel[] label_Tasks;
	public UITexture[] texture_Tasks_Bg;
	public Texture2D[] tex2D_tasksBg;
	private int current_Level;
	private int mission_Number;
	private int task_Number;

	private int id;
	private int missionNumber;
	private int taskNumber;
	private int taskValue;
	private int typeOfTask;

	private string StatementForTask = string.Empty;
	
	//variables for other script
	public MissionManagerClass refManager;

	//Start of Class
	// Use this for initialization
	void Start () {
		
		// Missing keys default to mission 1, task 1.
		mission_Number= PlayerPrefs.GetInt("CurrentMissionNumber",1);			
	
		task_Number= PlayerPrefs.GetInt("currentMissionTaskNo",1);			
		
		label_CurrentMissionTasks.text="Mission "+mission_Number+" Tasks";
		
		// Runs in Start, which relies on refManager having filled its list in Awake, and indexes
		// slot 0, task 4.
		Debug.Log(refManager.missionManager[0].tasks[4].statementForTask);
		// Mission numbers start at 1 and list indexes at 0, so mission 1 reads slot 0.
		StartCoroutine(PrintTasks(mission_Number-1));
		
	}
		
	//send mission and then update it
	IEnumerator PrintTasks(int missionIndex){//begin of IEnumerator
		
		yield return new WaitForSeconds(1f); 
		int counter=0;
		// Assumes five tasks per mission and at least five labels and backgrounds.
		while(counter<5){
		
			id = refManager.missionManager[missionIndex].tasks[counter].id;
			missionNumber = refManager.missionManager[missionIndex].tasks[counter].missionId;
			taskNumber = refManager.missionManager[missionIndex].tasks[counter].tasksId;
		    StatementForTask= refManager.missionManager[missionIndex].tasks[counter].statementForTask;
			taskValue = refManager.missionManager[missionIndex].tasks[counter].valueOfTasks;
		    typeOfTask = refManager.missionManager[missionIndex].tasks[counter].typeOfTasks;
			
			label_Tasks[counter].text=StatementForTask;
			
			// A task counts as done when the current task number is past it. With current task 3,
			// tasks 1 and 2 get tex2D_tasksBg[1] and tasks 3 to 5 get tex2D_tasksBg[0].
			if(task_Number>=taskNumber+1){
				texture_Tasks_Bg[counter].mainTexture=tex2D_tasksBg[1];
			}else
			{
				texture_Tasks_Bg[counter].mainTexture=tex2D_tasksBg[0];
			}
			
			counter++;
		}
	}//end of IEnumerator	
}
