// Stand-in for the Android notifications plug-in (Assets.SimpleAndroidNotifications): scheduled
// notifications are kept in a list and printed; CancelAll empties it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Bell, Clock, Coin, Event, Heart, Message, Star }

	public class NotificationParams
	{
		public int Id;
		public string GroupName, GroupSummary, Title, Message, LargeIcon;
		public TimeSpan Delay;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
		public bool Multiline;
	}

	public static class NotificationIdHandler
	{
		static int lastId;
		public static int GetNotificationId() { return ++lastId; }
	}

	public static class NotificationManager
	{
		public static List<NotificationParams> scheduled = new List<NotificationParams>();

		public static void SendCustom(NotificationParams notification)
		{
			scheduled.Add(notification);
			Console.WriteLine("[notification] #" + notification.Id + " in " + notification.Delay.TotalSeconds + " s: " + notification.Title + " " + notification.Message);
		}

		public static void CancelAll()
		{
			Console.WriteLine("[notification] cancelled " + scheduled.Count);
			scheduled.Clear();
		}
	}
}
