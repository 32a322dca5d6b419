using UnityEngine;

public class FollowPlayerInDistance : MonoBehaviour {

	public Transform player;
	private Vector3 difference;
		
	void Start()
	{
		difference = player.transform.position - gameObject.transform.position;
	}
	
	void Update()
	{
		// The new z equals the player's z. x and y stay where they were placed in the scene.
		difference = player.transform.position - gameObject.transform.position;
		gameObject.transform.position =
			new Vector3(gameObject.transform.position.x,gameObject.transform.position.y, 
				player.position.z+difference.z);
	}
}
