using UnityEngine;

// A drop is a clone of the drop template (a prefab), made active at this object's position and rotation.
/// <summary>
/// Blood of a hit, instantiated disabled and enabled by the bullet that made it: once enabled it spurts a number of
/// drops between LitersMin and LitersMax, one every TimerReset seconds. While the BLOOD setting is "Hide" no drop shows.
/// </summary>
public class Blood : MonoBehaviour {

	public int LitersMin = 5;
	public int LitersMax = 15;
	public float TimerReset = 0.1f;
	public GameObject drop;

	int liters;
	float timer;

	void Start () {
		liters = Random.Range (LitersMin, LitersMax + 1);
	}

	void Update () {
		if (PlayerPrefs.GetString ("Blood") == "Hide") {
			return;
		}
		timer -= Time.deltaTime;
		if (liters > 0 && timer <= 0) {
			GameObject d = Instantiate (drop, transform.position, transform.rotation) as GameObject;
			d.SetActive (true);
			liters--;
			timer = TimerReset;
		}
	}
}
