/*
 * Plays the small example scenes: a GUI layer scaled to the screen, an exit button that loads
 * StartMenu when released, and two classes whose only effect is console text caught in Play's
 * output writer.
 */
using UnityEngine;
using Xunit;

public class ExamplesTests : Play
{
	[Fact]
	public void GuiLayerDrawsItsLayerAndGoesToTheStartMenu()
	{
		Start("GuiLayer");
		Assert.Equal(new[] { "box: ", "Multi layers example", "button: Main menu" }, Host.drawn);
		// GUI.matrix scales a 1024 by 768 layout to the stub's 1280 by 720 screen, giving 1.25
		// across and 0.9375 down.
		Assert.Equal(Screen.width / 1024f, GUI.matrix.m00);
		Assert.Equal(Screen.height / 768f, GUI.matrix.m11);
		Run("gui Main menu");
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ReleasingAnEasyButtonLoadsTheStartMenu()
	{
		Start("ExitButton", "release Exit", "wait 0.02");
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ADisabledOrDestroyedExitButtonNoLongerListens()
	{
		Start("ExitButton");
		Find("ExitButton").SetActive(false);
		Run("release Exit", "wait 0.02");
		// The level name stays ExitButton, the scene Start loaded, so the release reached no
		// listener.
		Assert.Equal("ExitButton", Application.loadedLevelName);
		Find("ExitButton").SetActive(true);
		Object.Destroy(Find("ExitButton"));
		Run("wait 0.02", "release Exit", "wait 0.02");
		Assert.Equal("ExitButton", Application.loadedLevelName);
	}

	[Fact]
	public void SomeClassPrintsTheBadGuysFromWeakestToStrongest()
	{
		Start("SomeClass");
		Assert.Equal("Loading level SomeClass\nPip 5\nHarvey 50\nMagneto 100\n", output.ToString());
	}

	[Fact]
	public void SomeOtherClassLooksUpItsDictionaryWithoutAnError()
	{
		Start("SomeOtherClass");
		Assert.Equal("Loading level SomeOtherClass\n", output.ToString());
	}
}
