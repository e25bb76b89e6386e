/*
 * A breakable bottle that takes a random tint on start and reacts to hits. A flag set from outside
 * (`hitbyray`) awards a flat 50 fame, while a player-bullet collision awards fame scaled by the
 * running `BottleCombo` count and reports achievement progress. Touching the floor resets the
 * combo, and touching the player or arm kills the player. Score, Fame and BottleCombo live in
 * PlayerPrefs, flags on `rules` carry events outward, and sound plays only when the "Muted" pref
 * is neither "Everything" nor "Sounds".
 */
using UnityEngine;

public class Break : MonoBehaviour
{
	public HeroicLabs heroicLabs;
	public Rules rules;
	public Player player;
	public P_Bullet bullet;
	GameObject[] bullets;
	public bool hitbyray;
	public bool doOnce;
	Color color;
	public GameObject shards;
	public AudioSource glassbreak;

	void Start ()
	{
		// Alpha stays between 0.8 and 1, so the bottle is never far from opaque; the same color is
		// reused later for the shards.
		color = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0.8f, 1f));
		GetComponent<SpriteRenderer> ().color = color;
	}

	void Update ()
	{

		// Only acts on instances named "Bottle(Clone)", the name Unity gives an instantiated copy
		// of an object called Bottle; the flag is public and this class only reads it.
		if (hitbyray && transform.name == "Bottle(Clone)") {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				glassbreak.Play ();
			}
			// The label shows the stored Score plus one; the Score pref itself is not written
			// here.
			rules.Score.text = (PlayerPrefs.GetInt ("Score") + 1).ToString ();
			PlayerPrefs.SetInt ("Fame", PlayerPrefs.GetInt ("Fame") + 50);
			rules.FameGainLoss (transform.position, "+ 50", "w");
			rules.Fame.GetComponent<Animator> ().Play ("GotFame");
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.transform.tag == "P_Bullet") {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				glassbreak.Play ();
			}
			rules.smashedBottle = true;
			// Progress step of 1 is sent only while the local `ach26` flag is false and a session
			// exists; the success callback unlocks the popup once the server count reaches 100.
			if (!heroicLabs.ach26 && rules.heroicLabs.session != null) {
				rules.heroicLabs.session.Achievement (rules.heroicLabs.achievements [26], 1, delegate() {
				},
					delegate(GameUp.Achievement a) {
					if (a.Count >= 100) {
						rules.heroicLabs.achievementName.text = a.Name;
						rules.heroicLabs.achievementDescription.text = a.Description;
						rules.heroicLabs.achievement.GetComponent<Animator> ().Play ("AchievementTop");
						PlayerPrefs.SetString ("AchievementUnlocked_26", "True");
						rules.hitHundredBottles = true;
					}
				},
                    rules.heroicLabs.error);
			}
			rules.Score.text = (PlayerPrefs.GetInt ("Score") + 1).ToString ();
			// Combo is incremented before multiplying, so consecutive bullet hits give 50, then
			// 100, then 150 fame until the floor or player branch resets it to 0.
			PlayerPrefs.SetInt ("BottleCombo", PlayerPrefs.GetInt ("BottleCombo") + 1);
			int fame = 50 * PlayerPrefs.GetInt ("BottleCombo");
			PlayerPrefs.SetInt ("Fame", PlayerPrefs.GetInt ("Fame") + fame);
			rules.FameGainLoss (transform.position, "+ " + fame.ToString(), "w");
			rules.Fame.GetComponent<Animator> ().Play ("GotFame");
			Destroy (gameObject);
		}
		if (coll.transform.tag == "Floor") {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				glassbreak.Play ();
			}
			PlayerPrefs.SetInt ("BottleCombo", 0);
			Destroy (gameObject);
		}
		if (coll.transform.tag == "Player" || coll.transform.tag == "P_Arm") {
			PlayerPrefs.SetInt ("BottleCombo", 0);
			rules.bottleKill = true;
			player.LoseGun ();
			player.Dead = true;
			player.GoRagdoll ();
			// The impulse pushes the hit body left by between 5 and 50 units, applied at the
			// bottle's position.
			coll.gameObject.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-50f, -5f), 0), transform.position, ForceMode2D.Impulse);
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				glassbreak.Play ();
			}
			Destroy (gameObject);
		}
		// Destroy only takes effect at the end of the frame, so every branch above falls through
		// to here and still spawns shards; collisions with shards are excluded so they do not
		// shatter the bottle again.
		if (coll.transform.tag != "Shard") {
			// The inner ranges pick two bounds in -5..5 and the outer range picks between them, so
			// the x offset stays within -5..5; each shard starts one unit above the bottle.
			GameObject shard1 = Instantiate (shards, transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
			GameObject shard2 = Instantiate (shards, transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
			GameObject shard3 = Instantiate (shards, transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
			GameObject shard4 = Instantiate (shards, transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
			GameObject shard5 = Instantiate (shards, transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
			// Non-kinematic so the copies fall under gravity and respond to the impulses below.
			shard1.GetComponent<Rigidbody2D> ().isKinematic = false;
			shard2.GetComponent<Rigidbody2D> ().isKinematic = false;
			shard3.GetComponent<Rigidbody2D> ().isKinematic = false;
			shard4.GetComponent<Rigidbody2D> ().isKinematic = false;
			shard5.GetComponent<Rigidbody2D> ().isKinematic = false;
			shard1.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			shard1.GetComponent<SpriteRenderer> ().color = color;
			shard2.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			shard2.GetComponent<SpriteRenderer> ().color = color;
			shard3.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			shard3.GetComponent<SpriteRenderer> ().color = color;
			shard4.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			shard4.GetComponent<SpriteRenderer> ().color = color;
			shard5.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
			shard5.GetComponent<SpriteRenderer> ().color = color;

			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				glassbreak.Play ();
			}
			if (coll.collider != null) {
				Destroy (gameObject);
			}
		}
		// A player bullet that hit the bottle is removed along with it.
		if (coll.collider.gameObject != null && coll.collider.tag == "P_Bullet") {
			Destroy (coll.collider.gameObject);
		}
	}
}
