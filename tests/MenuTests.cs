/*
 * Plays the Settings, WeaponSelection and MissionMenu scenes with typed commands and reads slider
 * values, label texts, lock objects, task backgrounds and PlayerPrefs through the Play helpers.
 * Each test begins from its own empty data folder, so the values stored before Start set the case:
 * the sound volume, the unlocked weapon count, or the current mission and task. Timed waits check
 * when a level load or a label fill takes effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static float Slider(string name) { return Find(name).GetComponent<UISlider>().sliderValue; }

	[Fact]
	public void SettingsSlidersPreviewTheVolumesAndBackStoresThem()
	{
		Start("Settings", "wait 0.1");
		// MusicValue is 1 although nothing was stored first, so the scene wrote it.
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(1f, Slider("SoundSlider"));
		Run("slide MusicSlider 0.3", "slide SoundSlider 0.6", "wait 0.02");
		Assert.Equal(0.3f, Volume("2D Camera"));
		Assert.Equal(0.6f, Volume("Main Camera"));
		// The sliders change the camera volumes at once but leave MusicValue at 1 until
		// BackToMenu.
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Run("click ButtonPressed_BackToMenu", "wait 0.4");
		// After 0.4 s the new MusicValue is stored but the level is still Settings, and MainMenu
		// loads 0.2 s later.
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal("Settings", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsWithoutSoundGoesToWeaponsAtOnceAndEscapeStoresNothing()
	{
		PlayerPrefs.SetFloat("SoundValue", 0);
		// With SoundValue 0, Escape loads MainMenu at once and does not store the slid 0.5.
		Start("Settings", "slide MusicSlider 0.5", "key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicValue"));
		Start("Settings", "click ButtonPressed_WeaponSelection", "wait 0.02");
		Assert.Equal("WeaponSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WeaponSelectionEquipsOnlyUnlockedWeapons()
	{
		PlayerPrefs.SetFloat("MusicValue", 0.4f);
		Start("WeaponSelection");
		// The default of -1 shows that the scene wrote 0 for CurrrentUnlockedWeapon in the fresh
		// folder.
		Assert.Equal(0, PlayerPrefs.GetInt("CurrrentUnlockedWeapon", -1));
		Assert.True(Find("MaceLock").activeSelf);
		Assert.Equal(0.4f, Volume("2D Camera"));

		// With 1 unlocked, the mace's lock is hidden and the chainsaw's stays shown. Clicking the
		// chainsaw only logs and stores no SelectedWeapon.
		PlayerPrefs.SetInt("CurrrentUnlockedWeapon", 1);
		Start("WeaponSelection");
		Assert.False(Find("MaceLock").activeSelf);
		Assert.True(Find("ChainSawLock").activeSelf);
		Assert.Equal("UNEQUIPED", Label("MaceInfo"));
		Run("click WeaponClicked_ChainSaw");
		Assert.Contains("Weapon Locked : 1", output.ToString());
		Assert.False(PlayerPrefs.HasKey("SelectedWeapon"));
		Run("click WeaponClicked_Mace");
		Assert.Equal("EQUIPED", Label("MaceInfo"));
		Assert.Equal("LOCKED", Label("ChainSawInfo"));
		// SelectedWeapon 0 is the mace.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedWeapon", -1));
	}

	[Fact]
	public void EquippingOneUnlockedWeaponUnequipsTheOther()
	{
		PlayerPrefs.SetInt("CurrrentUnlockedWeapon", 2);
		// With 2 unlocked, both weapons can be equipped, and the last one clicked stores
		// SelectedWeapon 1.
		Start("WeaponSelection", "click WeaponClicked_Mace", "click WeaponClicked_ChainSaw");
		Assert.Equal("UNEQUIPED", Label("MaceInfo"));
		Assert.Equal("EQUIPED", Label("ChainSawInfo"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedWeapon"));
	}

	[Fact]
	public void WeaponSelectionButtonsLoadTheirLevels()
	{
		PlayerPrefs.SetFloat("SoundValue", 1);
		// With sound on, each load is checked after a 0.6 s wait, while Escape needs none.
		Start("WeaponSelection", "click Buttonpressed_Missions", "wait 0.6");
		Assert.Equal("MissionMenu", Application.loadedLevelName);
		Start("WeaponSelection", "click Buttonpressed_Play", "wait 0.6");
		Assert.Equal("LoadingSceen", Application.loadedLevelName);
		Start("WeaponSelection", "key Escape");
		Assert.Equal("Settings", Application.loadedLevelName);
	}

	[Fact]
	public void MissionMenuShowsTheStoredMissionsTasksAndWhichAreDone()
	{
		// Mission 4 with task 3 current marks tasks 1 and 2 done and tasks 3 to 5 not done.
		PlayerPrefs.SetInt("CurrentMissionNumber", 4);
		PlayerPrefs.SetInt("currentMissionTaskNo", 3);
		Start("MissionMenu", "wait 0.9");
		Assert.Equal("Mission 4 Tasks", Label("MissionTitle"));
		// The task labels are still empty after 0.9 s and filled 0.2 s later.
		Assert.Equal(string.Empty, Label("Task1"));
		Run("wait 0.2");
		Assert.Equal("Kill 200 Zombies in a total", Label("Task1"));
		Assert.Equal("Kill 800 Zombies in a total", Label("Task5"));
		string[] backgrounds = Enumerable.Range(1, 5).Select(i => Find("TaskBackground" + i).GetComponent<UITexture>().mainTexture.name).ToArray();
		Assert.Equal(new[] { "done", "done", "not done", "not done", "not done" }, backgrounds);
		Run("click MainSceneButtonPressed", "wait 0.02");
		Assert.Equal("LoadingSceen", Application.loadedLevelName);
	}

	[Fact]
	public void MissionMenuStartsAtMissionOne()
	{
		// With no stored mission, the menu shows mission 1 with its first task not done.
		Start("MissionMenu", "wait 1.1");
		Assert.Equal("Mission 1 Tasks", Label("MissionTitle"));
		Assert.Equal("Run 500 meters in one run", Label("Task1"));
		Assert.Equal("not done", Find("TaskBackground1").GetComponent<UITexture>().mainTexture.name);
	}
}
