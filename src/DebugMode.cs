/*
 * Each frame writes the DebugMode pref from the `Debug` flag, which E_Bullet reads to draw rays.
 * While it is enabled, F doubles Fame, E doubles EXP, P and L strip the player's and enemy's guns,
 * holding S slows time to 0.1, and R reloads the current scene.
 */
using UnityEngine;

public class DebugMode : MonoBehaviour
{
	public bool Debug;
	public Player Player;
	public Enemy Enemy;

	void LateUpdate ()
	{
		if (Debug) {
			PlayerPrefs.SetString ("DebugMode", "Enabled");
			if (Input.GetKeyDown (KeyCode.F)) {
				// Doubling leaves a value of zero unchanged.
				PlayerPrefs.SetInt ("Fame", PlayerPrefs.GetInt ("Fame") * 2);
			}
			if (Input.GetKeyDown (KeyCode.E)) {
				PlayerPrefs.SetFloat ("EXP", PlayerPrefs.GetFloat ("EXP") * 2);
			}
			if (Input.GetKeyDown (KeyCode.P)) {
				Player.LoseGun ();
			}
			if (Input.GetKeyDown (KeyCode.L)) {
				Enemy.LoseGun ();
			}
			if (Input.GetKeyDown (KeyCode.S)) {
				Time.timeScale = 0.1f;
			} else if (Input.GetKeyUp (KeyCode.S)) {
				Time.timeScale = 1f;
			}
			if (Input.GetKeyDown (KeyCode.R)) {
				if (GameObject.Find ("LoadingScreen") != null) {
					// The loading screen is shown only if an active object with that name is
					// found.
					GameObject.Find ("LoadingScreen").SendMessage ("ShowLS");
				}
				Application.LoadLevel (Application.loadedLevel);
			}
		} else {
			PlayerPrefs.SetString ("DebugMode", "Disabled");
		}
	}
}
