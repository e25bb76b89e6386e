// Stand-in for the OneSignal push notification SDK: Init and EnableInAppAlertNotification are recorded and logged; no push arrives.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	// What the game asked for, for hosts and tests.
	public static string AppId;
	public static string GoogleProjectNumber;
	public static NotificationReceived NotificationHandler;
	public static bool InAppAlertNotification;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		AppId = appId;
		GoogleProjectNumber = googleProjectNumber;
		NotificationHandler = inNotificationDelegate;
		Debug.Log("OneSignal.Init " + appId + " " + googleProjectNumber);
	}

	public static void EnableInAppAlertNotification(bool enable)
	{
		InAppAlertNotification = enable;
		Debug.Log("OneSignal.EnableInAppAlertNotification " + enable);
	}
}
