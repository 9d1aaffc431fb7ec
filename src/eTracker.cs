using UnityEngine;

/// <summary>
/// Counters kept in PlayerPrefs; GameControl.GetData reads them back by key.
/// </summary>
public static class eTracker
{
	public static void IncrInt(string key, int amount, bool save)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
		if (save) PlayerPrefs.Save();
	} //IncrInt
} //eTracker
