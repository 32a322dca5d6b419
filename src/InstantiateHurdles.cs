/*
 * Every 3 seconds spawns one of five hurdle prefabs 10 to 19 units ahead of the player. Its
 * sideways position is a random amount from -8.5 to 8.5 added to this spawner's x. It stops once
 * GameController.isGameOver is set.
 */
using UnityEngine;

public class InstantiateHurdles : MonoBehaviour {
	
	public GameObject[] hurldes ;
	public static bool isGameOver = false ;
	
	int counter ;
	int hurldeToGenerate ;
	bool isInvokedCancel ;
	int hurdleToGenerate ;
	public GameObject player ;
	float xAxisPos ;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating ( "HurdlesSpawnner" , 1f, 3f ) ;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GameController.isGameOver && !isInvokedCancel)
		{
			CancelInvoke("HurdlesSpawnner");
			isInvokedCancel = true ;
		}
	}
	
	
	int repeatRate = 10 ;
	void HurdlesSpawnner()
	{
		counter ++ ;
		if(counter == 3 && repeatRate <5)
		{
			counter = 0 ;
			repeatRate += 1;
		}


		float random = Random.Range(-8.5f,8.5f);
		// The spawner x plus the random amount is clamped to ±8.5 and then added to the player's
		// x, so a hurdle can land up to 8.5 units to either side of the player.
		if((gameObject.transform.position.x + random )> 8.5f)
		{
			xAxisPos = 8.5f ;
		}
		else 
			if((gameObject.transform.position.x + random )<-8.5)
		{
			xAxisPos = -8.5f ;
		}
		else
		{
			xAxisPos = gameObject.transform.position.x + random ;
		}

		Vector3 temp_VecFirst = new Vector3(player.transform.localPosition.x+xAxisPos,gameObject.transform.position.y,player.transform.localPosition.z+Random.Range(10,20));
		// Indices 0 to 4 are used, so hurldes needs at least five prefabs.
		hurdleToGenerate = Random.Range(0,5);
		Instantiate(hurldes[hurdleToGenerate],temp_VecFirst,gameObject.transform.rotation);
	}
}
