/*
 * Creates all seven mission slots in Awake, so scripts that read missionManager in Start find the
 * list already filled. The list index is the slot id minus 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManagerClass : MonoBehaviour {

	public List<CurrentMissionsManager> missionManager;
	
	void Awake(){
		missionManager=new List<CurrentMissionsManager>();
		missionManager.Add(new CurrentMissionsManager(1));
		missionManager.Add(new CurrentMissionsManager(2));
		missionManager.Add(new CurrentMissionsManager(3));
		missionManager.Add(new CurrentMissionsManager(4));
		missionManager.Add(new CurrentMissionsManager(5));
		missionManager.Add(new CurrentMissionsManager(6));
		missionManager.Add(new CurrentMissionsManager(7));
	
	}
}
