/*
 * Reports each screen visit to the engine's analytics as a screenVisit event carrying the screen
 * name.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public static class eAnalytics
{
	public static void ScreenVisit(string screenName)
	{
		Analytics.CustomEvent("screenVisit", new Dictionary<string, object> { { "screen", screenName } });
	} //ScreenVisit
} //eAnalytics
