/*
 * Moves the player forward each frame at the shared static playerInitialSpeed, which
 * GameController also writes, and raises that speed every second up to a cap. Sideways steering
 * comes from the Horizontal axis on desktop or from the accelerometer elsewhere. FixedUpdate
 * applies it together with the current jump lift, Update decays the jump, and ResetPosition puts y
 * back.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	float horizontalAxisValue ;
	/// <summary>
	/// Static, so its value carries across scenes and other scripts set it directly.
	/// </summary>
	public static float playerInitialSpeed = 3;
	float playerMaxSpeed = 7;
	Vector3 curAc;
	float GetAxisH;
	/// <summary>
	/// sensH scales tilt, so a relative reading of 0.1 already gives full steering after clamping;
	/// smooth sets how quickly the filtered reading follows the raw one.
	/// </summary>
	float sensH = 10f;
	float smooth = 0.5f;
	Vector3 zeroAc;



	void Start () {
		defaultYPosition = transform.localPosition.y ;
		isGrounded = true ;
		// Starts after 2 seconds and repeats each second. The cap is checked before adding, so the
		// last step can overshoot: 6.8 becomes 7.2.
		InvokeRepeating ( "IncreasePlayerSpeed" , 2f, 1f ) ;
		// Records the tilt at start as the neutral position.
		ResetAxes();
	}
	float jump ;
	float defaultYPosition ;
	bool isGrounded ;
	
	void Update () {



	transform.Translate(Vector3.forward * Time.deltaTime * playerInitialSpeed);

		if(isGrounded == false && jump >0)
		{
			// Each frame lowers the jump by 0.002 while airborne and rising; once it is used up, or
			// at or below 0.1 on the ground, it resets to 0.
			jump = jump - 0.002f ;
		}
		else
				if(jump <=0.1f)
		{
			jump = 0 ;
			isGrounded = true ;
		}

	}

	void FixedUpdate()
	{



		if(SystemInfo.deviceType == DeviceType.Desktop)
		{

		horizontalAxisValue = Input.GetAxis("Horizontal");

		// A Horizontal axis value of ±1 moves the player about 0.014 units per physics step.
		transform.localPosition =  new Vector3(transform.localPosition.x+horizontalAxisValue/70  , transform.localPosition.y +jump  , transform.localPosition.z);

		}
		//IOS
		else
		{

		 // Low-pass filter: each step moves curAc a fraction deltaTime/smooth toward the reading
		 // measured relative to the starting tilt.
		 curAc = Vector3.Lerp (curAc, Input.acceleration-zeroAc, Time.deltaTime / smooth);

			// For example, a relative tilt of 0.05 gives 0.5, which moves the player 0.0125 units
			// per step.
			GetAxisH = Mathf.Clamp(curAc.x * sensH, -1.0f, 1.0f);


			if(GetAxisH > 0)
			{
				// Past ±8.5 only inward movement is allowed, so tilting further outward does
				// nothing.
				if(transform.localPosition.x	< 8.5f)
				{
					transform.localPosition =  new Vector3(transform.localPosition.x+GetAxisH/40  , transform.localPosition.y +jump  , transform.localPosition.z);
				}
			}
			else
			if(GetAxisH < 0)
			{
				if(transform.localPosition.x > -8.5)
				{
				transform.localPosition =  new Vector3(transform.localPosition.x+GetAxisH/40  , transform.localPosition.y +jump  , transform.localPosition.z);
				}
			}


		}


		
	}



	void JumpButtonPressed()
	{

		if(isGrounded == true)
		{
		// Lift is set only when grounded; each FixedUpdate adds it to y.
		jump = 0.08f ;
		}
		isGrounded = false ;
		// Tells GameController a jump happened, which restarts the distance in mission 2.
		GameController.isJumped = true ;
		// After 2 seconds, ResetPosition snaps y back to the starting height.
		Invoke("ResetPosition",2f);
	}

	void ResetPosition()
	{



		if(jump > 0.35)
		{
			jump = jump - 0.05f ;
		}
		else
		if(jump <= 0.6)
		{
			jump = 0.1f ;
			CancelInvoke("ResetPosition");
			isGrounded = true ;
		}

		// y always returns to the height recorded in Start, whatever value jump holds.
		transform.localPosition =  new Vector3(transform.localPosition.x ,defaultYPosition  , transform.localPosition.z);
	}



	void ResetAxes()
	{
		zeroAc = Input.acceleration;
		curAc = Vector3.zero;
	}


	void IncreasePlayerSpeed()
	{

			if(playerInitialSpeed < playerMaxSpeed )
			{
				playerInitialSpeed += 0.4f ;
		  	}

	}

	void OnGUI()
	{

		// Draws an on-screen Jump button at a fixed pixel rectangle on every GUI pass.
		if(GUI.Button(new Rect(250,100, 200, 200),"Jump"))
		{
			JumpButtonPressed ();
		}
	}





}
