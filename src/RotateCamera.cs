using UnityEngine;

/// <summary>
/// ** how camera tilt animations to player works
/// * I have added a camera which has a rotation attribute and a static bool which restrict the continous 
/// tranlation and rotation of player model 
/// </summary>

public class RotateCamera : MonoBehaviour {
	
	public float smooth = 2.0F;
	public float tiltAngle = -20.0F;
	public static bool isGameEnds ;
	public static bool canPlayerMove ;
	bool executedOnce ;
	float tiltAroundZ;
	float tiltAroundX;
	bool isAnimationStarts ;
	void Update ()
	{

		if(canPlayerMove)
		{
			if(SystemInfo.deviceType == DeviceType.Desktop)
			{
		// Smoothly tilts a transform towards a target rotation.
		 tiltAroundZ = Input.GetAxis("Horizontal") * tiltAngle;
		 tiltAroundX = 0.0f;
		Quaternion target = Quaternion.Euler(tiltAroundX, 0, tiltAroundZ);


		//camera rolling positioning
		transform.rotation = Quaternion.Slerp(transform.rotation, target,Time.deltaTime * smooth);
			}
			else
			{
				//IOS

				 tiltAroundZ = Input.acceleration.x * tiltAngle;
				 tiltAroundX = 0.0f;
				
				Quaternion target = Quaternion.Euler(tiltAroundX, 0, tiltAroundZ);
				
				
				//camera rolling positioning
				transform.rotation = Quaternion.Slerp(transform.rotation, target,Time.deltaTime * smooth);
			}

			if(!isAnimationStarts)
			{
				isAnimationStarts = true ;
				// Flips the Animator enabled state only once, on the first frame the player may
				// move.
				gameObject.GetComponent<Animator>().enabled = !gameObject.GetComponent<Animator>().enabled ;
			}
		}

		//game ends
		if(isGameEnds)
		{
			executedOnce = true ;


			// Keeps the current yaw in degrees.
			playerDiesPos = Quaternion.Euler(15.56f, transform.localEulerAngles.y, -30);

			transform.rotation = Quaternion.Slerp(transform.rotation, playerDiesPos,Time.deltaTime * smooth);

			// Lerps a tenth of the way to y=0 each frame, so it approaches the ground without
			// reaching it in fixed time.
			transform.position = Vector3.Lerp(transform.position,new Vector3(transform.position.x,0,transform.position.z),0.1f);

		}




	}
	float offset_PlayerWalking ;

	Quaternion playerDiesPos ;
}
