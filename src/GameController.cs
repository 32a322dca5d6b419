/*
 * Runs one play session: the game stays frozen at timeScale 0 until TapToPlay, then each frame
 * Update turns PlayerMovement.playerInitialSpeed into distance and checks it against the current
 * task target read from refManager. Progress is kept in PlayerPrefs under CurrentMissionNumber and
 * currentMissionTaskNo, so a later scene load resumes at the same task. Every task change goes
 * through DisplayTasks, which shows popUps for 3.2 seconds; DisablePopUps then freezes time again
 * until ButtonPressed_ResumeToContinueMission. When the static isGameOver flag becomes true,
 * Update plays the eating clip once and schedules GameOver, which removes enemies and hurdles and
 * shows the game-over menu.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

	public AudioClip zombieEatingAfterGameOver ;
	public AudioClip playerWalking ;

	public Camera mainCam ;
	bool isGameOverAudioPlayed ;
	public GoogleMobileAdsImplement googleRef ;
	public GameObject chainSaw ;
	void Start()
	{
		// Statics keep their values across scene loads, so a new session must clear the end and
		// movement flags left by the previous one.
		RotateCamera.isGameEnds = false ;
		RotateCamera.canPlayerMove = false ;
		mainCam.audio.volume = 0 ;
		// The chainsaw object is enabled only from mission 4 onward; the mission number defaults
		// to 1 when no progress is stored.
		if(PlayerPrefs.GetInt("CurrentMissionNumber",1) >= 4)
		{
			chainSaw.SetActive(true);
		}

		// The player stays still until TapToPlay. Both the shared static speed and the player's
		// own copy are zeroed, and DontRequireReceiver lets the SendMessage pass silently if no
		// component handles it.
		PlayerMovement.playerInitialSpeed = 0 ;
		player.SendMessage("SetPlayerSpeedFromGameController",0,SendMessageOptions.DontRequireReceiver);
		currentMissionNumber = PlayerPrefs.GetInt("CurrentMissionNumber",1);

		currenttask = PlayerPrefs.GetInt("currentMissionTaskNo",1);
		pauseMenu.SetActive(false);
		tapToPlay.SetActive(true);
		// Freezing time stops scaled movement and any Invoke timers until the player taps.
		Time.timeScale = 0 ;
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
		// WaitForSeconds uses scaled time, so with timeScale 0 this coroutine resumes only after
		// TapToPlay restores time.
		StartCoroutine ( printTasks () ) ;
	
	}

	public GameObject resumeMenuAfterPopUp ;

	public UILabel label_distnceThisRun  ;
	public MissionManagerClass refManager  ;

	/// <summary>
	/// Mirrors playerCoveredDistance and is the value compared against task targets; both are reset
	/// together when a task completes.
	/// </summary>
	float distanceInThisRun ;


	public UILabel label_CurrentMission ;
	public GameObject popUps ;
	int currentMissionNumber ;
	/// <summary>
	/// currentMissionNumber and currenttask are 1-based, so every lookup into refManager subtracts
	/// 1; for example, mission 2, task 3 reads missionManager[1].tasks[2].
	/// </summary>
	int currenttask ;
	int currentTaskValue ;


	IEnumerator printTasks()
	{
		yield return  new WaitForSeconds(0.01f);

		currentMissionTasksRoDo.text =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].statementForTask ;
		currentTaskValue =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].valueOfTasks ;

		label_CurrentMission.text = "Mission "+currentMissionNumber +" Tasks " ;
	}

	public UILabel currentMissionTasksRoDo ;
	public static  bool isAttacked ;
	/// <summary>
	/// Set by PlayerMovement when the jump button is pressed; in mission 2 a jump wipes the
	/// distance covered so far.
	/// </summary>
	public static bool isJumped = false ;
	public GameObject bloodSplater ;

	void Update () {

		// Escape pauses only once play has started; before TapToPlay it is ignored.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(isGameStarts)
			{
				mainCam.audio.volume = 0 ;
				isGamePaused = true ;
				Time.timeScale = 0 ;
				gamePlayButtons.SetActive(false);
				pauseMenu.SetActive(true);
			}

		}

		
		if(!isGameOver  && isGameStarts && !isGamePaused)
		{

			// Distance grows per rendered frame, not per second: at speed 3 each frame adds 0.45,
			// so the rate depends on frame rate.
			playerCurrentSpeed = PlayerMovement.playerInitialSpeed ;
			playerCoveredDistance += playerCurrentSpeed * 0.15f ;
			
			label_DistanceCovered.text = playerCoveredDistance.ToString("0") ;
			distanceInThisRun = playerCoveredDistance ;

			label_distnceThisRun.text = System.Convert.ToInt32(distanceInThisRun).ToString() ;

			//MISSION MANAGER

			if(currentMissionNumber == 2 && isJumped)
			{
				// In mission 2 a jump restarts the count from zero and clears the flag, so one
				// jump resets the count only once.
				distanceInThisRun = 0 ;
				playerCoveredDistance = 0 ;
				isJumped = false ;
			}

			// Tasks 1 to 4 advance within the mission; finishing task 5 moves to task 1 of the
			// next mission.
			if(currenttask < 5)
			{
				// Example: with a target of 500, once distance reaches 500 both counters reset and
				// the next task's target and statement load.
				if(distanceInThisRun >= currentTaskValue)
				{
					distanceInThisRun = 0 ;
					playerCoveredDistance = 0 ;
					currenttask +=1 ;
					
					// Saved immediately, so leaving the scene or dying keeps the completed task.
					PlayerPrefs.SetInt("currentMissionTaskNo",currenttask);
					currentTaskValue =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].valueOfTasks ;
					// DisplayTasks zeroes the speed and shows the task popup before the labels are
					// refreshed.
					DisplayTasks();
					currentMissionTasksRoDo.text =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].statementForTask ;
					
					label_CurrentMission.text = "Mission "+currentMissionNumber +" Tasks " ;
				}

			}
			else
			{
				// The last mission has no next one, so its fifth task stays the current task.
				if(distanceInThisRun >= currentTaskValue && currentMissionNumber < refManager.missionManager.Count)
				{
					// Rolling over resets both counters and starts the next mission at task 1,
					// saving both keys.
					distanceInThisRun = 0 ;
					playerCoveredDistance = 0 ;
					currenttask = 1 ;
					currentMissionNumber +=1 ;
					
					PlayerPrefs.SetInt("CurrentMissionNumber",currentMissionNumber);
					PlayerPrefs.SetInt("currentMissionTaskNo",currenttask);
					DisplayTasks();
					currentMissionTasksRoDo.text =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].statementForTask ;
					currentTaskValue =  refManager.missionManager[currentMissionNumber - 1 ].tasks[currenttask - 1 ].valueOfTasks ;
					
					label_CurrentMission.text = "Mission "+currentMissionNumber +" Tasks " ;
					
				}
				
			}

		}
		else 
				if(isGameOver && !isGameStopedAfterGameOver && !isGameOverAudioPlayed)
		{
			// Sent without DontRequireReceiver, so Unity logs an error if no component on the
			// player handles Abc.
			player.SendMessage("Abc");
			RotateCamera.canPlayerMove = false ;
			bloodSplater.SetActive(true);
			// isGameOverAudioPlayed limits this branch to a single frame; the GameOver call it
			// schedules then sets isGameStopedAfterGameOver.
			isGameOverAudioPlayed = true ;

			RotateCamera.isGameEnds = true ;
			mainCam.audio.volume = 0 ;

			player.SendMessage("SetPlayerSpeedFromGameController",0,SendMessageOptions.DontRequireReceiver);
			cam2D.audio.PlayOneShot(zombieEatingAfterGameOver);
		
			// GameOver runs 0.1 seconds before the eating clip ends; a 2.5 s clip, for example,
			// schedules it at 2.4 s.
			Invoke("GameOver",zombieEatingAfterGameOver.length -0.1f);

		}
	
	}


	void GameOver()
	{
		cam2D.audio.volume = 0 ;
		PlayerMovement.playerInitialSpeed =  -playerCurrentSpeed ;
		PlayerMovement.playerInitialSpeed = 0 ;
		bloodSplater.SetActive(false);
		// Clears any still-pending GameOver invocation.
		CancelInvoke("GameOver");
		player.SetActive(false);
		isGameStopedAfterGameOver = true ;
		gamePlayButtons.SetActive(false);
		gameOverMenu.SetActive(true);

		// Both helpers find objects by tag and destroy them; FindGameObjectsWithTag returns only
		// active objects.
		DestroyEnemyGameObjectsWithTag("Enemy");
		DestroyHurdlesGameObjectsWithTag("Hurdles");
	}
	
	void DestroyHurdlesGameObjectsWithTag(string tag) {
		GameObject[] taggedGameObjects = GameObject.FindGameObjectsWithTag(tag);
		
		foreach (GameObject taggedGameObject in taggedGameObjects) {
			Destroy(taggedGameObject);
		}
	}
	
	void DestroyEnemyGameObjectsWithTag(string tag) {
		GameObject[] taggedGameObjects = GameObject.FindGameObjectsWithTag(tag);
		
		foreach (GameObject taggedGameObject in taggedGameObjects) {
			Destroy(taggedGameObject);
		}
	}

	bool isGameStarts ;
	bool isGamePaused ;
	float playerCurrentSpeed ;

	float playerCoveredDistance ;

	public GameObject tapToPlay ;
	public GameObject pauseMenu ;
	public GameObject gamePlayButtons ;
	public GameObject gameOverMenu ;
	public static bool isGameOver ;

	bool isGameStopedAfterGameOver ;

	public Camera cam2D ;
	
	#region GamePlay Button Events
	/// <summary>
	/// Restores time and music, then DisplayTasks immediately shows the first task popup, so the
	/// run itself begins only after the resume button.
	/// </summary>
	void TapToPlay ()
	{
		RotateCamera.canPlayerMove = false ;
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		// GetFloat returns 0 when MusicValue was never stored; MainMenuController seeds it with 1.
		mainCam.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		Time.timeScale = 1.0f ;
		tapToPlay.SetActive(false);
		isGameStarts = true ;
		DisplayTasks();

	}

	public UILabel label_DistanceCovered ;
	public GameObject player ;
	/// <summary>
	/// Opens the task popup and stops distance counting. Time keeps running, so the 3.2-second
	/// Invoke can fire DisablePopUps.
	/// </summary>
	void DisplayTasks()
	{

		gamePlayButtons.SetActive(false);
		cam2D.audio.volume = 0 ;
		popUps.SetActive(true);
		PlayerMovement.playerInitialSpeed = 0 ;
		player.SendMessage("SetPlayerSpeedFromGameController",0,SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = 0 ;
		cam2D.audio.volume = 0 ;
		isGamePaused = true ;
		Invoke("DisablePopUps",3.2f);


	}

	/// <summary>
	/// Update still runs at timeScale 0, so the zeroed speed is what keeps distance from growing
	/// while the resume menu is shown.
	/// </summary>
	void DisablePopUps()
	{
		PlayerMovement.playerInitialSpeed = 0 ;
		player.SendMessage("SetPlayerSpeedFromGameController",0,SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = 0 ;
		cam2D.audio.volume = 0 ;
		googleRef.ShowInterstitial();
		Time.timeScale = 0 ;
		resumeMenuAfterPopUp.SetActive(true);
		isGamePaused = false ;
		popUps.SetActive(false);

	}

	/// <summary>
	/// Restores time, music, speed 1 and camera tilt after a task popup.
	/// </summary>
	void ButtonPressed_ResumeToContinueMission()
	{
		RotateCamera.canPlayerMove = true ;
		gamePlayButtons.SetActive(true);
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		isGamePaused = false ;
		Time.timeScale = 1 ;
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		gamePlayButtons.SetActive(true);
		resumeMenuAfterPopUp.SetActive(false);

	}
	
	void ButtonPressed_PauseButton()
	{
		mainCam.audio.volume = 0 ;
		cam2D.audio.volume = 0 ;
		googleRef.ShowInterstitial();
		isGamePaused = true ;
		Time.timeScale = 0 ;
		gamePlayButtons.SetActive(false);
		pauseMenu.SetActive(true);
	}


	//PauseMenu
	void ButtonPressed_Restart()
	{
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		googleRef.ShowInterstitial();
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		// isGameOver is static and outlives the scene, so it is cleared before reloading.
		isGameOver = false ;
		isGameStopedAfterGameOver = true ;
		// timeScale is global and survives scene changes, so it is restored to 1 before the load.
		Time.timeScale = 1.0f ;
		Application.LoadLevel("LoadingSceen");
	}
	
	void  ButtonPressed_Resume()
	{
		mainCam.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		isGamePaused = false ;
		Time.timeScale = 1 ;
		gamePlayButtons.SetActive(true);
		pauseMenu.SetActive(false);
	}
	
	void  ButtonPressed_Home()
	{
		googleRef.ShowInterstitial();
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		Time.timeScale = 1.0f ;
		Application.LoadLevel("MainMenu");
		
	}

	void ButtonPressed_GameOver_Home()
	{
		googleRef.ShowInterstitial();
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		isGameOver = false ;
		isGameStopedAfterGameOver = true ;
		Time.timeScale = 1.0f ;
		Application.LoadLevel("MainMenu");
	}
	void ButtonPressed_GameOver_Retry()
	{
		googleRef.ShowInterstitial();
		PlayerMovement.playerInitialSpeed = 1 ;
		player.SendMessage("SetPlayerSpeedFromGameController",1,SendMessageOptions.DontRequireReceiver);
		isGameOver = false ;
		isGameStopedAfterGameOver = true ;
		Time.timeScale = 1.0f ;
		Application.LoadLevel("LoadingSceen");
	}


	#endregion GamePlay Button Events
	
}
