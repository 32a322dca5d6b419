/*
 * Walks an enemy and, once the player is within 4.5 units, plays one random attack animation and
 * sound a single time. Touching the player ends the game, except from mission 5 on, where the
 * enemy is destroyed instead if the player is attacking. The player and the 2D camera are found by
 * tag in Start.
 */
using UnityEngine;

public class FindPlayer : MonoBehaviour {

	private int animToPlay;
	public Camera cam2d;
	private GameObject target;
	public AudioClip[] attackSound;
	private bool isAttackAnimPlayed;
	
	// Use this for initialization
	void Start()
    {
		// Overwrites any camera assigned in the inspector with the object tagged Cam2D.
		cam2d = GameObject.FindGameObjectWithTag("Cam2D").GetComponent<Camera>();
		target = GameObject.FindGameObjectWithTag("Player");
		animation.CrossFade("Walk_1");
    }
	
	// Update is called once per frame
	void Update()
    {
		if(target != null){
					
			float d = Vector3.Distance(target.transform.position, transform.position);
			
			// isAttackAnimPlayed is never reset, so each enemy attacks at most once.
			if(d < 4.5f && !isAttackAnimPlayed){
				
				// The integer overload excludes the upper bound, so this picks 1 to 5.
				animToPlay=Random.Range(1,6);
					
   				switch (animToPlay)
   				{
				case 1: animation.CrossFade("Attack_1");
						// Sound plays only when the saved SoundValue is above 0, and the missing
						// key reads as 0.
						if(PlayerPrefs.GetFloat("SoundValue")>0)
						cam2d.audio.PlayOneShot(attackSound[1]);
						isAttackAnimPlayed = true;
					break;
				
				case 2: animation.CrossFade("Attack_2");
						if(PlayerPrefs.GetFloat("SoundValue")>0)
						cam2d.audio.PlayOneShot(attackSound[2]);
						isAttackAnimPlayed = true;
					break;
					
				case 3: animation.CrossFade("Attack_3");
						if(PlayerPrefs.GetFloat("SoundValue")>0)
						cam2d.audio.PlayOneShot(attackSound[3]);
						isAttackAnimPlayed = true;
					break;
					
				case 4: animation.CrossFade("Run_2");
						if(PlayerPrefs.GetFloat("SoundValue")>0)
						cam2d.audio.PlayOneShot(attackSound[4]);
						isAttackAnimPlayed = true;
					break;
				
				// Case 5 reuses Attack_3 with clip 0, so attackSound needs at least five clips.
				case 5: animation.CrossFade("Attack_3");
						if(PlayerPrefs.GetFloat("SoundValue")>0)
						cam2d.audio.PlayOneShot(attackSound[0]);
						isAttackAnimPlayed = true;
					break;
					
   				}
  			}
		}else{
		}
	}
	
	void OnTriggerEnter(Collider other)
    {  
		int newCurrentMissionNumber= PlayerPrefs.GetInt("CurrentMissionNumber",1);			
		// From mission 5 on, the outcome depends on GameController.isAttacked. Below mission 5,
		// any touch from the player ends the game.
		if(newCurrentMissionNumber>=5){
        if(other.collider.tag == "Player" && !GameController.isAttacked){	            		
			GameController.isGameOver = true;
			// Clearing the target stops Update from checking distance again.
			target = null;
        }
	
		if(other.collider.tag == "Player" && GameController.isAttacked){					
			Destroy(gameObject);
        }
		}else{
			if(other.collider.tag == "Player"){	            		
				GameController.isGameOver = true;
		    }	
		}
	}
}
