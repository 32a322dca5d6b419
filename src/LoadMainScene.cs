/*
 * Waits 2 seconds of scaled time after the scene starts, then loads MainScene.
 */
using UnityEngine;

public class LoadMainScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("LoadMainSceneToStart",2f);
	}
	
	void LoadMainSceneToStart()
	{
		CancelInvoke("LoadMainSceneToStart");
		Application.LoadLevel("MainScene");
	}
}
