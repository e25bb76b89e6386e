/*
 * Drifts this text toward the fame display each frame and fades it; alpha starts at 1.3, so
 * visible fading begins after about 0.3 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoToFamePoints : MonoBehaviour {

	public Rules rules;

	private float alpha;

	void Start () {

		alpha = 1.3f;
	
	}

	void Update () {

		transform.position = Vector2.Lerp(transform.position, rules.Fame.transform.position, Time.deltaTime * 2f);

		alpha -= Time.deltaTime;

		GetComponent<Text>().color = new Color(GetComponent<Text>().color.r, GetComponent<Text>().color.g, GetComponent<Text>().color.b, alpha);
	
	}
}
