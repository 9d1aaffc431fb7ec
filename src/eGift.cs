/*
 * Tracks an hourly bonus and a daily streak bonus, storing their start times in PlayerPrefs as
 * yyyyMMddHHmmss strings and the streak count under "day". Initialize must run before the timers
 * are read. Redeeming the daily bonus on consecutive calendar days raises the day count. A gap of
 * two or more days resets the streak to startDay.
 */
using UnityEngine;
using System;
using Bradenix;
using Bradenix.Game;

public static class eGift
{
	public static int day = 1;
	public static bool dayReady = false;
	public static int hourTimer = 0;

	private static bool debug = false;
	private static int startDay = 1;
	private static float notifyHour = 8.8f;
	/// <summary>
	/// Hourly cooldown in seconds; debug mode shortens it to 60.
	/// </summary>
	private static int secondsForHourly = 3600;

	private static DateTime dayStartDate;
	private static DateTime hourStartTime;
	private static bool hourActive = false;

	//
	public static void Initialize() // On Awake
	{
		if (debug) secondsForHourly = 60;

		HourInit();
		DayInit();
	} //Initialize

	public static void ClearAll()
	{
		PlayerPrefs.SetString("timeOfLastHourBonus", string.Empty);
		PlayerPrefs.SetString("dayStartDate", string.Empty);
		
		startDay = 1;
		PlayerPrefs.SetInt("day", startDay);
		Initialize();
	} //ClearAll

	private static void HourInit()
	{
		string lastHourBonus = PlayerPrefs.GetString("timeOfLastHourBonus", string.Empty);
		if (lastHourBonus == string.Empty)
		{
			HourRestart();
		}
		else
		{
			hourStartTime = DateTime.ParseExact(lastHourBonus, "yyyyMMddHHmmss", null);
		}
		hourActive = true;
	} //HourInit

	private static void DayInit()
	{
		string lastStartDate = PlayerPrefs.GetString("dayStartDate", string.Empty);
		// With no stored date, the start is set to yesterday, so the daily bonus is ready right
		// away.
		if (lastStartDate == string.Empty) dayStartDate = DateTime.Today.AddDays(-1);
		else dayStartDate = DateTime.ParseExact(lastStartDate, "yyyyMMddHHmmss", null);

		DayCheck();
	} //DayInit

	//
	public static int BonusesReady()
	{
		int ready = 0;
		// Returns 0 to 2: one for the hourly bonus and one for the daily bonus.
		if (SecondsUntilHourBonusReady() == "00:00" && hourActive) ready = 1;
		return ready + DayCheck();
	} //BonusesReady

	//
	public static string SecondsUntilHourBonusReady()
	{
		DateTime dtNow = DateTime.Now;
		// Remaining seconds from the stored start: a start 1000 s ago gives 3600 - 1000 = 2600.
		hourTimer = secondsForHourly - (int)dtNow.Subtract(hourStartTime).TotalSeconds;
		if (hourTimer <= 0) hourTimer = 0;
		return ConvertTime(hourTimer);
	} //SecondsUntilHourBonusReady

	private static int DayCheck()
	{
		day = PlayerPrefs.GetInt("day", startDay);

		DateTime today = DateTime.Today;
		// Whole days since the last redeem: 0 means already claimed today, 1 means ready, and
		// anything else (including negative when the stored date is in the future) resets the
		// streak.
		int check = (int)today.Subtract(dayStartDate).TotalDays;
		dayReady = false;
		if (check == 0) return 0;
		if (check == 1)
		{
			dayReady = true;
			return 1;
		}

		//Streak is reset
		DayReset();
		// DayInit runs DayCheck again, which sets dayReady true for the new streak, while this
		// call still returns 0.
		DayInit();
		return 0;
	} //DayCheck

	private static void DayReset()
	{
		PlayerPrefs.SetString("dayStartDate", string.Empty);
		day = startDay;
		PlayerPrefs.SetInt("day", startDay);
		dayReady = false;
	} //DayReset

	//
	private static void HourRestart()
	{
		// The current time is saved, then read back and parsed by HourInit.
		PlayerPrefs.SetString("timeOfLastHourBonus", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
		HourInit();
	} //HourRestart

	//
	public static void RedeemBonus(string bonusType)
	{
		switch (bonusType)
		{
			case "hour":
				// Uses hourTimer from the most recent SecondsUntilHourBonusReady call, so the
				// hourly bonus restarts only if that call reported zero.
				if (hourTimer <= 0) HourRestart();
				break;
			case "day":
				day++;
				dayReady = false;
				dayStartDate = DateTime.Today;
				PlayerPrefs.SetString("dayStartDate", DateTime.Today.ToString("yyyyMMddHHmmss"));
				PlayerPrefs.SetInt("day", day);
				break;
		}
	} //RedeemBonus

	//
	public static int GetStreak()
	{
		// Stored day minus one; when "day" was never saved, this gives -1.
		return PlayerPrefs.GetInt("day", 0) - 1;
	} //GetStreak

	public static void EnableNotifications()
	{
	} //EnableNotifications

	//
	private static string ConvertTime(int seconds)
	{
		if (seconds <= 0) return "00:00";
		// For example, 125 seconds gives 2 minutes and 5 seconds, shown as "02:05".
		int mins = Mathf.FloorToInt(seconds / 60f);
		int secs = seconds - mins * 60;
		return string.Format("{0:00}:{1:00}", mins, secs);
	} //ConvertTime

	public static void AddNotification(string title = "Free Clams!", string message = "Your free clams are ready to collect!" )
	{
	} //AddNotification
} //eGift
