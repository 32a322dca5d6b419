using UnityEngine;

/// <summary>
/// Nothing in this class calls DestroyThisGameGameObject; it must be triggered from outside.
/// </summary>
public class SelfDisableLoadingScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}


	void DestroyThisGameGameObject()
	{
		Destroy(gameObject);
	}
}
