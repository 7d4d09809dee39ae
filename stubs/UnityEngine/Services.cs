// Stand-in for Unity's Analytics, Remote Settings and Ads services, not the services: events
// are printed, settings and ad answers are what the host set.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName)
		{
			Debug.Log("Analytics: " + customEventName);
			return AnalyticsResult.Ok;
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData) pairs.Add(pair.Key + "=" + pair.Value);
			Debug.Log("Analytics: " + customEventName + " {" + string.Join(", ", pairs) + "}");
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine
{
	public static class RemoteSettings
	{
		public delegate void UpdatedEventHandler();
		public static event UpdatedEventHandler Updated;

		// Host side: the values the remote settings service answers.
		public static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		public static float GetFloat(string key)
		{
			float f;
			return float.TryParse(GetString(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f;
		}
		public static bool GetBool(string key) { bool b; return bool.TryParse(GetString(key), out b) && b; }

		// Raises Updated, as the service does when new values arrive.
		public static void ForceUpdate()
		{
			if (Updated != null) Updated();
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Host side: whether an ad is ready, and how the next ads end.
		public static bool ready = true;
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool IsReady(string placementId) { return ready; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = nextResult;
			Debug.Log("Ad shown: " + placementId + " (" + result + ")");
			// The ad plays for a while: its result comes on the next frame.
			if (showOptions != null && showOptions.resultCallback != null) Engine.After(Engine.FixedStep, () => showOptions.resultCallback(result));
		}
	}
}
