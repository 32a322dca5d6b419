/*
 * Every 3 seconds, starting after 1 second, spawns a random one of the first five enemy prefabs 10
 * to 39 units ahead of this spawner at a random sideways offset. It stops once
 * GameController.isGameOver is set.
 */
using UnityEngine;

public class InstantiateEnemy : MonoBehaviour {
	
	public GameObject[] enemy ;
	public static bool isGameOver = false ;
	

	bool isInvokedCancel ;
	float xAxisPos ;

	// Use this for initialization
	void Start () {
		InvokeRepeating ( "EnemySpawnner" , 1f, 3f ) ;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameController.isGameOver && !isInvokedCancel)
		{
			CancelInvoke("EnemySpawnner");
			isInvokedCancel = true ;
		}
	}


	int repeatRate = 10 ;

	int enemyToGenerate ;

	void EnemySpawnner()
	{
		float random = Random.Range(-5f,5f);

		// Positions beyond ±8.3 snap to ±8.5; for example, a spawner at 6 plus a random 3 gives 9,
		// so the enemy is placed at 8.5.
		if((gameObject.transform.position.x+random) >8.3)
		{
			xAxisPos = 8.5f ;
		}
		else 
			if((gameObject.transform.position.x+random) < -8.3)
		{
			xAxisPos = -8.5f ;
		}
		else
		{
			xAxisPos = (gameObject.transform.position.x+random) ;
		}



		Vector3 temp_VecFirst  = new Vector3(xAxisPos,gameObject.transform.position.y,gameObject.transform.position.z+Random.Range(10,40));
		// Int Random.Range excludes the upper bound, so indices 0 to 4 are used and enemy needs at
		// least five entries.
		enemyToGenerate = Random.Range(0,5);
		Instantiate(enemy[enemyToGenerate],temp_VecFirst,gameObject.transform.rotation);
	}
}
