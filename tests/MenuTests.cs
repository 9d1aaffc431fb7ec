/*
 * Checks navigation and run control through Do commands: screens switch by name, Back walks
 * history to the last Title or GameOver, an unknown action restarts, pause freezes the score,
 * restart fades and reloads, and the tutorial records completed or skipped.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ScreensSwitchByNameAndBackReturnsThroughHistory()
	{
		Assert.Equal("Title", Scene.Screens());
		Do("tap Settings");
		Assert.Equal("Settings", Scene.Screens());
		Do("key escape");
		Assert.Equal("Title", Scene.Screens());
		// Return pressed on Title ends in Application.Quit, which prints [quit].
		Assert.Contains("[quit]", Do("key return"));
	}

	[Fact]
	public void BackFromAnyScreenLandsOnTheLatestTitleOrGameOver()
	{
		Do("tap Start", "tap Abort", "tap Shop", "tap Gift");
		Assert.Equal("Gift", Scene.Screens());
		Do("tap Back");
		Assert.Equal("GameOver", Scene.Screens());
	}

	[Fact]
	public void AnUnknownActionRestartsTheGame()
	{
		// No screen is named Setings, so the tap counts as unknown and the game restarts into
		// FadeOut.
		Do("tap Start", "tap Settings", "tap Setings");
		Assert.Equal("FadeOut", Scene.Screens());
	}

	[Fact]
	public void ReleaseSoundWaitsForThePressSoundToEnd()
	{
		Do("tap Shop", "click piggy Press");
		// The release sound is held back until the press sound has played, so it is heard only
		// after the 0.3 s wait.
		Assert.DoesNotContain("[sound] release", Do("click piggy Release"));
		Assert.Contains("[sound] release", Do("wait 0.3"));
	}

	[Fact]
	public void PauseFreezesTimeResumeRestoresItAndAbortEndsTheRun()
	{
		Do("tap Start", "tap Main", "key escape");
		Assert.Equal("Pause", Scene.Screens());
		int score = Game.score;
		Do("wait 2");
		Assert.Equal(score, Game.score);
		Do("tap PauseCancel", "wait 1");
		Assert.True(Game.score > score);
		// Pause then Escape aborts the run, and timeScale must be back at 1 afterwards.
		Do("key pause", "key escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("gameover", Game.state);
		Assert.Equal("GameOver", Scene.Screens());
	}

	[Fact]
	public void RestartFadesOutReloadsAndShowsTitle()
	{
		Do("tap Start", "wait 1", "tap Abort", "wait 0.1", "tap Restart");
		Assert.Equal("FadeOut", Scene.Screens());
		Do("wait 1");
		Assert.Equal("Title", Scene.Screens());
		Assert.Equal(0, Game.score);
		Assert.Equal("0", Find<UnityEngine.UI.Text>("Score").text);
		Assert.NotNull(Object.FindObjectOfType<ExplodeDestroy>());
		Do("tap Start", "tap Pause", "tap Restart", "wait 1", "tap Start", "wait 1");
		Assert.True(Game.score > 0);
	}

	[Fact]
	public void TutorialYesPlaysNoAndDoneTurnItOff()
	{
		Do("tap TutorialYes");
		Assert.Equal("Tutorial", Scene.Screens());
		Assert.Equal("playing", Game.state);
		Assert.Equal("Tap to see the next tip", Find<UnityEngine.UI.Text>("Steps").text);
		// A press advances the tutorial to its next tip.
		Do("hold");
		Assert.Equal("Dashing stops the jellyfish drifting", Find<UnityEngine.UI.Text>("Steps").text);
		Do("tap TutorialDone");
		Assert.Equal("Main", Scene.Screens());
		Assert.Equal("off", Game.GetData("tutorial"));
		Assert.Equal("completed", PlayerPrefs.GetString("tutorialOutcome"));
		Do("tap TutorialNo");
		Assert.Equal("skipped", PlayerPrefs.GetString("tutorialOutcome"));
	}
}
