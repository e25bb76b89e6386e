/*
 * Runs the intro scene: at start it initializes Unity Analytics, Unity Ads and OneSignal push
 * notifications, then every frame checks for a click or touch that skips to the Menu scene.
 * Skipping stops the intro sound. Both skipping and LoadMenu ask an object named LoadingScreen, if
 * one exists, to show its overlay before loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GameUp;

public class Intro : MonoBehaviour
{
	[SerializeField]
	private AudioSource introSound;

	void Start()
	{

		UnityEngine.Cloud.Analytics.UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);

		OneSignal.Init("YOUR_ONESIGNAL_APP_ID","YOUR_GOOGLE_PROJECT_NUMBER",HandleNotification);
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {

	}

	void OnLevelWasLoaded(int level)
	{
		// Level 0 is this intro scene, so returning to it restarts the intro animation.
		if(level == 0)
		{
			GetComponent<Animator>().enabled = true;
		}
	}


IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds(2);


	}

	void Update()
	{
		SkipIntroByTouch ();	
	}

	void PlayIntroSoundEffect()
	{
		// The sound is silenced only when Muted is "Everything" or "Sounds"; any other value,
		// including unset, plays it.
		if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
		{
			introSound.Play();
		}
	}


	void SkipIntroByTouch()
	{
		// && binds tighter than ||, so this accepts either a mouse press on Windows or a touch in
		// its Began phase on Android, iPhone or WP8.
		if((Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) && Input.GetMouseButtonDown(0) || (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			introSound.Stop();
			
			if(GameObject.Find ("LoadingScreen") != null)
			{
				GameObject.Find ("LoadingScreen").SendMessage ("ShowLS");
			}

			Application.LoadLevel("Menu");
		}
	}

	void LoadMenu()
	{
		if(GameObject.Find ("LoadingScreen") != null)
		{
			GameObject.Find ("LoadingScreen").SendMessage ("ShowLS");
		}
		
		Application.LoadLevel("Menu");
	}
}
