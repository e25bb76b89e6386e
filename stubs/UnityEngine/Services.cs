// Stand-in for the Unity engine's services: Unity Analytics (Analytics.CustomEvent, the older
// UnityAnalytics.StartSDK) and Unity Ads (Advertisement). Events are recorded and printed; ads are shown at once and
// report the result the host chose on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>>();

		internal static void Reset() { Events = new List<KeyValuePair<string, IDictionary<string, object>>>(); }

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			string data = eventData == null ? "" : string.Join(", ", eventData.Select(kv => kv.Key + ": " + kv.Value));
			Debug.Log("Analytics event '" + customEventName + "' {" + data + "}");
		}
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static List<string> Started = new List<string>();

		internal static void Reset() { Started = new List<string>(); }

		public static void StartSDK(string appId)
		{
			Started.Add(appId);
			Debug.Log("Unity Analytics started: " + appId);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;
		public static List<string> Shown = new List<string>();

		internal static void Reset()
		{
			isInitialized = false;
			ready = true;
			result = ShowResult.Finished;
			Shown = new List<string>();
		}

		public static void Initialize(string appId, bool testMode = false)
		{
			// This is true at once, whereas Unity Ads initializes in the background and turns
			// isInitialized true later.
			isInitialized = true;
			Debug.Log("Unity Ads initialized: " + appId + (testMode ? " (test mode)" : ""));
		}

		/// <summary>
		/// The placement is ignored: once Initialize has run, every placement is ready while ready
		/// is set, whereas Unity Ads answers for each placement.
		/// </summary>
		public static bool IsReady(string placementId = null) { return isInitialized && ready; }

		// A placement that is not ready fails.
		public static void Show(string placementId = null, ShowOptions options = null)
		{
			ShowResult r = IsReady(placementId) ? result : ShowResult.Failed;
			if (r != ShowResult.Failed) Shown.Add(placementId);
			Debug.Log("Unity Ads: " + placementId + " " + r);
			if (options != null && options.resultCallback != null) Engine.Post(() => options.resultCallback(r));
		}
	}
}
