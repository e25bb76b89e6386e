/*
 * Drives a player bullet: at start it adds a saved speed bonus, launches along its local right
 * axis, reads the current ammo type and spends one round of that type. In the Game scene it picks
 * the trail look from saved flags after each update. On each physics step it applies ammo
 * behavior: absorbing ammo removes nearby enemy bullets, and instant ammo resolves a raycast hit
 * at once and then removes itself. Collisions record the first tag touched, set outcome flags on
 * the shared Rules object, ragdoll or disarm the Enemy, spawn blood or floor holes and award Fame.
 * When destroyed, it leaves its last position in Rules.
 */
using UnityEngine;

public class P_Bullet : MonoBehaviour 
{
    public Break breakscr;
	public Rules Rules;
	public Player Player;
	public Enemy Enemy;
	public float Speed;
	/// <summary>
	/// HitHappened and FirstHitTag latch on the first collision, and readyToRemove lets the bullet
	/// outlive exactly one further collision before it is destroyed.
	/// </summary>
	public bool 
    HitHappened, 
    FirstHitIsEnemy, 
    HitEnemyBullet, 
    Did, 
    hit_a_Bottle, 
    enemySky, 
    readyToRemove;
	/// <summary>
	/// WhatAmmoTypeAmI is copied from the saved CurrentAmmo string in Start and selects every ammo
	/// branch below. FirstHitTag keeps the tag of the first collider touched and is not overwritten
	/// after that.
	/// </summary>
	public string FirstHitTag, WhatAmmoTypeAmI;
	/// <summary>
	/// collision holds the object from the latest OnCollisionEnter2D. Blood is a prefab that must
	/// carry a Blood component, because every spawn enables that component.
	/// </summary>
	public GameObject Blood, Rainbow, Clone, collision, rainbowParticles, heartParticles, shadowParticles;
	/// <summary>
	/// Floor hole sprites are picked at random, so the array must be non-empty: Random.Range(0, 0)
	/// returns index 0, which an empty array cannot supply.
	/// </summary>
	public Sprite[] Holes;
    /// <summary>
    /// Holds the instant-ammo raycast result and is overwritten on each physics step.
    /// </summary>
    public RaycastHit2D Ray;
	void Start()
	{
		// Speed grows by twice the saved Speed setting, and a missing key reads as 0. For example,
		// an inspector Speed of 20 with a saved value of 3 gives 26.
		Speed += PlayerPrefs.GetInt("Speed") * 2;

		// Launch velocity uses the boosted Speed, which also sets the trail threshold checked in FixedUpdate.
		GetComponent<Rigidbody2D>().velocity = transform.TransformDirection(Vector3.right) * Speed;

		// A value matching none of the ammo names below gives a plain bullet with no special
		// branch.
		WhatAmmoTypeAmI = PlayerPrefs.GetString("CurrentAmmo");

		// A round is spent only while the saved count is above zero, so the count never goes
		// negative. The ammo type still applies to this bullet even when the count was already
		// zero.
		if(WhatAmmoTypeAmI == "ExplosiveAmmo" && PlayerPrefs.GetInt("ExplosiveAmmo") > 0){ // If it's Explosive Ammo!
			PlayerPrefs.SetInt("ExplosiveAmmo", PlayerPrefs.GetInt("ExplosiveAmmo") - 1);// Remove that ammo!
		}
		if(WhatAmmoTypeAmI == "AbsorbingAmmo" && PlayerPrefs.GetInt("AbsorbingAmmo") > 0){ // If it's Absorbing Ammo!
			PlayerPrefs.SetInt("AbsorbingAmmo", PlayerPrefs.GetInt("AbsorbingAmmo") - 1);// Remove that ammo!
		}
		if(WhatAmmoTypeAmI == "InstantAmmo" && PlayerPrefs.GetInt("InstantAmmo") > 0){ // If it's Instant Ammo!
			PlayerPrefs.SetInt("InstantAmmo", PlayerPrefs.GetInt("InstantAmmo") - 1);// Remove that ammo!
		}
		if(WhatAmmoTypeAmI == "AntigravAmmo" && PlayerPrefs.GetInt("AntigravAmmo") > 0){ // If it's Antigrav Ammo!
			PlayerPrefs.SetInt("AntigravAmmo", PlayerPrefs.GetInt("AntigravAmmo") - 1);// Remove that ammo!
		}
	}
	void LateUpdate()
	{
        if (Application.loadedLevelName == "Game")
        {
            // These three blocks run in order; the plain trail shows only while none of the three
            // particle trails is on.
            if (PlayerPrefs.GetString("RainbowBulletEnabled") == "Yes")
            {
                GetComponent<TrailRenderer>().enabled = false;
                rainbowParticles.SetActive(true);
            }
            else
            {
                GetComponent<TrailRenderer>().enabled = true;
                rainbowParticles.SetActive(false);
            }
            if (PlayerPrefs.GetString("HeartBulletEnabled") == "Yes")
            {
                GetComponent<TrailRenderer>().enabled = false;
                heartParticles.SetActive(true);
            }
            else
            {
                // If rainbow was switched on just above, heart being off must not turn the plain
                // trail back on, so the trail follows the rainbow object's own active flag.
                GetComponent<TrailRenderer>().enabled = !rainbowParticles.activeSelf;
                heartParticles.SetActive(false);
            }
            if (PlayerPrefs.GetString("ShadowBulletEnabled") == "Yes")
            {
                GetComponent<TrailRenderer>().enabled = false;
                shadowParticles.SetActive(true);
            }
            else
            {
                GetComponent<TrailRenderer>().enabled = !rainbowParticles.activeSelf && !heartParticles.activeSelf;
                shadowParticles.SetActive(false);
            }
        }
	}
    /// <summary>
    /// FixedUpdate runs before LateUpdate in a frame, so in the Game scene the LateUpdate trail
    /// settings override the speed-based trail set at the end here.
    /// </summary>
    void FixedUpdate()
    {
        if (WhatAmmoTypeAmI == "AbsorbingAmmo")
        {
            // Every enemy bullet in Rules.E_Bullets within 4 units is destroyed and Rules.absorbed
            // is raised. Destroy only marks the objects, and this loop does not change the list
            // itself.
            foreach (GameObject Bullet in Rules.E_Bullets)
            {
                if (Vector3.Distance(transform.position, Bullet.transform.position) < 4)
                {
                    Destroy(Bullet.transform.gameObject);
                    Rules.absorbed = true;
                }
            }
        }
        if (WhatAmmoTypeAmI == "InstantAmmo")
        {
            // The ray starts half the sprite width plus one unit right of the center on world x,
            // which keeps the bullet's own collider out of a rightward ray. It casts without limit
            // along local right, and only the first collider hit is used.
            Ray = Physics2D.Raycast(new Vector2(transform.position.x + GetComponent<SpriteRenderer>().bounds.size.x / 2 + 1, transform.position.y), transform.TransformDirection(Vector2.right), Mathf.Infinity);
            if (PlayerPrefs.GetString("DebugMode") == "Enabled")
            {
                Debug.DrawRay(new Vector2(transform.position.x, transform.position.y), transform.TransformDirection(Vector2.right), Color.black);
            }
            if (Application.loadedLevelName == "Bottles")
            {
                // In the Bottles scene the ray only sets hitbyray on the Break script, which
                // handles the rest.
                if (Ray.collider != null)
                {
                    if (Ray.collider.tag == "Bottle")
                    {
                        breakscr.hitbyray = true;
                    }
                }
            }
            else{
                if (Ray.collider != null)
                {
                    // This is a body hit when a non-innocent enemy's body is struck, when the arm
                    // is struck while showing none of Sprites 0, 6 or 12, or when any arm or body
                    // of an innocent enemy is struck. A non-innocent enemy whose arm shows
                    // Sprites[6] falls to the else branch and loses its gun instead.
                    if ((!Enemy.Innocent && Ray.collider.tag == "Enemy") || (Ray.collider.tag == "E_Arm" && Enemy.Arm.GetComponent<SpriteRenderer>() != null && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[0] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[6] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[12]) || (Enemy.Innocent && (Ray.collider.tag == "E_Arm" || Ray.collider.tag == "Enemy")))
                    {
                        // Sound plays unless Muted is Everything or Sounds, and the same check
                        // guards every clip in this class.
                        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                        {
                            Rules.Flesh.Play();
                        }
                        Enemy.GoRagdoll();
                        Rules.instantKill = true;
                        // Blood is not spawned on the glasses object. Elsewhere it is parented to
                        // the hit part so it moves with the ragdoll.
                        if (Ray.collider.transform.name != "E_Glasses")
                        {
                            GameObject NewObj = Instantiate(Blood, Ray.point, Quaternion.identity) as GameObject;
                            NewObj.transform.SetParent(Ray.collider.gameObject.transform);
                            NewObj.GetComponent<Blood>().enabled = true;
                        }
                    }
                    else
                    {
                        if ((!Enemy.Innocent && Ray.collider.tag == "E_Arm") && (Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[0] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[6] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[12]))
                        {
                            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            {
                                Rules.Pistol.Play();
                            }
                            Enemy.LoseGun();
                        }
                        else if (Ray.collider.tag == "E_Bullet")
                        {
                            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            {
                                Rules.Ricochet.Play();
                            }
                            Rules.BulletsCollideHappened = true;
                            Destroy(Ray.collider.transform.gameObject);
                        }
                        else if (Ray.collider.tag == "Floor")
                        {
                            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            {
                                Rules.FloorHit.Play();
                            }
                            // Builds a hole decal at the ray point on the Blood sorting layer, at
                            // order -1.
                            GameObject NewObj = new GameObject("Floor_Hole");
                            NewObj.transform.position = Ray.point;
                            NewObj.transform.rotation = Quaternion.identity;
                            NewObj.AddComponent<SpriteRenderer>();
                            NewObj.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";
                            NewObj.GetComponent<SpriteRenderer>().sortingOrder = -1;
                            NewObj.GetComponent<SpriteRenderer>().sprite = Holes[Random.Range(0, Holes.Length)];
                        }
                    }
                    // Any hit object with a Rigidbody2D gets a rightward impulse of 10 to 45 at
                    // the hit point. This includes an enemy bullet just marked for destruction,
                    // since Destroy takes effect at the end of the frame.
                    if (Ray.collider.gameObject.GetComponent<Rigidbody2D>() != null)
                    {
                        Ray.collider.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(10f, 45f), 0), Ray.point, ForceMode2D.Impulse);
                    }
                }
                // Fame is checked after the hit handling, so it depends on Enemy.Dead as it stands
                // by then. A hit on a dead non-innocent body or a non-gun arm adds 1 to 30 Fame,
                // because integer Random.Range excludes 31.
                if (Ray.collider != null && !Enemy.Innocent && Enemy.Dead)
                {
                    if (Ray.collider.transform.tag == "Enemy" || (Ray.collider.transform.tag == "E_Arm" && (Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[0] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[6] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[12])))
                    {
                        int Point = Random.Range(1, 31);
                        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + Point);
                        Rules.FameGainLoss(Ray.point, "+ " + Point, "w");
                    }
                }
            }
            // Instant ammo is removed after its first physics step whether or not the ray hit
            // anything.
            Destroy(transform.gameObject);
        }
        if (PlayerPrefs.GetString("DebugMode") == "Enabled")
        {
            Debug.DrawRay(new Vector3(transform.position.x + (GetComponent<Renderer>().bounds.size.x + 1), transform.position.y, 0), transform.TransformDirection(Vector3.right), Color.red);
        }
        // The trail shows only while x or y velocity is at least half of Speed and time runs at
        // scale 1. With Speed 26, either axis needs 13. A bullet moving left or down has negative
        // components and never passes this test, and PauseContinue's near-zero timeScale also
        // keeps the trail off.
        if (GetComponent<Rigidbody2D>().velocity.x >= Speed / 2 || GetComponent<Rigidbody2D>().velocity.y >= Speed / 2)
        {
            if (Time.timeScale == 1)
            {
                GetComponent<TrailRenderer>().enabled = true;
                
            }
            else
            {
                GetComponent<TrailRenderer>().enabled = false;
            }
        }else{
            GetComponent<TrailRenderer>().enabled = false;
        }
    }

	/// <summary>
	/// Handles each contact in order: the window exit, Fame for a dead target, antigrav and
	/// explosive effects, then first-hit classification. Destroy is deferred, so checks after a
	/// Destroy call in this method still run.
	/// </summary>
	void OnCollisionEnter2D(Collision2D Collision)
	{
        collision = Collision.transform.gameObject;
        // Hitting windowL or windowR marks the bullet for removal, but the rest of this call still
        // runs.
        if (collision.gameObject.name == "windowL" || collision.gameObject.name == "windowR")
        {
            Destroy(transform.gameObject);
        }
		// These nested ifs have no braces. Fame needs the Game scene, a dead non-innocent enemy,
		// and a body or non-gun arm contact, and it adds 1 to 30 at the bullet's position.
		if(Application.loadedLevelName == "Game" && !Enemy.Innocent && Enemy.Dead)
		if(Collision.transform.tag == "Enemy" || (Collision.transform.tag == "E_Arm" && (Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[0] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[6] && Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[12])))
		{
			int Point = Random.Range(1, 31);
			PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + Point);
			Rules.FameGainLoss(transform.position, "+ " + Point, "w");
		}
		// Antigrav ammo on a body part ragdolls the enemy and gives every ragdoll body an upward
		// impulse of 8.
		if( WhatAmmoTypeAmI == "AntigravAmmo" && Collision.transform.tag == "Enemy" )
		{
			Rules.antigravKill = true;
			Enemy.GoRagdoll();
			foreach(Rigidbody2D r in Enemy.Ragdoll)
			{
				r.AddForce( new Vector2(0,8), ForceMode2D.Impulse );
			}
		}
		// Explosive hits on layers 21, 19 and 11 raise blewHead, blewLeg and blewHand in Rules, in
		// that order.
		if(WhatAmmoTypeAmI == "ExplosiveAmmo" && Collision.transform.gameObject.layer == 21)
		{
			Rules.blewHead = true;
		}
		if(WhatAmmoTypeAmI == "ExplosiveAmmo" && Collision.transform.gameObject.layer == 19)
		{
			Rules.blewLeg = true;
		}
		if(WhatAmmoTypeAmI == "ExplosiveAmmo" && Collision.transform.gameObject.layer == 11)
		{
			Rules.blewHand = true;
		}
		// Explosive ammo on anything but an enemy bullet or the pistol disables the struck hinge.
		// For E_Pelvis, the hinge on the connected body is disabled too. The connected body then
		// gets an impulse with x in -10 to 20 and y in 5 to 15.
		if(WhatAmmoTypeAmI == "ExplosiveAmmo" && Collision.transform.gameObject.tag != "E_Bullet" && Collision.transform.gameObject.tag != "E_Pistol")
		{
			if(Collision.transform.GetComponent<HingeJoint2D>() != null && Collision.transform.name == "E_Pelvis")
			{
				Enemy.GoRagdoll();
                Collision.transform.GetComponent<HingeJoint2D>().connectedBody.GetComponent<HingeJoint2D>().enabled = false;
				Collision.transform.GetComponent<HingeJoint2D>().enabled = false;
				Collision.transform.GetComponent<HingeJoint2D>().connectedBody.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(Random.Range(-10f, 20f), Random.Range(5f, 15f)), ForceMode2D.Impulse );
			}
			else
			if(Collision.transform.GetComponent<HingeJoint2D>() != null)
			{
				Enemy.GoRagdoll();
				Collision.transform.GetComponent<HingeJoint2D>().enabled = false;
				Collision.transform.GetComponent<HingeJoint2D>().connectedBody.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(Random.Range(-10f, 20f), Random.Range(5f, 15f)), ForceMode2D.Impulse );
			}
            // Explosive blood is skipped for glasses, bullets, the pistol, one arm clone, the
            // floor, bottles and shards. Its z is reset to 0 so it sits on the 2D plane whatever
            // the struck part's depth.
            if (Collision.transform.gameObject.name != "E_Glasses" && Collision.transform.gameObject.tag != "E_Bullet" && Collision.transform.gameObject.tag != "E_Pistol" && Collision.transform.gameObject.name != "E_Arm3(Clone)" && Collision.transform.gameObject.name != "E_Bullet(Clone)" && Collision.transform.tag != "Floor" && Collision.transform.tag != "Bottle" && Collision.transform.tag != "Shard")
            {
                GameObject NewObj = Instantiate(Blood, Collision.transform.position, Collision.transform.rotation) as GameObject;
				if(Collision.transform.GetComponent<HingeJoint2D>() != null)
				{
					NewObj.transform.SetParent(Collision.transform.GetComponent<HingeJoint2D>().gameObject.transform);
				}
				NewObj.transform.position = new Vector3(NewObj.transform.position.x, NewObj.transform.position.y, 0);
				NewObj.GetComponent<Blood>().LitersMin = 21;
 				NewObj.GetComponent<Blood>().LitersMax = 56;
				NewObj.GetComponent<Blood>().TimerReset = 0.08f;
				NewObj.GetComponent<Blood>().enabled = true;
			}
		}
        // Only the first collision sets FirstHitTag, so every later collision is classified by
        // that first tag rather than by what it touches now.
        if (!HitHappened)
        {
            FirstHitTag = Collision.collider.tag;
			HitHappened = true;
		}
		if(FirstHitTag == "E_Bullet")
		{
			HitEnemyBullet = true;
			
		}
		if(FirstHitTag == "E_Bullet")
		{
			Rules.bullet = true;
		}
		if(FirstHitTag == "E_Arm")
		if(Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[0] || (FirstHitTag == "E_Arm" && Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[6]) || (FirstHitTag == "E_Arm" && Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[12]))
		{
            Rules.enemyPistol = true;
            
		}
		if(FirstHitTag == "Floor")
		{
            Rules.floor = true;
		}
		// An arm first hit while showing Sprites 0, 6 or 12 knocks the gun away and removes the
		// bullet. If the enemy was already dead, Rules.enemyLostGunAfterDeath is also set.
		if(FirstHitTag == "E_Arm" && (Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[0] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[6] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite == Enemy.Sprites[12]) )
		{
			if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
			{
				Rules.Pistol.Play();
			}
			if(Enemy.Dead)
			{
				Rules.enemyLostGunAfterDeath = true;
			}
			Enemy.LoseGun();
			Destroy(transform.gameObject);
		}
		else
		if(FirstHitTag == "Enemy" || (FirstHitTag == "E_Arm" && (Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[0] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[6] || Enemy.Arm.GetComponent<SpriteRenderer>().sprite != Enemy.Sprites[12]) ))
		{
			if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
			{
				Rules.Flesh.Play();
			}
			Enemy.GoRagdoll();
			if(WhatAmmoTypeAmI != "ExplosiveAmmo")
			{
				// The contacted object must carry a Rigidbody2D, because the force is applied
				// without a null check.
				Collision.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition( new Vector2(Random.Range(5f, 50f),0), transform.position, ForceMode2D.Impulse );
			}
			else
			if(Collision.gameObject.name != "E_Head")
			{
				Collision.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition( new Vector2(Random.Range(0.5f, 4),0), transform.position, ForceMode2D.Impulse );
			}
			else
			{
				Collision.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition( new Vector2(Random.Range(0.5f, 2),0), transform.position, ForceMode2D.Impulse );
			}
			if(Collision.transform.gameObject.name != "E_Glasses" && Collision.transform.gameObject.tag != "E_Bullet" && Collision.transform.gameObject.tag != "E_Pistol" && Collision.transform.gameObject.name != "E_Arm3(Clone)" && Collision.transform.gameObject.name != "E_Bullet(Clone)")
			{
				GameObject NewObj = Instantiate(Blood, transform.position, Collision.gameObject.transform.rotation) as GameObject;
				NewObj.transform.SetParent(Collision.gameObject.transform);
				NewObj.GetComponent<Blood>().enabled = true;
			}
			Destroy(transform.gameObject);
		}
        // While the first tag stays Floor, each collision lays a hole at the bullet's current
        // position and marks the bullet for removal.
        if (HitHappened && FirstHitTag == "Floor")
        {
			if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
			{
				Rules.FloorHit.Play();
			}
			GameObject NewObj = new GameObject("Floor_Hole");
			NewObj.transform.position = transform.position;
			NewObj.transform.rotation = Quaternion.identity;
			NewObj.AddComponent<SpriteRenderer>();
			NewObj.GetComponent<SpriteRenderer>().sortingLayerName = "Blood";
			NewObj.GetComponent<SpriteRenderer>().sortingOrder = -1;
			NewObj.GetComponent<SpriteRenderer>().sprite = Holes[Random.Range(0, Holes.Length)];
            Destroy(transform.gameObject);
        }
		// A bullet still alive after the checks above gets one more collision: the first sets
		// readyToRemove and the second destroys the object.
		if(HitHappened)
		{
            if (readyToRemove) {
                Destroy(gameObject);
            }
			readyToRemove = true;
		}
    }
	/// <summary>
	/// Stores the last position only while both the Rules reference and a main camera still exist,
	/// since these checks guard the write during teardown.
	/// </summary>
	void OnDestroy()
	{
		if(Rules != null && Camera.main != null && transform.gameObject != null )
		{
			Rules.bulletLastPosition = transform.position;
		}
	}
}
