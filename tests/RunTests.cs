/*
 * Drives whole runs through the Play base class. Each test sends text commands such as tap,
 * pointer, wait, hold and release, then checks game state, on-screen text and PlayerPrefs.
 * PlayUntilHit steers the diver into obstacles, so a run reaches GameOver without waiting for a
 * natural miss. The tests rely on the fresh scene and cleared PlayerPrefs that the base
 * constructor sets up, so keys such as bestScore_scuba start unset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : Play
{
	/// <summary>
	/// Steers under the nearest jellyfish until one is hit.
	/// </summary>
	void PlayUntilHit()
	{
		// The cap of 600 steps of 0.1 s bounds the loop at about 60 simulated seconds, so a run
		// that never ends cannot hang the test; the loop also stops as soon as state leaves
		// "playing".
		for (int i = 0; i < 600 && Game.state == "playing"; i++)
		{
			Scroller next = null;
			foreach (GameObject g in Frames.All())
			{
				Scroller s = g.GetComponent<Scroller>();
				// Keeps the active Scroller with the lowest y that is still above -2.5, which is
				// the nearest obstacle not yet scrolled past that cutoff.
				if (s && g.activeInHierarchy && s.transform.position.y > -2.5f && (!next || s.transform.position.y < next.transform.position.y)) next = s;
			}
			// Puts the pointer at the obstacle's screen x and a fixed screen y of 1200, so the
			// diver lines up under it.
			if (next) Do("pointer " + Camera.main.WorldToScreenPoint(next.transform.position).x + " 1200");
			Do("wait 0.1");
		}
	}

	[Fact]
	public void ARunScoresAndEndsOnGameOverWithBestScoreAndCoins()
	{
		Do("tap Start");
		Assert.Equal("Instructs", Scene.Screens());
		Do("wait 2");
		Assert.True(Game.score >= 5);
		Assert.Equal(Game.score.ToString(), Find<Text>("Score").text);
		Transform jelly = Object.FindObjectOfType<Scroller>().transform;
		float y = jelly.position.y;
		Do("wait 0.2");
		Assert.True(jelly.position.y < y);
		PlayUntilHit();
		Assert.Equal("GameOver", Scene.Screens());
		Assert.Equal(Game.score.ToString(), Find<Text>("FinalScore").text);
		// With no earlier best score, both the saved best score and the coins earned must equal
		// the final score.
		Assert.Equal(Game.score, PlayerPrefs.GetInt("bestScore_scuba"));
		Assert.Equal(Game.score, Game.coins);
		Do("wait 0.1");
		Assert.Null(Object.FindObjectOfType<ExplodeDestroy>());
	}

	[Fact]
	public void TheDiverFollowsThePointerAndDashSwitchesTheAnimation()
	{
		Do("tap Start", "pointer 1000 1200", "wait 1");
		Transform diver = Object.FindObjectOfType<ExplodeDestroy>().transform;
		// A pointer at screen x 1000 should bring the diver to a world x of about 1.7 to 1.8
		// within one second.
		Assert.InRange(diver.position.x, 1.7f, 1.8f);
		Assert.Equal(diver.position.y, diver.Find("Body").position.y);
		Assert.Contains("[animation] Model: dash", Do("hold"));
		Assert.True(Game.dashing);
		Do("release");
		Assert.Equal("swim", diver.GetComponentInChildren<Animation>().playing);
	}

	[Fact]
	public void GameOverCountsOnlyFromPlayingAndKeepsTheBestScore()
	{
		// Called from the title screen, GameOver must not change state. The second call, after
		// Abort, must not add coins again or replace the preset best score of 500.
		Game.GameOver();
		Assert.Equal("title", Game.state);
		PlayerPrefs.SetInt("bestScore_scuba", 500);
		Do("tap Start", "wait 1", "tap Abort");
		int coins = Game.coins;
		Game.GameOver();
		Assert.Equal(coins, Game.coins);
		Assert.Equal(500, PlayerPrefs.GetInt("bestScore_scuba"));
		Assert.Equal("1", Game.GetData("games_played"));
	}

	[Fact]
	public void TheCoinDoublerDoublesCoinsEarned()
	{
		Do("tap CoinDoublerVideo", "tap Start", "wait 2", "tap Abort");
		Assert.Equal(2 * Game.score, Game.coins);
	}

	[Fact]
	public void ObstaclesDriftSidewaysAndWrap()
	{
		Do("tap Start", "wait 1.6");
		Scroller jelly = Object.FindObjectOfType<Scroller>();
		float x = jelly.transform.position.x;
		Do("wait 4");
		// Over four seconds the jellyfish's x must change, but by no more than 0.15.
		Assert.InRange(System.Math.Abs(jelly.transform.position.x - x), 0.001f, 0.15f);
	}
}
