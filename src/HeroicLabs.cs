using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameUp;

/// <summary>
/// Signs the player in to the online service on each scene's start and keeps what the other scripts read: the
/// session, "PlayingOnline", the achievements the gamer holds (ach2 ... ach40) and the popup of a new achievement.
/// </summary>
public class HeroicLabs : MonoBehaviour {

	public SessionClient session;
	public Client.ErrorCallback error = delegate(int status, string reason) {
		Debug.Log ("Online service error " + status + ": " + reason);
	};

	public string lifetimeLeaderboard = "lifetime";
	public string monthlyLeaderboard = "monthly";
	public string waves = "waves";
	// Achievement ids on the service, by achievement number.
	public string[] achievements = { "ach0", "ach1", "ach2", "ach3", "ach4", "ach5", "ach6", "ach7", "ach8", "ach9", "ach10", "ach11", "ach12", "ach13", "ach14", "ach15", "ach16", "ach17", "ach18", "ach19", "ach20", "ach21", "ach22", "ach23", "ach24", "ach25", "ach26", "ach27", "ach28", "ach29", "ach30", "ach31", "ach32", "ach33", "ach34", "ach35", "ach36", "ach37", "ach38", "ach39", "ach40" };

	public bool ach2, ach3, ach4, ach5, ach6, ach7, ach8, ach9, ach10, ach11, ach12, ach13, ach14, ach15, ach16, ach17, ach18, ach19, ach20, ach21, ach22, ach23, ach24, ach25, ach26, ach27, ach28, ach29, ach30, ach31, ach32, ach33, ach34, ach35, ach36, ach37, ach38, ach39, ach40;
	public bool achievementUnlocked;
	public bool playerNicknameIsSet;

	// The popup: an Animator with the "AchievementTop" state, and its two Texts.
	public GameObject achievement;
	public Text achievementName;
	public Text achievementDescription;
	public GameObject checkingDataText;

	bool[] held = new bool[41];
	bool heldRead;
	List<int> reported = new List<int> ();
	List<int> waiting = new List<int> ();

	/// <summary>
	/// The stored session is restored before any Start, so scripts that use it in their Start find it.
	/// </summary>
	void Awake () {
		if (PlayerPrefs.GetString ("Session") != string.Empty) {
			session = SessionClient.Deserialize (PlayerPrefs.GetString ("Session"));
		}
	}

	void Start () {
		ShowCheckingData (true);
		if (session != null) {
			session.Gamer (SignedIn, delegate(int status, string reason) {
				// Status 0 is an unreachable service; any other answer means the stored session is no longer
				// known, so the player signs in again.
				if (status == 0) {
					NotSignedIn (status, reason);
				} else {
					LogIn ();
				}
			});
		} else {
			LogIn ();
		}
	}

	void LogIn () {
		Client.LoginAnonymous (SystemInfo.deviceUniqueIdentifier, delegate(SessionClient s) {
			session = s;
			PlayerPrefs.SetString ("Session", s.Serialize ());
			session.Gamer (SignedIn, NotSignedIn);
		}, NotSignedIn);
	}

	void SignedIn (Gamer gamer) {
		PlayerPrefs.SetString ("PlayingOnline", "True");
		if (!playerNicknameIsSet) {
			Debug.Log ("Signed in as " + gamer.Nickname);
			playerNicknameIsSet = true;
		}
		session.Achievements (ReadHeld, NotSignedIn);
	}

	void ReadHeld (AchievementList list) {
		foreach (Achievement a in list) {
			int n = System.Array.IndexOf (achievements, a.Id);
			if (n >= 0 && a.IsCompleted ()) {
				SetHeld (n);
			}
		}
		heldRead = true;
		ShowCheckingData (false);
		// Achievements unlocked while the held ones were loading are reported now, unless already held.
		foreach (int n in waiting) {
			UnlockAchievement (n);
		}
		waiting.Clear ();
	}

	void NotSignedIn (int status, string reason) {
		error (status, reason);
		PlayerPrefs.SetString ("PlayingOnline", "False");
		ShowCheckingData (false);
	}

	void ShowCheckingData (bool show) {
		if (checkingDataText != null) {
			checkingDataText.SetActive (show);
		}
	}

	/// <summary>
	/// Reports achievement n once per scene; when the service answers it completed, the popup shows it.
	/// </summary>
	public void UnlockAchievement (int n) {
		if (held [n] || reported.Contains (n)) {
			return;
		}
		if (!heldRead) {
			if (!waiting.Contains (n)) {
				waiting.Add (n);
			}
			return;
		}
		reported.Add (n);
		session.Achievement (achievements [n], 1, delegate() {
		}, delegate(Achievement a) {
			SetHeld (n);
			// The scene may have been left before the answer came.
			if (achievement == null) {
				return;
			}
			achievementUnlocked = true;
			achievementName.text = a.Name;
			achievementDescription.text = a.Description;
			achievement.GetComponent<Animator> ().Play ("AchievementTop");
			PlayerPrefs.SetString ("AchievementUnlocked_" + n, "True");
		}, error);
	}

	// Sets held[n] and the matching public flag achN where there is one.
	void SetHeld (int n) {
		held [n] = true;
		System.Reflection.FieldInfo flag = GetType ().GetField ("ach" + n);
		if (flag != null) {
			flag.SetValue (this, true);
		}
	}
}
