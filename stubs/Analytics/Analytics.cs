// Stand-in for the engine's analytics service (UnityEngine.Analytics): each custom event is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("[analytics] " + customEventName + " " + string.Join(" ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
