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
		// Keeps the z distance to the player taken at start. x and y stay where they were placed in the scene.
		gameObject.transform.position =
			new Vector3(gameObject.transform.position.x,gameObject.transform.position.y, 
				player.position.z-difference.z);
	}
}
