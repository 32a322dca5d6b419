/*
 * Ends the game by setting the shared game-over flag whenever this trigger overlaps anything
 * tagged Enemy or Hurdles.
 */
using UnityEngine;

public class DamageThePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
		
	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "Enemy"){
			Debug.Log("Enemy Found !");
			GameController.isGameOver = true;
		}
		if(col.gameObject.tag == "Hurdles"){
			Debug.Log("Hurldes Found !");
			GameController.isGameOver = true;
		}
	}
}
