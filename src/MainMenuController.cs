/*
 * Main menu: on first launch it seeds default volume preferences, applies them to the two cameras'
 * audio and routes the Play, More Games and Settings buttons. Each button handler plays the click
 * sound and delays its action by the clip's length, or acts at once when SoundValue is 0.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	int isGamePlayingForFirstTime ;
	public GoogleMobileAdsImplement googleRef ;
	
	public UICamera cam2D ;
	public Camera mainCam ;

	public AudioClip sound_BtnPressed ;

	// Use this for initialization
	void Start () {
		
		// Both volumes start at 1 on the first launch, as Settings would set them.
		if(!PlayerPrefs.HasKey("MusicValue"))
		{
			PlayerPrefs.SetFloat("MusicValue",1f);
		}
		if(!PlayerPrefs.HasKey("SoundValue"))
		{
			PlayerPrefs.SetFloat("SoundValue",1f);
		}
		Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");

		// The flag stays 0 until the first Play, after which LoadSceenOnPlayButtonPressed stores
		// 1. The first Play goes to the loading scene and later ones go to weapon selection.
		if(!PlayerPrefs.HasKey("isGamePlayingForFirstTime"))
		{
			PlayerPrefs.SetInt("isGamePlayingForFirstTime",0);
		}

		// The default of 1 is never used, because the key was just created if it was missing.
		isGamePlayingForFirstTime = PlayerPrefs.GetInt("isGamePlayingForFirstTime",1);
		print("isGamePlayingForFirstTime : "+isGamePlayingForFirstTime);


	}
	
	// Update is called once per frame
	void Update () {

		// Escape quits from the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}


	void ButtonPressed_Play()
	{
		googleRef.ShowInterstitial();
		// Invoke waits for the clip length so the click finishes before the scene is replaced.
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
		mainCam.audio.PlayOneShot(sound_BtnPressed);
		Invoke("LoadSceenOnPlayButtonPressed",sound_BtnPressed.length);
		}
		else
		{
			LoadSceenOnPlayButtonPressed();
		}
	}

	void LoadSceenOnPlayButtonPressed()
	{

		if(isGamePlayingForFirstTime == 0)
		{

			isGamePlayingForFirstTime = 1 ;
			PlayerPrefs.SetInt("isGamePlayingForFirstTime",isGamePlayingForFirstTime);
			Application.LoadLevel("LoadingSceen");
		}
		else
		{
			Application.LoadLevel("WeaponSelection");
		}
	}
	void ButtonPressed_MoreGames()
	{
		googleRef.ShowInterstitial();
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
			mainCam.audio.PlayOneShot(sound_BtnPressed);
			Invoke("OpenMoreGamesLink",sound_BtnPressed.length);
		}
		else
		{
			OpenMoreGamesLink();
		}
	}
	
	void ButtonPressed_Settings()
	{
		googleRef.ShowInterstitial();
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
			mainCam.audio.PlayOneShot(sound_BtnPressed);
			Invoke("LoadSettingsMenu",sound_BtnPressed.length);
		}
		else
		{
			LoadSettingsMenu();
		}
	}

	void LoadSettingsMenu()
	{
		Application.LoadLevel("Settings");
	}

	/// <summary>
	/// Opens the store listing through Application.OpenURL.
	/// </summary>
	void OpenMoreGamesLink()
	{
		googleRef.ShowInterstitial();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Allevia%20Games&hl=en");
	}
}
