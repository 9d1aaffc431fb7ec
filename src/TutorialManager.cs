using UnityEngine;

/// <summary>
/// Remembers how the tutorial ended: "skipped" or "completed".
/// </summary>
public static class TutorialManager
{
	public static void SkipTutorial()
	{
		PlayerPrefs.SetString("tutorialOutcome", "skipped");
	} //SkipTutorial

	public static void CompleteTutorial()
	{
		PlayerPrefs.SetString("tutorialOutcome", "completed");
	} //CompleteTutorial
} //TutorialManager
