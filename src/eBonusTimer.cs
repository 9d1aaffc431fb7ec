using UnityEngine;
using System;

/// <summary>
/// The free chest's timer, persisted in PlayerPrefs as a "yyyyMMddHHmmss" start time like eGift's.
/// </summary>
public static class eBonusTimer
{
	private static int secondsForChest = 6 * 60 * 60;
	private static DateTime startTime;

	//
	public static void Initialize() // On Awake
	{
		string lastChest = PlayerPrefs.GetString("timeOfLastChest", string.Empty);
		if (lastChest == string.Empty) Restart();
		else startTime = DateTime.ParseExact(lastChest, "yyyyMMddHHmmss", null);
	} //Initialize

	public static void Restart()
	{
		SetStart(DateTime.Now);
	} //Restart

	/// <summary>
	/// Makes the chest ready now, as if its wait had just run out.
	/// </summary>
	public static void Ready()
	{
		SetStart(DateTime.Now.AddSeconds(-secondsForChest));
	} //Ready

	private static void SetStart(DateTime time)
	{
		startTime = time;
		PlayerPrefs.SetString("timeOfLastChest", time.ToString("yyyyMMddHHmmss"));
	} //SetStart

	public static int SecondsToGo()
	{
		return Mathf.Max(0, secondsForChest - (int)DateTime.Now.Subtract(startTime).TotalSeconds);
	} //SecondsToGo

	/// <summary>
	/// Hours and minutes to go, rounded up: 90 seconds left gives "0:02", ready gives "0:00".
	/// </summary>
	public static string MinutesToGo()
	{
		int minutes = (SecondsToGo() + 59) / 60;
		return string.Format("{0}:{1:00}", minutes / 60, minutes % 60);
	} //MinutesToGo
} //eBonusTimer
