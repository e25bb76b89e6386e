/*
 * An enemy bullet fired left in its own local space at `Speed`. The tag of the first thing it
 * touches decides the outcome: a player arm showing the first sprite costs the gun, the player's
 * body ragdolls with blood, and the floor leaves a hole sprite. Any bullet still alive dies on its
 * second collision, and OnDestroy stores its position in Rules.
 */
using UnityEngine;

public class E_Bullet : MonoBehaviour
{
	public Rules Rules;
	public Player Player;
	public Enemy Enemy;
	public float Speed;
	public bool HitHappened;
	public bool FirstHitIsPlayer;
	public bool HitPlayerBullet;
	public bool readyToRemove;
	public string FirstHitTag;
	public GameObject Blood;
	public Sprite[] Holes;

	void Start ()
	{
		// TransformDirection makes the bullet's rotation aim the shot.
		GetComponent<Rigidbody2D> ().velocity = transform.TransformDirection (Vector3.left) * Speed;
	}

	void Update ()
	{
		if (PlayerPrefs.GetString ("DebugMode") == "Enabled") {
			Debug.DrawRay (new Vector3 (transform.position.x - GetComponent<Renderer> ().bounds.size.x, transform.position.y, 0f), transform.TransformDirection (Vector3.left), Color.red);
		}
		// The trail shows only while fast and at normal time: with Speed 20 it needs vx ≤ -10 or
		// vy ≥ 10, and any timeScale other than 1 (such as debug slow motion) hides it.
		if ((GetComponent<Rigidbody2D> ().velocity.x <= -Speed * 0.5f || GetComponent<Rigidbody2D> ().velocity.y >= Speed * 0.5f) && Time.timeScale == 1f) {
			GetComponent<TrailRenderer> ().enabled = true;
		} else {
			GetComponent<TrailRenderer> ().enabled = false;
		}
	}

	void OnCollisionEnter2D (Collision2D Collision)
	{
		if (Collision.gameObject.name == "windowL" || Collision.gameObject.name == "windowR") {
			Destroy (transform.gameObject);
		}
		// The first tag is latched, so later contacts reuse it and the branches below keep
		// reacting to whatever was hit first.
		if (!HitHappened) {
			FirstHitTag = Collision.collider.tag;
			HitHappened = true;
		}
		if (FirstHitTag == "P_Bullet") {
			HitPlayerBullet = true;
		}
		// The gun is knocked away only while the arm displays `Sprites[0]`.
		if (!Player.Dead && FirstHitTag == "P_Arm" && Player.Arm.GetComponent<SpriteRenderer> ().sprite == Player.Sprites [0]) {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") { 
				Rules.Pistol.Play ();
			}
			Player.LoseGun ();
			Destroy (transform.gameObject);
		}
		if (!Player.Dead && FirstHitTag == "Player") {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				Rules.Flesh.Play ();
			}
			Player.GoRagdoll ();
			Collision.gameObject.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-50f, -5f), 0), transform.position, ForceMode2D.Impulse);
			GameObject blood = Instantiate (Blood, transform.position, Collision.gameObject.transform.rotation) as GameObject;
			// Blood is parented to the hit body so it moves with the ragdoll.
			blood.transform.SetParent (Collision.gameObject.transform);
			blood.GetComponent<Blood> ().enabled = true;
			Destroy (transform.gameObject); 
		}
		if (HitHappened && FirstHitTag == "Floor") {
			if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
				Rules.FloorHit.Play ();
			}
			GameObject Hole = new GameObject ("Floor_Hole");
			Hole.transform.position = transform.position;
			Hole.transform.rotation = Quaternion.identity;
			Hole.AddComponent<SpriteRenderer> ();
			Hole.GetComponent<SpriteRenderer> ().sprite = Holes [Random.Range (0, Holes.Length)];
			Hole.GetComponent<SpriteRenderer> ().sortingLayerName = "Blood";
			Destroy (transform.gameObject);
		}
		if (HitHappened) {
			// The first collision only arms this flag and the second one destroys the bullet, so a
			// stray shot survives one bounce.
			if (readyToRemove) {
				Destroy (gameObject);
			}
			readyToRemove = true;
		}
	}

	void OnDestroy ()
	{
		// Camera.main can be null while a scene is torn down.
		if (Rules != null && Camera.main != null && transform.gameObject != null) {
			// The stored x adds the camera's x to the bullet's x.
			Rules.enemyBulletLastPosition = new Vector2 (transform.position.x + Camera.main.transform.position.x, transform.position.y);
		}
	}
}
