/*
 * Grants extra lives from rewarded video ads. It shows a Chartboost rewarded video, pauses game
 * audio while the video plays, logs an analytics event with the gamer's nickname, and adds the
 * reward to the saved Lives count. If Chartboost fails to load a video after the button was
 * pressed, it falls back to the Unity Ads placement fiveLivesVideoAd, and a finished result there
 * adds one life.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using Analytics = UnityEngine.Analytics;
using GameUp;

using ChartboostSDK;

using UnityEngine.Advertisements;

public class VideoAdButton : MonoBehaviour {

	public HeroicLabs hl;

		private bool buttonclicked;

		/// <summary>
		/// Handlers are attached here and removed in OnDisable, so only an enabled button reacts to
		/// Chartboost callbacks.
		/// </summary>
		void OnEnable(){
			Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			Chartboost.willDisplayVideo += willDisplayVideo;
			Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		}

		void OnDisable(){
			Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
			Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
			Chartboost.willDisplayVideo -= willDisplayVideo;
			Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		}

		public void ShowRewardedAd(){
			Chartboost.showRewardedVideo (CBLocation.Default);
			// This flag gates the Unity Ads fallback in didFailToLoadRewardedVideo, so a load
			// failure only triggers it after ShowRewardedAd has been called on this component.
			buttonclicked = true;
		}

		public void willDisplayVideo(CBLocation location) {
			AudioListener.pause = true;
			// The nickname comes from an asynchronous gamer lookup, and the analytics event is
			// logged only inside its success callback; failures go to hl.error.
			hl.session.Gamer ((success) => {
				string eventName = "Video Ad";
				var eventData = new Dictionary<string, object> () {
					{ "Player " + success.Nickname + " watching video ad.", null}
				};

				Analytics.Analytics.CustomEvent (eventName, eventData);

			}, hl.error);
		}

		public void didCloseRewardedVideo(CBLocation location) {
			AudioListener.pause = false;

		}

		public void didCompleteRewardedVideo(CBLocation location, int reward) {
			GameObject.Find ("watchsh").SetActive (false);
			// PlayerPrefs.GetInt returns 0 for an unset key; with Lives at 2 and a reward of 3,
			// Lives becomes 5.
			PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + reward);

		}

		public void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
			if (Advertisement.IsReady("fiveLivesVideoAd") && buttonclicked == true)
			{
				// Create a new ShowOptions object
				var options = new ShowOptions();

				// Pass in the delegate we created as the result callback

				options.resultCallback = HandleShowResult;

				// Show the ad
				Advertisement.Show("fiveLivesVideoAd", options);
				GameObject.Find ("watchsh").SetActive (false);

				hl.session.Gamer ((success) => {
					string eventName = "Video Ad";
					var eventData = new Dictionary<string, object> () {
						{ "Player " + success.Nickname + " watching video ad.", null}
					};

					Analytics.Analytics.CustomEvent (eventName, eventData);

				}, hl.error);
			}
		}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 1);
			break;

		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;

		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

}
