/*
 * Randomly tints `ColorIt`, keeping its alpha: dark (channels 0–0.1) in the "Menu" scene and light
 * (0.5–1) elsewhere. It then tiles copies of `WhatToClone` horizontally at its height, each step
 * being the sprite width minus 0.05 so neighbours overlap slightly, optionally parenting them.
 */
using UnityEngine;

public class CloneSpriteToSides : MonoBehaviour
{
	public GameObject WhatToClone;
	public GameObject ColorIt;
	public GameObject MyParent;
	public int HowManyR;
	public int HowManyL;

	void Start ()
	{
		if (Application.loadedLevelName == "Menu" && ColorIt != null) {
			ColorIt.GetComponent<SpriteRenderer> ().color = new Color (Random.Range (0f, 0.1f), Random.Range (0f, 0.1f), Random.Range (0f, 0.1f), ColorIt.GetComponent<SpriteRenderer> ().color.a);
		} else if (ColorIt != null) {
			ColorIt.GetComponent<SpriteRenderer> ().color = new Color (Random.Range (0.5f, 1f), Random.Range (0.5f, 1f), Random.Range (0.5f, 1f), ColorIt.GetComponent<SpriteRenderer> ().color.a);
		}

		// The counter starts at 0, so the first copy sits exactly on the original; with width 2
		// and HowManyR 3, copies land at offsets 0, 1.95 and 3.9.
		for (int counter = 0; counter < HowManyR; counter++) {
			GameObject wtc = Instantiate (WhatToClone, new Vector2 (WhatToClone.transform.position.x + (WhatToClone.GetComponent<SpriteRenderer> ().bounds.size.x - 0.05f) * counter, WhatToClone.transform.position.y), WhatToClone.transform.rotation) as GameObject;
			// Copies get the original's world scale; SetParent keeps the world transform by
			// default, so parenting does not change their size.
			wtc.transform.localScale = WhatToClone.transform.lossyScale;
			if (MyParent != null) {
				wtc.transform.SetParent (MyParent.transform);
			}
		}

		// The left loop counts down and needs HowManyL at or below zero: -2 gives offsets 0 and -1
		// step, and a positive value makes no copies.
		for (int counter2 = 0; counter2 > HowManyL; counter2--) {
			GameObject wtc = Instantiate (WhatToClone, new Vector2 (WhatToClone.transform.position.x + (WhatToClone.GetComponent<SpriteRenderer> ().bounds.size.x - 0.05f) * counter2, WhatToClone.transform.position.y), WhatToClone.transform.rotation) as GameObject;
			wtc.transform.localScale = WhatToClone.transform.lossyScale;
			if (MyParent != null) {
				wtc.transform.SetParent (MyParent.transform);
			}
		}
	}
}
