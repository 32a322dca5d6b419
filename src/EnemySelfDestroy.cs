/*
 * Destroys its own game object eight seconds after Start, first cancelling the scheduled call.
 */
using UnityEngine;

public class EnemySelfDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("SelfDestroyCalling", 8);
	}
	
	private void SelfDestroyCalling(){
		CancelInvoke("SelfDestroyCalling");
		Destroy(gameObject);
	}
}
