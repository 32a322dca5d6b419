/*
 * Moves the object along its local z axis at 0.8 units per second and destroys it two real seconds
 * after Start.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	
	private float startTime;
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.realtimeSinceStartup-startTime <2f) {
			this.transform.Translate(new Vector3(0,0,1) * 0.8f * Time.deltaTime);
		} else {
			Destroy(this.gameObject);
		}
	}
}
