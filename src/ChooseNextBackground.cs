/*
 * Deactivates every object in `setup.Backs`, then activates one picked uniformly at random, which
 * may be the same one as before; the integer Random.Range excludes its upper bound, so the index
 * stays in range.
 */
using UnityEngine;

public class ChooseNextBackground : MonoBehaviour
{
	public Setup setup;

	public void ChooseNextBackgroundToAnimate()
	{
		foreach (GameObject back in setup.Backs) {
			back.transform.gameObject.SetActive (false);
		}
		setup.Backs [Random.Range (0, setup.Backs.Length)].SetActive (true);
	}
}
