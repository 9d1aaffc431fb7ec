/*
 * Plays through title, menu, run and restart, checking that screen effects move, pulse, fade and
 * time as expected: the bouncing arrow, button colour and scale, the hint text, the jiggling final
 * score and the fade, whose delay can be changed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : Play
{
	[Fact]
	public void ScreenEffectsMoveFadeAndTime()
	{
		Assert.Equal(-20f, Find<ScoreUI>("Score").transform.localPosition.y);
		Assert.Contains("StoreBadge: image playBadge", Do("show"));
		Transform arrow = Find<PingPong>("Arrow").transform;
		Do("wait 0.5");
		Assert.InRange(arrow.position.y, 0.24f, 0.27f);
		Do("wait 1");
		Assert.InRange(arrow.position.y, 0.23f, 0.27f);
		Do("tap Settings", "tap Back", "wait 0.5");
		Assert.InRange(arrow.position.y, 0.24f, 0.27f);
		Assert.NotEqual(Color.white, Find<Image>("StartButton").color);
		Do("tap Main", "wait 0.2");
		Assert.NotEqual(1f, Find<GiftButton>("GiftButton").transform.localScale.x);
		Do("tap Start", "wait 3.1");
		Assert.False(Find<Text>("Hint").gameObject.activeSelf);
		Assert.True(Find<Text>("Go").gameObject.activeSelf);
		Assert.Equal("Move your finger to steer", Find<Text>("Lines").text);
		Do("tap Abort");
		RectTransform score = (RectTransform)Find<Jiggle>("FinalScore").transform;
		Assert.NotEqual(0f, score.anchoredPosition.x);
		Do("wait 5");
		Assert.Equal(0f, score.anchoredPosition.x, 1);
		Do("tap Restart", "wait 0.6");
		Assert.InRange(Find<CanvasGroup>("Fade").alpha, 0.75f, 0.85f);
		Do("wait 1", "tap Start", "tap Abort");
		Find<Fader>("Fade").delay = 0.3f;
		// With the delay raised to 0.3 s, the same 0.6 s wait leaves the fade alpha near 0.4
		// instead of 0.8.
		Do("tap Restart", "wait 0.6");
		Assert.InRange(Find<CanvasGroup>("Fade").alpha, 0.35f, 0.45f);
	}
}
