/*
 * Breaks a window when something other than a shard enters its trigger. It records player shots,
 * unlocks online achievements when an enemy pistol or an enemy hits it, plays a sound, scatters
 * shards and hides itself.
 */
using UnityEngine;

public class glassBreak : MonoBehaviour {

	public HeroicLabs hl;

	public Player plr;

	public GameObject shard;

	void OnTriggerEnter2D (Collider2D coll) {
		// Spawned shards carry the clone name and are ignored, so they cannot break windows.
		if(coll.gameObject.name != "shard(Clone)"){
		if (coll.transform.tag == "P_Bullet") {
			plr.windowShot = true;	
		}

		if (coll.transform.tag == "E_Pistol" && Application.loadedLevelName == "Game" && hl.ach34 == false && PlayerPrefs.GetString("PlayingOnline") == "True") {
			hl.UnlockAchievement (34);
		}

		if (coll.transform.tag == "Enemy" && Application.loadedLevelName == "Game" && hl.ach37 == false && PlayerPrefs.GetString("PlayingOnline") == "True") {
			hl.UnlockAchievement (37);
		}
			
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				GameObject.Find ("Break").GetComponent<AudioSource> ().Play ();
			}
		
			for (int a = 0; a < 10; a++){					
			// The horizontal offset is itself a random range between two random bounds, and each
			// shard sits one unit above the window.
			GameObject instantiatedEl = Instantiate(shard, transform.position + new Vector3(Random.Range(Random.Range(-5f,5f),Random.Range(-5f,5f)),1), transform.rotation) as GameObject;
				instantiatedEl.GetComponent<Rigidbody2D> ().isKinematic = false;
				instantiatedEl.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			}
			
			// Deactivating the window stops further trigger events, so it breaks only once.
			gameObject.SetActive(false);
		}
	}
}
