using UnityEngine;

public class ChooseNextBackground : MonoBehaviour
{
	public Setup setup;

	public void ChooseNextBackgroundToAnimate()
	{
		// Every background is turned off first so exactly one stays active, possibly the same one
		// again.
		foreach (GameObject isActive in setup.Backs) {
			isActive.transform.gameObject.SetActive (false);
		}
		setup.Backs [Random.Range (0, setup.Backs.Length)].SetActive (true);
	}
}
