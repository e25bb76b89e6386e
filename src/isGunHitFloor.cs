/*
 * Unlocks achievement 35 in the online Game scene when a player bullet hits the enemy pistol
 * before it touches the floor.
 */
using UnityEngine;

public class isGunHitFloor : MonoBehaviour {

	public bool hitfloor;
	public HeroicLabs hl;

	private int hits;
	// Use this for initialization
	void Awake () {
		hits = 0;
	}
	
	void OnCollisionEnter2D (Collision2D coll) {
		if (transform.tag == "E_Pistol") {
			if (coll.transform.tag == "Floor") {
				// Landing is latched, so only mid-air hits can count.
				hitfloor = true;
			}
			if (coll.transform.tag == "P_Bullet" && hitfloor == false) {
				hits = hits + 1;
			}
			if (coll.transform.tag == "P_Bullet" && hitfloor == false && hits >= 1 && Application.loadedLevelName == "Game" && hl.ach35 == false && PlayerPrefs.GetString("PlayingOnline") == "True") {
				hl.UnlockAchievement (35);
			}
		}
	}
}
