/*
 * Plays the run scene with typed commands and checks positions, labels, mission counters in
 * PlayerPrefs, spawned obstacles and game-over state after set waits. Most tests store a mission
 * and task number, open the run with begin, then steer with axis or tilt and read the results
 * through the Play helpers and the short helpers here. Static values such as Time.timeScale,
 * PlayerMovement.playerInitialSpeed and the GameController flags are read directly. Play's
 * constructor resets the flags before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	/// <summary>
	/// This sequence taps to play, waits out the task pop-up and resumes, which takes 3.4 s of
	/// waits in all.
	/// </summary>
	static readonly string[] begin = { "wait 0.1", "click TapToPlay", "wait 3.3", "click ButtonPressed_ResumeToContinueMission" };

	static Vector3 At(string name) { return Find(name).transform.position; }

	/// <summary>
	/// Obstacles are counted as objects tagged Enemy or Hurdles.
	/// </summary>
	static int Spawned() { return Host.Objects.Count(o => o.tag == "Enemy" || o.tag == "Hurdles"); }

	[Fact]
	public void LoadingTypesItsTextThenOpensTheRun()
	{
		Start("LoadingSceen", "wait 0.5");
		// After 0.5 s the loading text has typed two characters.
		Assert.Equal("Pl", Label("LoadingText"));
		Run("click DestroyThisGameGameObject", "wait 0.02");
		// The waits add up to 1.92 s, when the level is still LoadingSceen, and 2.02 s, when it is
		// MainScene.
		Assert.DoesNotContain(Host.Objects, o => o.name == "LoadingScreen");
		Run("wait 1.4");
		Assert.Equal("LoadingSceen", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void TapToPlayShowsTheTaskThenTheRunStartsAndSpeedsUp()
	{
		Start("MainScene", "wait 1");
		// Before the tap the run is frozen at timeScale 0 with the player at z 0.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, At("Player").z);
		Assert.False(Find("ChainSaw").activeSelf);
		Run("click TapToPlay", "wait 0.1");
		Assert.True(Find("PopUps").activeSelf);
		// The trailing space is part of the label text.
		Assert.Equal("Mission 1 Tasks ", Label("CurrentMission"));
		Assert.Equal("Run 500 meters in one run", Label("CurrentTask"));
		Run("wait 3.2");
		Assert.True(Find("ResumeMenu").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("click ButtonPressed_ResumeToContinueMission", "wait 2");
		float speed = PlayerMovement.playerInitialSpeed;
		Run("wait 1");
		// Speed rises by 0.4 in one second of running, compared to three decimal places.
		Assert.Equal(speed + 0.4f, PlayerMovement.playerInitialSpeed, 3);
		Assert.True(At("Player").z > 2);
		Assert.True(int.Parse(Label("DistanceCovered")) > 20);
		Assert.Equal(Label("DistanceCovered"), Label("DistanceThisRun"));
	}

	[Fact]
	public void TheFifthTaskIsPlayedThenTheNextMissionBegins()
	{
		PlayerPrefs.SetInt("CurrentMissionNumber", 6);
		PlayerPrefs.SetInt("currentMissionTaskNo", 4);
		Start("MainScene", begin);
		Assert.True(Find("ChainSaw").activeSelf);
		// Steering right for 12 s finishes task 4 of mission 6, which moves to task 5 and shows
		// the pop-up again. A further 16 s finish task 5 and start mission 7 at task 1.
		Run("axis 1", "wait 12");
		Assert.Equal(5, PlayerPrefs.GetInt("currentMissionTaskNo"));
		Assert.Equal("Jumps 350 times in 1000 meters", Label("CurrentTask"));
		Assert.True(Find("PopUps").activeSelf);
		Run("axis 0.5", "wait 3.3", "click ButtonPressed_ResumeToContinueMission", "wait 16");
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentMissionNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentMissionTaskNo"));
		Assert.Equal("Kill 500 zombies with mace in total", Label("CurrentTask"));
		Assert.Equal("Mission 7 Tasks ", Label("CurrentMission"));
		Assert.InRange(PlayerMovement.playerInitialSpeed, 0, 7.2f);
	}

	[Fact]
	public void TheLastMissionsFifthTaskStaysTheCurrentTask()
	{
		PlayerPrefs.SetInt("CurrentMissionNumber", 7);
		PlayerPrefs.SetInt("currentMissionTaskNo", 5);
		Start("MainScene", begin);
		// Task 5 of mission 7 is the last one: running past 2200 m leaves both numbers as they
		// were and prints no exception.
		Run("axis -1", "wait 43");
		Assert.True(int.Parse(Label("DistanceCovered")) > 2200);
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentMissionNumber"));
		Assert.Equal(5, PlayerPrefs.GetInt("currentMissionTaskNo"));
		Assert.DoesNotContain("Exception", output.ToString());
		// The restart keeps the data, so the same last task is shown.
		Restart("MainScene", "wait 0.1", "click TapToPlay", "wait 0.1");
		Assert.Equal("Kill 2200 zombies with mace in total", Label("CurrentTask"));
	}

	[Fact]
	public void AJumpLiftsThePlayerAndRestartsTheCountOfMissionTwo()
	{
		PlayerPrefs.SetInt("CurrentMissionNumber", 2);
		Start("MainScene", begin);
		Run("wait 3");
		Assert.True(int.Parse(Label("DistanceCovered")) > 20);
		// The jump resets mission 2's distance to at most 10. It keeps the player between 1.5 and
		// 3 high at 0.3 s and at 1.8 s, and lands between 1 and 1.1 by 2.5 s, with counting going
		// on.
		Run("gui Jump", "wait 0.3");
		Assert.InRange(At("Player").y, 1.5f, 3);
		Assert.InRange(int.Parse(Label("DistanceCovered")), 0, 10);
		Run("wait 1.5");
		Assert.InRange(At("Player").y, 1.5f, 3);
		Run("wait 0.7");
		Assert.InRange(At("Player").y, 1, 1.1f);
		Assert.True(int.Parse(Label("DistanceCovered")) > 20);
		Assert.False(GameController.isJumped);
	}

	[Fact]
	public void SteeringMovesThePlayerSidewaysAndRollsTheCamera()
	{
		Start("MainScene", begin);
		Run("axis 1", "wait 1");
		// One second of full right steering moves the player 0.8 to 0.9 sideways and rolls the
		// model. The camera follows at the same x and z, 0.8 higher.
		Assert.InRange(At("Player").x, 0.8f, 0.9f);
		Assert.True(Find("PlayerModel").transform.rotation.z < -0.05f);
		Assert.Equal(At("Player").x, At("Main Camera").x);
		Assert.Equal(At("Player").y + 0.8f, At("Main Camera").y, 4);
		Assert.Equal(At("Player").z, At("Main Camera").z);
	}

	[Fact]
	public void TiltSteersAHandheldUpToTheRoadsEdge()
	{
		Start("MainScene", begin);
		// Tilt makes the device a handheld, and 9 s of tilt 0.5 leave x between 8.5 and 8.53.
		Run("tilt 0.5", "wait 9");
		Assert.InRange(At("Player").x, 8.5f, 8.53f);
		Assert.True(Find("PlayerModel").transform.rotation.z < -0.05f);
	}

	[Fact]
	public void ObstaclesSpawnAheadAndGoAway()
	{
		PlayerPrefs.SetInt("CurrentMissionNumber", 6);
		PlayerPrefs.SetInt("currentMissionTaskNo", 5);
		Start("MainScene", "wait 0.1", "click TapToPlay", "wait 1.1");
		GameObject[] first = Host.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
		Assert.Contains(first, o => o.tag == "Enemy");
		Assert.Contains(first, o => o.tag == "Hurdles");
		// Within 1.1 s of the tap, enemy and hurdle clones appear at z 10 or more.
		Assert.All(first, o => Assert.True(o.transform.position.z >= 10));
		Assert.True(At("Bullet").z > 0.7f);
		Run("wait 1");
		Assert.DoesNotContain(Host.Objects, o => o.name == "Bullet");
		Run("wait 1.2", "axis -1", "click ButtonPressed_ResumeToContinueMission", "wait 16");
		// After the long run, PathTile0 sits at z 75 and none of the first clones remain.
		Assert.Equal(75, At("PathTile0").z);
		Assert.DoesNotContain(Host.Objects, o => first.Contains(o));
		Assert.False(GameController.isGameOver);
	}

	[Fact]
	public void TouchingAnEnemyEndsTheRunAndRetryStartsClean()
	{
		PlayerPrefs.SetFloat("SoundValue", 1);
		Start("MainScene", begin);
		Run("wait 9");
		Assert.Contains("2D Camera plays ZombieAttack", output.ToString());
		// Objects without an Animation or a playing clip give null, which never equals false, so
		// only a clip not starting with Walk matches.
		Assert.Contains(Host.Objects, o => o.GetComponent<Animation>()?.playing?.StartsWith("Walk") == false);
		Assert.True(GameController.isGameOver);
		Assert.True(Find("BloodSplatter").activeSelf);
		Assert.Contains("plays ZombieEating", output.ToString());
		Assert.True(At("PlayerModel").y < 0.5f);
		Run("wait 2");
		Assert.True(Find("GameOverMenu").activeSelf);
		Assert.False(Find("Player").activeSelf);
		// After game over nothing spawns even 5 s later, and spawning returns after Retry and the
		// next tap.
		Assert.Equal(0, Spawned());
		Run("wait 5");
		Assert.Equal(0, Spawned());
		Run("click ButtonPressed_GameOver_Retry", "wait 2.1");
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.False(GameController.isGameOver);
		Run("click TapToPlay", "wait 1.2");
		Assert.NotEqual(0, Spawned());
	}

	[Fact]
	public void RunningIntoAHurdleEndsTheRun()
	{
		PlayerPrefs.SetInt("CurrentMissionNumber", 6);
		PlayerPrefs.SetInt("currentMissionTaskNo", 4);
		Start("MainScene", begin);
		Run("axis 1", "wait 12", "wait 3.3", "click ButtonPressed_ResumeToContinueMission", "wait 9");
		// The text must match the scene's log line exactly as it prints it.
		Assert.Contains("Hurldes Found !", output.ToString());
		Assert.True(GameController.isGameOver);
		Run("click ButtonPressed_GameOver_Home", "wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheRunUntilResumed()
	{
		Start("MainScene", "key Escape");
		// Escape before the run starts opens no pause menu.
		Assert.False(Find("PauseMenu").activeSelf);
		Run(begin);
		Run("wait 1", "key Escape");
		Assert.True(Find("PauseMenu").activeSelf);
		float z = At("Player").z;
		Run("wait 1");
		// While paused, the player does not move during a second of waiting.
		Assert.Equal(z, At("Player").z);
		Run("click ButtonPressed_Resume", "wait 1");
		Assert.False(Find("PauseMenu").activeSelf);
		Assert.True(At("Player").z > z);
		Run("click ButtonPressed_PauseButton");
		Assert.Equal(0, Time.timeScale);
		Run("click ButtonPressed_Restart", "wait 0.02");
		Assert.Equal("LoadingSceen", Application.loadedLevelName);
		// Restarting from the pause menu sets timeScale back to 1 as the level loads.
		Assert.Equal(1, Time.timeScale);
	}
}
