/*
 * Handles player one's shot on a left click. A click to the right of the camera's x position aims
 * the shoulder at the click point. It fires only if the angle is in range, no misfire is flagged
 * and the reload countdown has run out. Firing spawns a bullet along the arm, ejects a shell and
 * plays the muzzle animation.
 */
using UnityEngine;

public class MP_P1 : MonoBehaviour {

	public GameObject p1_Shoulder;

	public GameObject p1_Bullet;
	public GameObject p1_Spawner;
	public GameObject p1_Shell;
	public GameObject p1_Chamber;
	public GameObject p1_Muzzle;

	public AudioSource shot;
	public AudioSource misfire;
	
	public float timer = 0f;

	public float p1_ReloadTimer = 0f;
	public float p1_ReloadTimerReset;
	public bool p1_Misfire = false;
	public bool p1_ShotMade = false;

	void Update () 
	{			
		p1_ReloadTimer -= Time.deltaTime;

		if(Input.GetMouseButtonDown(0))		
		{			
			// Clicks on or left of the camera's horizontal centre are ignored.
			if(Camera.main.ScreenToWorldPoint(Input.mousePosition).x > Camera.main.transform.position.x)			
			{				
				//Calculate shoulder angle				
				float shoulderAngle = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - p1_Shoulder.transform.position.x);							
				// The angle is in radians from the shoulder to the click. A click directly right
				// of the shoulder gives 0, so rotation 0°. The accepted range, about -97° to 27°,
				// rejects aims too high or behind.
				if(shoulderAngle >= -1.7f && shoulderAngle <= 0.48f)				
				{					
					//Assign shoulder rotation					
					p1_Shoulder.transform.eulerAngles = new Vector3(0, 0, shoulderAngle * Mathf.Rad2Deg);										
				
					// Once timer is above zero, p1_Misfire is set. That blocks firing and makes
					// clicks play the misfire sound instead.
					if(timer > 0f)
					{
						p1_Misfire = true;
					}
					
					// p1_ReloadTimer is counted down each frame, so the next shot fires once the reload time has passed.
					if(p1_Misfire == false && p1_ReloadTimer <= 0)
					{
						// Restarting the countdown here means that with a reset of 0.5, clicks in
						// the next 0.5 seconds do nothing.
						p1_ReloadTimer = p1_ReloadTimerReset;
						if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
						{
							shot.Play();
						}

						p1_ShotMade = true;

						GameObject bullet = Instantiate(p1_Bullet, p1_Spawner.transform.position, p1_Shoulder.transform.rotation) as GameObject;					
						bullet.GetComponent<Rigidbody2D>().isKinematic = false;					
						// The bullet moves at 100 units per second along the rotated arm's x-axis.
						bullet.GetComponent<Rigidbody2D>().velocity = bullet.transform.TransformDirection(Vector3.right * 100);	

						GameObject shell = Instantiate(p1_Shell, p1_Chamber.transform.position, p1_Chamber.transform.rotation) as GameObject;					
						shell.GetComponent<Rigidbody2D>().isKinematic = false;					
						// The upward impulse is always 1.5 to 3 and the sideways one is up to
						// ±0.8, so shells pop up and scatter. A random torque spins them.
						shell.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f, 0.8f),Random.Range(1.5f, 3f),0), ForceMode2D.Impulse);		
						shell.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f, 0.4f), ForceMode2D.Impulse);
						
						p1_Muzzle.GetComponent<Animator>().Play("Muzzle");					
					}
					if(p1_Misfire == true)
					{
						if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
						{
							misfire.Play();
						}
					}
				}
			}
		}
	}
}
