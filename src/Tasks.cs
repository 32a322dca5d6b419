/*
 * A plain record of one mission task: a global id, a mission id, the task's position within the
 * mission, its text, a target value and a type code, all set once by the constructor.
 */
using UnityEngine;

public class Tasks {

	public int id;
	public int missionId;
	public int tasksId;
	public string statementForTask;
	public int valueOfTasks;
	public int typeOfTasks;
	
	public Tasks(int newId, int newMissionId, int newTaskId, string newStatementForTask, int newValueOfTask, int newTypeOfTask){
		id=newId;
		missionId=newMissionId;
		tasksId=newTaskId;
		statementForTask=newStatementForTask;
		valueOfTasks=newValueOfTask;
		typeOfTasks=newTypeOfTask;
	}
}
