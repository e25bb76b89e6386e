/*
 * Hides its own object and then asks Setup to choose the next background to animate.
 */
using UnityEngine;

public class CallForChange : MonoBehaviour
{
	public Setup Setup;

	public void ChangeBackground()
	{
		transform.gameObject.SetActive (false);
		Setup.ChooseNextBackgroundToAnimate ();
	}
}
