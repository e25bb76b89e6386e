/*
 * Unlocks achievement 40 through hl when a P_Bullet hits a living enemy in the Game scene during
 * online play, while hl.ach40 is false.
 */
using UnityEngine;

public class NuttcrackAchiev : MonoBehaviour {

	public HeroicLabs hl;
	public Enemy enemy;

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.transform.tag == "P_Bullet")
		{
			if(!enemy.Dead)
			{
				if(Application.loadedLevelName == "Game")
				{
					if(!hl.ach40)
					{
						if(PlayerPrefs.GetString("PlayingOnline") == "True")
						{
							//unlock Nuttcracker	

							hl.UnlockAchievement(40);
						}
					}	
				}	
			}
		}
	}
}
