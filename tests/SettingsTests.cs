/*
 * Checks the settings screen. A toggle's label is drawn at alpha 0.2 when off and 1 when on, and
 * each toggle has a visible effect: on frame rate, cheats, sound or the tutorial button. A
 * language choice relabels screens, switches the font and is saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
	[Fact]
	public void TogglesDimTheirLabelsHideTheCheatButtonAndApply()
	{
		Do("tap Settings");
		Assert.Equal(0.2f, Find<Text>("battery").color.a);
		Assert.False(Find<Text>("CheatButton").gameObject.activeInHierarchy);
		Do("tap BatteryToggle", "tap CheatToggle", "tap SoundToggle");
		Assert.Equal(1f, Find<Text>("battery").color.a);
		// Turning on the battery toggle should cap the frame rate at 30.
		Assert.Equal(30, Application.targetFrameRate);
		Assert.True(Find<Text>("CheatButton").gameObject.activeInHierarchy);
		Assert.True(Game.cheatsOn);
		Assert.Equal(0.2f, Find<Text>("sound").color.a);
		// With sound toggled off, pressing a button must print no [sound] line.
		Assert.DoesNotContain("[sound]", Do("click Menu PlayButtonPressRelease", "wait 0.5"));
		Do("tap TutorialToggle");
		Assert.False(Find<Text>("TutorialButton").gameObject.activeInHierarchy);
	}

	[Fact]
	public void LanguageChangeSwitchesLabelsAndFont()
	{
		Do("tap Shop");
		Assert.Equal("Piggy Bank", Find<Text>("Title").text);
		Do("tap Settings", "tap Italian", "tap Shop");
		Assert.Equal("Salvadanaio", Find<Text>("Title").text);
		Do("tap Japanese", "tap Gift", "wait 0.1");
		Assert.Equal("日 1", Find<GiftCollect>("Day1").mainLabel.text);
		Assert.Equal("Noto Sans JP", eTranslate.activeFont.name);
		Assert.Equal("Japanese", PlayerPrefs.GetString("language"));
	}
}
