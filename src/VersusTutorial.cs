/*
 * Plays the VersusZones animation unless VersusTutorialShown is "True", then sets it so later
 * starts skip it.
 */
using UnityEngine;

public class VersusTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString ("VersusTutorialShown") != "True") {
			GetComponent<Animator> ().Play ("VersusZones");
			PlayerPrefs.SetString ("VersusTutorialShown", "True");
		}
	}
}
