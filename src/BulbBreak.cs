/*
 * Any collision shatters the bulb: five copies of the scene object named "shard" are scattered
 * with random impulses, a sound plays from the object named "Break", and the bulb destroys itself.
 * Its OnDestroy then raises `versus.bulbshot`.
 */
using UnityEngine;

public class BulbBreak : MonoBehaviour
{
	public Versus versus;

	/// <summary>
	/// The parameterless form is accepted by Unity, so every collision counts regardless of what
	/// was hit.
	/// </summary>
	void OnCollisionEnter2D ()
	{
		// GameObject.Find runs once per copy and finds only active objects, so an active object
		// named "shard" must exist or Instantiate receives null.
		GameObject shard1 = Instantiate (GameObject.Find ("shard"), transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
		GameObject shard2 = Instantiate (GameObject.Find ("shard"), transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
		GameObject shard3 = Instantiate (GameObject.Find ("shard"), transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
		GameObject shard4 = Instantiate (GameObject.Find ("shard"), transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
		GameObject shard5 = Instantiate (GameObject.Find ("shard"), transform.position + new Vector3 (Random.Range (Random.Range (-5f, 5f), Random.Range (-5f, 5f)), 1, 0), transform.rotation) as GameObject;
		// Copies are made non-kinematic so gravity and the impulses below move them.
		shard1.GetComponent<Rigidbody2D> ().isKinematic = false;
		shard2.GetComponent<Rigidbody2D> ().isKinematic = false;
		shard3.GetComponent<Rigidbody2D> ().isKinematic = false;
		shard4.GetComponent<Rigidbody2D> ().isKinematic = false;
		shard5.GetComponent<Rigidbody2D> ().isKinematic = false;
		shard1.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
		shard2.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
		shard3.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
		shard4.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
		shard5.GetComponent<Rigidbody2D> ().AddForceAtPosition (new Vector2 (Random.Range (-10f, 10f), Random.Range (-10f, 10f)), transform.position, ForceMode2D.Impulse);
		
		if (PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
			// Requires an active object named "Break" carrying an AudioSource.
			GameObject.Find("Break").GetComponent<AudioSource> ().Play ();
		}
		Destroy (transform.gameObject);
	}
	/// <summary>
	/// OnDestroy also runs when the scene unloads, so `bulbshot` is set then as well as after a
	/// collision.
	/// </summary>
	void OnDestroy(){
		versus.bulbshot = true;
	}
}
