/*
 * Keeps the camera on the player's x and 0.8 units above its y, and moves its z every frame.
 */
using UnityEngine;

public class CameraTransformAccordingToPlayer : MonoBehaviour {

	public Transform player;
	private Vector3 difference;
	private float i;
	
	void Start()
	{
		difference = player.transform.position - gameObject.transform.position;
	}
	
	void Update()
	{
		difference = player.transform.position - gameObject.transform.position;
		// The offset is refreshed just above, so the new z equals the player's z: camera at -10
		// and player at 0 give -10 + 10 = 0.
		gameObject.transform.position =
			new Vector3(player.position.x,player.position.y+0.8f, 
						gameObject.transform.position.z+difference.z);
	}
}
