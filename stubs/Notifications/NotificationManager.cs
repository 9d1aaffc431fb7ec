// Stand-in for the Android notifications plug-in (Assets.SimpleAndroidNotifications): scheduled
// notifications are kept in a file beside the program and printed; CancelAll empties it.
using System;
using System.IO;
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
		static string path = Path.Combine(AppContext.BaseDirectory, "Notifications.txt");

		public static void SendCustom(NotificationParams notification)
		{
			string line = "#" + notification.Id + " in " + notification.Delay.TotalSeconds + " s: " + notification.Title + " " + notification.Message;
			// Only Id, Delay, Title and Message are kept; icons, group, colour and multiline are
			// ignored.
			File.AppendAllLines(path, new[] { line });
			Console.WriteLine("[notification] " + line);
		}

		public static void CancelAll()
		{
			Console.WriteLine("[notification] cancelled " + (File.Exists(path) ? File.ReadAllLines(path).Length : 0));
			File.Delete(path);
		}
	}
}
