// Plain stand-in for Unity Analytics (UnityEngine.Analytics), so the game's scripts build and run on .NET.
// No analytics are sent: every event is accepted and dropped.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName) { return AnalyticsResult.Ok; }

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) { return AnalyticsResult.Ok; }
	}
}
