/*
 * Mission menu: applies the stored music volume. On the main-scene button it plays the click at
 * the stored sound volume and then loads the loading scene.
 */
using UnityEngine;

public class MissionMenuController : MonoBehaviour {

	public AudioClip sound_BtnPressed ;
	public GoogleMobileAdsImplement googleRef ;
	
	public Camera cam2D ;
	void Start () {
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
	}
	
	void MainSceneButtonPressed()
	{
		googleRef.ShowInterstitial();
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
			
			Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
			Camera.main.audio.PlayOneShot(sound_BtnPressed);
			// Loading waits for the clip length so the click plays out; with sound at 0 it loads
			// at once.
			Invoke("LoadMianGamePlayScene",sound_BtnPressed.length);
		}
		else
		{
			LoadMianGamePlayScene();
		}
	}
	
	void LoadMianGamePlayScene()
	{
		googleRef.ShowInterstitial();
		Application.LoadLevel("LoadingSceen");
	}
}
