/*
 * Drives player one's bullet in versus mode. Each physics step toggles a speed-based trail and
 * moves the bullet to a collision layer that depends on which player fired first, as tracked by
 * the shared Versus object. On collision it scores against and ragdolls player two, knocks the gun
 * from player two's armed hand, plays impact sounds, flags meeting bullets or leaves a floor hole,
 * then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class p1_VersusBullet : MonoBehaviour {

	public Versus versus;

	public GameObject blood;

	public Sprite[] Holes;

	void FixedUpdate(){
		// Trail rendring happens if the player is shooting fast enough.
		if ((GetComponent<Rigidbody2D> ().velocity.x >= 66.666664f || GetComponent<Rigidbody2D> ().velocity.y >= 50) && Time.timeScale == 1) {
			GetComponent<TrailRenderer> ().enabled = true;
			GetComponent<TrailRenderer> ().sortingLayerName = "Blood";
		} else {
			GetComponent<TrailRenderer> ().enabled = false;
			GetComponent<TrailRenderer> ().sortingLayerName = "Blood";
		}
			
		// To match the AI bullets when they hit so that they die off.
		if (versus.p1_ShotFirst == false && versus.p2_ShotFirst == true) {
			this.transform.gameObject.layer = 25;
		} else if (versus.p1_ShotFirst == true && versus.p2_ShotFirst == false) {
			this.transform.gameObject.layer = 9;
		}
	}
	
	//collision
	void OnCollisionEnter2D (Collision2D coll) {

			if (coll.gameObject.tag == "Enemy" || coll.gameObject.tag == "E_Arm") {
			
				// The armed arm sprite is excluded here because that hit disarms instead of
				// scoring, as handled in the branch below.
				if (coll.gameObject.GetComponent<SpriteRenderer> ().sprite != versus.p2_armed) {

					// The saved score rises by one only while versus.p2_Dead is false, and the
					// Score label is refreshed from the saved value.
					if (versus.p2_Dead == false) {
						PlayerPrefs.SetInt ("p1_versus_score", PlayerPrefs.GetInt ("p1_versus_score") + 1);
						GameObject.Find("Score").GetComponent<Text>().text = PlayerPrefs.GetInt ("p1_versus_score").ToString();
					}
							
				versus.p2_Ragdoll();
			
				coll.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(5f,50f),0), transform.position, ForceMode2D.Impulse);
				
					if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
						GameObject.Find("Flesh").GetComponent<AudioSource>().Play();
					}
			
				//blood
				GameObject clone = Instantiate(blood,transform.position,coll.gameObject.transform.rotation) as GameObject;
				// Parenting the blood to the hit body makes the blood follow the ragdoll.
				clone.transform.SetParent(coll.gameObject.transform);
				
				if(clone.GetComponent<Blood>() != null){
					clone.GetComponent<Blood>().enabled = true;
				}
		    }
		}
		
		// This runs only while p2_GunLost is false, and swapping the arm sprite to versus.p2_arm
		// sends later hits on that arm to the scoring branch above.
		if (coll.gameObject.tag == "E_Arm" && coll.gameObject.GetComponent<SpriteRenderer>().sprite == versus.p2_armed && versus.p2_GunLost == false) {
			versus.p2_GunLost = true;
			
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				GameObject.Find("Pistol").GetComponent<AudioSource>().Play();
			}
			
			//create gun
			coll.gameObject.GetComponent<SpriteRenderer>().sprite = versus.p2_arm;
			GameObject clone = Instantiate(versus.p2_pistol,transform.position,transform.rotation) as GameObject;
			clone.GetComponent<SpriteRenderer>().sprite = versus.p2_gun;
			// The clone is detached from its hinge and made dynamic so it falls freely, and the
			// E_Pistol tag makes later bullet hits on it play the pistol sound.
			clone.GetComponent<HingeJoint2D> ().enabled = false;
			clone.GetComponent<Rigidbody2D> ().isKinematic = false;
			clone.transform.tag = "E_Pistol";
			Rigidbody2D p2gun = clone.GetComponent<Rigidbody2D> ();
			//push gun
			p2gun.AddForce(new Vector2(Random.Range(-4f,4f),Random.Range(0f,6f)), ForceMode2D.Impulse);
			p2gun.AddTorque(Random.Range(-5f,5f), ForceMode2D.Impulse);
			
			//keep rest of arm
			GameObject.Find ("E_Arm3").GetComponent<Rigidbody2D> ().isKinematic = false;
			GameObject.Find ("E_Arm2").GetComponent<Rigidbody2D> ().isKinematic = false;
			GameObject.Find ("E_Arm1").GetComponent<Rigidbody2D> ().isKinematic = false;	
		}
		
		if (coll.gameObject.tag == "E_Pistol") {
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				GameObject.Find("Pistol").GetComponent<AudioSource>().Play();
			}
		}
		if (coll.gameObject.tag == "Floor") {
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				GameObject.Find("FloorHit").GetComponent<AudioSource>().Play();
			}
		}
		if (coll.gameObject.tag == "E_Bullet") {
				if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
					GameObject.Find("Ricochet").GetComponent<AudioSource>().Play();
				}
			versus.bulletsMet = true;
		}
		if(coll.gameObject.tag == "Floor"){
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				GameObject.Find("FloorHit").GetComponent<AudioSource>().Play();
			}
			GameObject hole = new GameObject ("Floor_Hole");
			hole.transform.position = transform.position;
			hole.transform.rotation = Quaternion.identity;
			hole.AddComponent<SpriteRenderer>();
			hole.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";
			hole.GetComponent<SpriteRenderer>().sortingOrder = -1;
			// Integer Random.Range excludes its maximum, so any index from 0 to Holes.Length - 1
			// can be chosen, and Holes must not be empty.
			hole.GetComponent<SpriteRenderer>().sprite = Holes[Random.Range(0,Holes.Length)];
		}
		// Every collision destroys the bullet, whatever it hit, after all the checks above have
		// run.
		Destroy(transform.gameObject);
	}
}
