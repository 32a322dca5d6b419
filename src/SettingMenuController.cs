/*
 * Settings screen: loads MusicValue and SoundValue into two sliders and copies the slider values
 * onto the 2D and main camera audio every frame as a live preview. The values are written back to
 * PlayerPrefs only when leaving through the Back or Weapon Selection buttons.
 */
using UnityEngine;

public class SettingMenuController : MonoBehaviour {
	public GoogleMobileAdsImplement googleRef ;
	
	public UISlider slider_Sound ;
	public UISlider slider_Music ;

	public AudioClip sound_BtnPressed ;

	public UICamera cam2D ;
	public Camera mainCam ;
	// Use this for initialization
	void Start () {
		// The defaults of 1 match MainMenuController, so the sliders start full on a fresh
		// install.
		if(!PlayerPrefs.HasKey("MusicValue"))
		{
			PlayerPrefs.SetFloat("MusicValue",1f);
		}
		
		if(!PlayerPrefs.HasKey("SoundValue"))
		{
			PlayerPrefs.SetFloat("SoundValue",1f);
		}
		


		slider_Music.sliderValue = PlayerPrefs.GetFloat("MusicValue");
		slider_Sound.sliderValue = PlayerPrefs.GetFloat("SoundValue");

	}
	
	// Update is called once per frame
	void Update () {


		// Preview only; nothing is saved until a button calls the Store methods.
		cam2D.audio.volume = slider_Music.sliderValue ;
		Camera.main.audio.volume = slider_Sound.sliderValue ;

		// Escape returns to the menu without storing slider changes.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}


	void ButtonPressed_BackToMenu()
	{
		googleRef.ShowInterstitial();
		// Values are stored before the check below, so the click sound follows the newly chosen
		// volume; at 0 the menu loads at once.
		StoreMusicValue();
		StoreSoundValue();
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
			Camera.main.audio.PlayOneShot(sound_BtnPressed);
			Invoke("LoadMainMenu",sound_BtnPressed.length);
		}
		else
		{
			LoadMainMenu();
		}
	}

	void LoadMainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
	void LoadWeaponSelection()
	{
		Application.LoadLevel("WeaponSelection");
	}

	void ButtonPressed_WeaponSelection()
	{
		googleRef.ShowInterstitial();
		StoreMusicValue();
		StoreSoundValue();
		// Same order as the Back button: store first, then the stored sound value decides whether
		// the click plays before loading.
		if(PlayerPrefs.GetFloat("SoundValue") >0)
		{
			Camera.main.audio.PlayOneShot(sound_BtnPressed);
			Invoke("LoadWeaponSelection",sound_BtnPressed.length);
		}
		else
		{
			LoadWeaponSelection();
		}
	}

	void StoreMusicValue()
	{
		PlayerPrefs.SetFloat("MusicValue",slider_Music.sliderValue);
	}
	
	void StoreSoundValue()
	{
		PlayerPrefs.SetFloat("SoundValue",slider_Sound.sliderValue);
	}

}
