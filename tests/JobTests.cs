// One test a job, played as the example plays it; one class, so that they run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {

	/// <summary>
	/// Runs each line through Do, failing at the first rejected one. It returns the last answer, or
	/// the current Show when given no lines.
	/// </summary>
	static string Play (params string[] lines) {
		var shown = Example.Show();
		foreach (var line in lines) {
			shown = Example.Do(line);
			Assert.DoesNotContain("can't", shown);
		}
		return shown;
	}

	/// <summary>
	/// Saves the progress before Begin rebuilds the scene list and reloads MainMenu. Globals are
	/// not reset, so a test clears any it checks.
	/// </summary>
	static string Start (int progress, params string[] lines) {
		PlayerPrefs.SetInt("LevelsUnlocked", progress);
		Example.Begin();
		return Play(lines);
	}

	[Fact]
	public void SavedProgressIsReadAtStart () {
		Globals.levelsunlocked = 0;
		Start(3);
		Assert.Equal(3, Globals.levelsunlocked);
	}

	[Fact]
	public void MusicIsKeptAndNeverDoubled () {
		Start(0, "click Play", "click Back");
		Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
	}

	[Fact]
	public void LevelSelectOpensLevelsUpToProgress () {
		// With progress 0 only Level1 shows the open sprite; with progress 2, Level2 opens too.
		Assert.Contains("Level1 sprite open\n  Level2 sprite locked", Start(0, "click Play"));
		Assert.Contains("Level2 sprite open", Start(2, "click Play"));
	}

	[Fact]
	public void MenusLoadTheirScenes () {
		Assert.StartsWith("scene LevelSelect", Start(0, "click Play"));
		Assert.StartsWith("scene Level2", Play("click Level2"));
		Assert.StartsWith("scene LevelSelect", Play("click Select"));
		Assert.StartsWith("scene MainMenu", Play("click Back"));
	}

	[Fact]
	public void LevelStartsClean () {
		Globals.score = 9;
		Globals.panover = 1;
		Start(0, "click Play", "click Level2");
		Assert.Equal((0, 0, 0, 15, 30, 45), (Globals.score, Globals.panover, Globals.levelopen, Globals.OneStar, Globals.TwoStar, Globals.ThreeStar));
		// levelopen is expected to turn 1 within 0.35 s of the level starting.
		Play("wait 0.35");
		Assert.Equal(1, Globals.levelopen);
	}

	[Fact]
	public void CameraPansToPointB () {
		// Level1 pans to x 20, which the camera has not reached after 9.9 s but has after 10.1 s.
		Assert.DoesNotContain("Camera at (20", Start(0, "click Play", "click Level1", "wait 9.9"));
		Assert.Contains("Camera at (20, 0, -10)", Play("wait 0.2"));
		Assert.Equal((1, 1), (Globals.panover, Globals.panspeed));
	}

	[Fact]
	public void TapSpeedsUpPanOnlyOnceLevelIsOpen () {
		Start(0, "click Play", "click Level1", "wait 0.2", "click SpeedUp");
		Assert.Equal(1, Globals.panspeed);
		// A second tap once the level is open hides SpeedUp and raises panspeed to 4, after which
		// the pan ends within 2.5 s.
		Assert.DoesNotContain("SpeedUp", Play("wait 0.2", "click SpeedUp"));
		Assert.Equal(4, Globals.panspeed);
		Assert.Contains("Camera at (20, 0, -10)", Play("wait 2.5"));
	}

	[Fact]
	public void FlakesSpawnAndMeltOnBricksOnly () {
		Assert.DoesNotContain("Clone", Start(0, "click Play", "click Level1", "wait 0.45"));
		// After 0.55 s one clone stands at the spawner's (0, 5, 0), listed last because it was
		// created last.
		Assert.Matches("Select\n  snowflake(|R|RS|SL)\\(Clone\\) at \\(0, 5, 0\\)$", Play("wait 0.1"));
		var flake = GameObject.all.Last();
		// A flake touched by its own collider stays; one touched by Brick is gone within 5 s,
		// while newer clones keep coming.
		Play("touch " + flake.name + " " + flake.name);
		Assert.True(flake.activeSelf);
		Play("touch " + flake.name + " Brick", "wait 5");
		Assert.False(flake.activeSelf);
		Assert.Contains("Clone", Example.Show());
	}

	[Fact]
	public void DecorationsSpin () {
		var shown = Start(0, "click Play", "click Level1", "wait 1");
		// After 1 s, Spin is at 10 degrees and SpinR at -10.
		Assert.Contains("Spin turned 10\n  SpinR turned -10", shown);
	}

	[Fact]
	public void PassedLevelShowsStarsSavesProgressAndGoesOn () {
		Start(0, "click Play", "click Level1", "set score 20");
		Assert.Contains("LevelManager plays pass", Play("set LevelCompleted 1"));
		var shown = Play("wait 2.5");
		Assert.Contains("PassText", shown);
		Assert.Contains("Score \"20\"", shown);
		Assert.Contains("EndScore \"Score: 20\"", shown);
		Assert.Contains("C1\n  C2\n  Next\n  Menu\n  Replay", shown);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.StartsWith("scene Level2", Play("click Next"));
		// Passing Level1 with progress 3 leaves the saved 3 as it is.
		Start(3, "click Play", "click Level1", "set LevelCompleted 1", "wait 2.5");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void FailedLevelOffersMenuAndReplayOnly () {
		Start(0, "click Play", "click Level1", "set score 30");
		Assert.Contains("LevelManager plays fail", Play("set LevelCompleted 2"));
		Assert.Matches("FailText(.|\n)*GC3\n  Menu\n  Replay", Play("wait 2.5"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void ReplayReloadsTheLevelCleared () {
		Start(0, "click Play", "click Level2", "set score 30", "set LevelCompleted 2", "wait 2.5");
		Assert.DoesNotContain("Replay", Play("click Replay"));
		// Replay reloads Level2, build index 3, with score, LevelCompleted and panspeed back to 0,
		// 0 and 1.
		Assert.Equal((3, 0, 0, 1), (Application.loadedLevel, Globals.score, Globals.LevelCompleted, Globals.panspeed));
	}

	[Fact]
	public void AdOnEveryThirdLevelStart () {
		// Console output is captured to catch the ad line. Two level starts print nothing; the
		// third does, and AdCounter returns to 0.
		var console = new StringWriter();
		Console.SetOut(console);
		Globals.AdCounter = 0;
		Start(0, "click Play", "click Level1", "click Select", "click Level1");
		Assert.Equal("", console.ToString());
		Play("click Select", "click Level1");
		Assert.Contains("ad: interstitial requested", console.ToString());
		Assert.Equal(0, Globals.AdCounter);
	}
}
