/*
 * Plays the main menu with typed commands and checks camera volumes taken from PlayerPrefs, level
 * loads, and the ad and URL messages printed to the captured output. The second test turns sound
 * off, moves through Settings and back, and counts ad messages across scenes to check that the
 * single GoogleMobileAds object carries over.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void PlayLoadsTheGameOnlyTheFirstTimeThenWeaponSelection()
	{
		Start("MainMenu", "click ButtonPressed_Play", "wait 0.4");
		Assert.Equal(1f, Volume("Main Camera"));
		Assert.Equal(1f, Volume("2D Camera"));
		// After 0.4 s the level is still MainMenu, and the load to LoadingSceen comes within the
		// next 0.2 s.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("Main Camera plays ButtonClick", output.ToString());
		Assert.Contains("Admob- Showing Interstitial Ad", output.ToString());
		Run("wait 0.2");
		Assert.Equal("LoadingSceen", Application.loadedLevelName);

		PlayerPrefs.SetFloat("SoundValue", 0.5f);
		PlayerPrefs.SetFloat("MusicValue", 0.25f);
		// Restart keeps the data folder, so the volumes and the PlayerPrefs from the first play
		// survive, and Play now leads to WeaponSelection.
		Restart("MainMenu");
		Assert.Equal(0.5f, Volume("Main Camera"));
		Assert.Equal(0.25f, Volume("2D Camera"));
		Run("click ButtonPressed_Play", "wait 0.6");
		Assert.Equal("WeaponSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutSoundButtonsActAtOnceAndOneAdObjectServesEveryScene()
	{
		PlayerPrefs.SetFloat("SoundValue", 0);
		Start("MainMenu", "wait 2");
		Assert.Contains("Ads: banner shown", output.ToString());
		Run("click ButtonPressed_MoreGames", "key Escape", "click ButtonPressed_Settings", "wait 0.02");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Allevia%20Games&hl=en", output.ToString());
		Assert.Contains("Application.Quit", output.ToString());
		Assert.Equal("Settings", Application.loadedLevelName);
		// GoogleMobileAds is the first object in Host.Objects and the only one of that name after
		// moving between scenes.
		Assert.Same(Host.Objects[0], Assert.Single(Host.Objects, o => o.name == "GoogleMobileAds"));
		Run("click ButtonPressed_BackToMenu", "wait 3", "click ButtonPressed_Play", "wait 0.02");
		// Across the visited scenes the banner is loaded and shown once, while five interstitials
		// are shown.
		Assert.Single(Regex.Matches(output.ToString(), "BANNER_AD_UNIT_ID loaded"));
		Assert.Single(Regex.Matches(output.ToString(), "banner shown"));
		Assert.Equal(5, Regex.Matches(output.ToString(), "Showing Interstitial").Count);
		Assert.Equal("LoadingSceen", Application.loadedLevelName);
	}
}
