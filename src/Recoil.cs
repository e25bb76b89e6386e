/*
 * Component holding a Player reference, with empty Start and Update callbacks.
 */
using UnityEngine;

public class Recoil : MonoBehaviour {

	Player player;

	void Start() {
	}

	void Update () {
	}
}
