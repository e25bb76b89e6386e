/*
 * While Stop is in effect, each LateUpdate pins timeScale near zero; Continue ends that and
 * restores normal time unless rules reports Pause.
 */
using UnityEngine;

public class PauseContinue : MonoBehaviour 
{
	public Rules rules;
	bool pausing = false;
	void LateUpdate()
	{
		if(pausing)
		{
			Time.timeScale = 0.000000001f; //why 0.000000001 instead of 0? because 0.000000001 makes things "frozen."
		}
	}
	public void Stop()
	{
		pausing = true;
	}
	public void Continue()
	{
		pausing = false;
        if (rules != null)
        {
            if (!rules.Pause) {
                Time.timeScale = 1;
            }
        }
        else {
            Time.timeScale = 1;
        }
	}
}
