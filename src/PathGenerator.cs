/*
 * Trigger volume that recycles the track: path tiles touching it jump 75 units forward in z, and
 * enemies and hurdles touching it are destroyed.
 */
using UnityEngine;

public class PathGenerator : MonoBehaviour {

	Vector3 distance ;
	
	void OnTriggerStay(Collider other)
	{
		if(other.collider.tag == "PathTile")
		{
			
		// Only z changes; x and y are kept.
		other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x,other.gameObject.transform.position.y,other.gameObject.transform.position.z + 75f);
		}

		if(other.collider.tag == "Enemy")
		{
			Destroy(other.gameObject);
		}
		if(other.collider.tag == "Hurdles")
		{
			Destroy(other.gameObject);
		}

	}
}
