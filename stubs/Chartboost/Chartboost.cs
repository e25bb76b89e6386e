// Stand-in for the Chartboost ads SDK (Chartboost, CBLocation, CBImpressionError): a plain ad service that raises the
// rewarded video events next frame (filled, or failed to load when Fill is false) and records and prints the
// interstitials shown.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
		Internal = 0,
		NoAdFound = 6,
	}

	public static class Chartboost
	{
		// Host/test settings: whether the ad network has an ad to show, and the reward of a completed video.
		public static bool Fill = true;
		public static int Reward = 5;
		// Locations of the interstitials shown, in order.
		public static readonly List<CBLocation> ShownInterstitials = new List<CBLocation>();

		public static event Action<CBLocation> willDisplayVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

		// Forgets the settings, the record and every subscriber (host use between runs).
		public static void Reset()
		{
			Fill = true;
			Reward = 5;
			ShownInterstitials.Clear();
			willDisplayVideo = null;
			didCompleteRewardedVideo = null;
			didCloseRewardedVideo = null;
			didFailToLoadRewardedVideo = null;
		}

		// Ads are fetched when shown, so caching has nothing to do here.
		public static void cacheInterstitial(CBLocation location)
		{
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!Fill)
				return;
			ShownInterstitials.Add(location);
			UnityEngine.Debug.Log("Chartboost interstitial: " + location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			UnityEngine.Engine.Post(() => {
				if (!Fill)
				{
					if (didFailToLoadRewardedVideo != null)
						didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
					return;
				}
				if (willDisplayVideo != null)
					willDisplayVideo(location);
				if (didCompleteRewardedVideo != null)
					didCompleteRewardedVideo(location, Reward);
				if (didCloseRewardedVideo != null)
					didCloseRewardedVideo(location);
			});
		}
	}
}
