/*
 * When the scene with build index 2 finishes loading, Unity calls this and it switches on the
 * Animator.
 */
using UnityEngine;

public class EnableAnimatorOnLVLLoad : MonoBehaviour
{
	void OnLevelWasLoaded (int level)
	{
		if (level == 2) {
			GetComponent<Animator> ().enabled = true;
		}
	}
}
