/*
 * Drives a weapon selection menu: it reads the unlocked weapon count from PlayerPrefs, hides lock
 * images on unlocked slots, and lets clicks on unlocked weapons store the choice under
 * SelectedWeapon. The Play and Missions handlers play a click sound when SoundValue is above zero
 * and load the next scene after the clip's length.
 */
using UnityEngine;
public class WeaponSelection : MonoBehaviour
{
	public GoogleMobileAdsImplement googleRef;
	public UILabel[] label_WeaponInfo;
	public GameObject[] lockedImage;
	/// <summary>
	/// Count of unlocked weapons; slots 0 through this value minus one are treated as unlocked.
	/// </summary>
	int currentUnlockedWeapon;
	
	int tempForComp;
	int SelectedWeaponNumber =-1;
	
	public AudioClip sound_BtnPressed;
	
	public Camera cam2D;
	void Start ()
	{
		cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
		if (!PlayerPrefs.HasKey("CurrrentUnlockedWeapon")) {
			PlayerPrefs.SetInt("CurrrentUnlockedWeapon",0);
		}
		currentUnlockedWeapon = PlayerPrefs.GetInt("CurrrentUnlockedWeapon",0);
		
		DisplayLocksOnLockedItems();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
						Application.LoadLevel ("Settings");
	}
	void DisplayLocksOnLockedItems()
	{
		for (int i=0; i<currentUnlockedWeapon; i++) {
			lockedImage[i].SetActive(false);
			label_WeaponInfo[i].text = "UNEQUIPED";
		}
	}
	void Buttonpressed_Play ()
	{
		googleRef.ShowInterstitial();
		if(PlayerPrefs.GetFloat("SoundValue")>0){
			Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
			Camera.main.audio.PlayOneShot(sound_BtnPressed);
			// Delays the scene load by the clip length so the click sound can finish.
			Invoke("LoadGamePlay",sound_BtnPressed.length);
		}else{
			LoadGamePlay();
		}
	}
	void LoadGamePlay(){
		Application.LoadLevel("LoadingSceen");
	}
	void Buttonpressed_Missions ()
	{
		if(PlayerPrefs.GetFloat("SoundValue")>0){
			Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
			Camera.main.audio.PlayOneShot(sound_BtnPressed);
			Invoke("LoadMissionLevel",sound_BtnPressed.length);
		}else{
			LoadMissionLevel();
		}
	}
	void LoadMissionLevel(){
		Application.LoadLevel("MissionMenu");
	}
	void WeaponClicked_Mace ()
	{
		tempForComp = 0;
		// Index 0 is selectable only once at least one weapon is unlocked.
		if (currentUnlockedWeapon > tempForComp) {
						Debug.Log ("Weapon Selected : " + tempForComp);
						EquipedWeaponStoreAndDisplay (tempForComp);
		} else {
						Debug.Log ("Weapon Locked : " + tempForComp);
				}
	}
	
	void WeaponClicked_ChainSaw()
	{
		tempForComp = 1;
		if (currentUnlockedWeapon > tempForComp) {
						Debug.Log ("Weapon Selected : " + tempForComp);
						EquipedWeaponStoreAndDisplay (tempForComp);
		} else {
						Debug.Log ("Weapon Locked : " + tempForComp);
		}
	}
	/// <summary>
	/// Marks the chosen slot EQUIPED and saves it, and resets every other unlocked slot to
	/// UNEQUIPED; with 2 unlocked and weapon 1 chosen, slot 0 becomes UNEQUIPED.
	/// </summary>
	void EquipedWeaponStoreAndDisplay(int WeaponToEquip)
	{
		for (int i=0;i<currentUnlockedWeapon;i++) {
			if(i==WeaponToEquip)
			{
				label_WeaponInfo[WeaponToEquip].text = "EQUIPED";
				PlayerPrefs.SetInt("SelectedWeapon",WeaponToEquip);
			}
			else
				label_WeaponInfo[i].text ="UNEQUIPED";		
		}
	}
}
