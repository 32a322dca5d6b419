/*
 * Spawns enemies in the player's lane, between min and max units ahead of the player, every 3
 * seconds. Every third spawn narrows that range by 1 until min reaches 5. The timer then switches
 * to 1.3 seconds, and each spawn adds a second enemy further ahead.
 */
using UnityEngine;

public class InstantiateEnemyInPlayersLine : MonoBehaviour {
	
	public GameObject[] enemy ;
	public static bool isGameOver = false ;

	public GameObject player ;

	bool isInvokedCancel ;
	int min =20 ,max = 25;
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
	
	
	int enemyToGenerate ;
	int counter ;
	bool isLimit ;
	bool isTimeToIncreaseDifficulty ;
	void EnemySpawnner()
	{
		counter ++ ;
		// Example: 20..25 becomes 19..24 after three spawns. After 15 narrowing steps min is 5, so
		// the next check sets isLimit and restarts InvokeRepeating at the faster rate.
		if(counter>=3 && !isLimit)
		{
			counter = 0 ;
			if(min>5 && max >10)
			{
				min = min-1 ;
				max = max -1 ;
			}
			else
			{
				isLimit = true ;
				CancelInvoke("EnemySpawnner");
				InvokeRepeating ( "EnemySpawnner" , 1f, 1.3f ) ;
				isTimeToIncreaseDifficulty  = true ;
					
			}
		}




		// Int Random.Range excludes max, so z offsets run from min to max-1.
		Vector3 temp_VecFirst = new Vector3(player.transform.localPosition.x,gameObject.transform.position.y,player.transform.localPosition.z+Random.Range(min,max));
		enemyToGenerate = Random.Range(0,5);
		Instantiate(enemy[enemyToGenerate],temp_VecFirst,gameObject.transform.rotation);

		if(isTimeToIncreaseDifficulty)
		{
			// The extra enemy lands min+4 to max+7 units ahead of the player.
			Vector3 temp_Vec = new Vector3(player.transform.localPosition.x,gameObject.transform.position.y,player.transform.localPosition.z+Random.Range(min+4,max+8));
			enemyToGenerate = Random.Range(0,5);
			Instantiate(enemy[enemyToGenerate],temp_Vec,gameObject.transform.rotation);
		}
	}
}
