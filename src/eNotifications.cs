using UnityEngine;
using Assets.SimpleAndroidNotifications;
using System;
using Bradenix;
using Bradenix.Game;

/// <summary>
/// Schedules local Android notifications with one shared icon and colour.
/// </summary>
public static class eNotifications
{
	private static bool debug = false;
	/// <summary>
	/// Floor on every scheduled delay, so no reminder fires sooner than four hours.
	/// </summary>
	private static int minMessageSecs = 4 * 60 * 60; //4 hours
	private static Color titleColor = new Color(1f, 0.3f, 0.15f);
	private static NotificationIcon titleIcon = NotificationIcon.Star;

	private static DateTime startDate;

	public static void Clear ()
	{
		if (debug) Debug.Log("Called eNotifications.Clear");

		NotificationManager.CancelAll();
	} //Clear

	public static void Register()
	{
	} //Register

	/// <summary>
	/// Unknown icon names fall back to the star icon; the default is the coin.
	/// </summary>
	public static void Initialize(Color color, string icon = "Coin")
	{
		titleColor = color;

		switch (icon)
		{
			case "Star":
				titleIcon = NotificationIcon.Star;
				break;

			case "Bell":
				titleIcon = NotificationIcon.Bell;
				break;

			case "Clock":
				titleIcon = NotificationIcon.Clock;
				break;

			case "Event":
				titleIcon = NotificationIcon.Event;
				break;

			case "Heart":
				titleIcon = NotificationIcon.Heart;
				break;

			case "Message":
				titleIcon = NotificationIcon.Message;
				break;


			case "Coin":
				titleIcon = NotificationIcon.Coin;
				break;

			default:
				titleIcon = NotificationIcon.Star;
				break;
		}
	} //Initialize

	public static void Schedule(int seconds, string title = "Whoo-hoo!", string message = "Your free treasure chest is ready to open!" )
	{
		if (debug) Debug.Log("Called eNotifications.Schedule");

		// Example: a request for 600 seconds is raised to 14400.
		seconds = Mathf.Max(minMessageSecs, seconds);
		// Each call gets a fresh id, so earlier notifications are not replaced; Clear cancels all
		// of them.
		var notificationParams = new NotificationParams
		{
			Id = NotificationIdHandler.GetNotificationId(),// Id of the notification
			GroupName = "Diver Dash",						// Name of notification group
			GroupSummary = "{0} new messages",
			Delay = TimeSpan.FromSeconds(seconds),			// Delay before displaying the notification
			Title = title,									// Title of the notification (will be shown in notification bar)
			Message = message,								// Body message of the notification (will be shown in notification bar and in the dropdown list)
			SmallIcon = titleIcon,									// Icon in the notification bar
			SmallIconColor = titleColor,                            // Color of the Small Icon
			LargeIcon = "app_icon",                         // Large icon in the dropdown list
			Multiline = true                                // Specify if your message text is too long to fit in one screen line. Enables Multi-Line style for the notification.
		};
		NotificationManager.SendCustom(notificationParams);

		if (debug) Debug.Log("Notification in "+seconds+" seconds");
	} //Schedule
} //eNotifications
