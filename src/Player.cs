/*
 * Drives the player's gunslinger: it reads a click or touch to aim the shoulder, fires an opening
 * shot, allows timed follow-up shots, and handles losing the gun and dying. Update turns input
 * into PointToRotateTo and sets DecisionMade. LateUpdate then waits for the "Player" animator
 * state to end, swaps the animation for the aimable shoulder rig and makes one shot attempt,
 * marking ShotMade. After that, the follow-up branch of Update paces further shots with
 * ContinueShootingTimer and FireRate. LoseGun and GoRagdoll are public and not called within this
 * class; both can throw the gun loose as a physics clone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Player : MonoBehaviour {

	/// <summary>
	/// Online session and leaderboard access; its session may be null, and each session use here
	/// checks that first.
	/// </summary>
	public HeroicLabs heroicLabs;

	public Rules Rules;
	public Enemy Enemy;

	public GameObject Body;
	public GameObject Shoulder;
	public GameObject Arm;
	public GameObject Arm3;
	public GameObject Arm2;
	public GameObject Arm1;
	public GameObject BulletSpawner;
	public GameObject Chamber;
	public GameObject Muzzle;
	public GameObject Bullet;
	public GameObject Shell;
	public GameObject PlayerAnimation;
	public GameObject HorseHead;
	public GameObject HorseHead2;

	/// <summary>
	/// Indexed 0, 1 and 2 by the gun-drop code: the arm counts as armed while its sprite is
	/// Sprites[0], switches to Sprites[1] once the gun leaves, and the loose clone shows
	/// Sprites[2].
	/// </summary>
	public Sprite[] Sprites;

	/// <summary>
	/// Rigidbodies found under Body, collected on the first GoRagdoll call (see GotRagdollParts)
	/// and reused on later calls.
	/// </summary>
	private Rigidbody2D[] Ragdoll;

	/// <summary>
	/// Set by Update when the player aims with a click or touch; LateUpdate acts on it to make the
	/// opening shot.
	/// </summary>
	public bool DecisionMade;
	/// <summary>
	/// Set after the opening shot attempt, whether it fired or misfired; it stops aim input in
	/// Update, keeps LateUpdate from firing twice, and opens the follow-up branch.
	/// </summary>
	public bool ShotMade;
	/// <summary>
	/// True when the opening shot in Game came before Enemy.DecisionMade; it bars all follow-up
	/// fire.
	/// </summary>
	public bool Misfired;
	public bool GunLost;
	public bool Dead;
	public bool JustDied;
	public bool GotRagdollParts;
	/// <summary>
	/// Guards the one-time fame penalty in LoseGun.
	/// </summary>
	public bool Calculated;
	/// <summary>
	/// Set by a follow-up click or touch and cleared in the same frame once the bullet spawns.
	/// </summary>
	public bool ReadyForNewShot;
	public bool KeepShooting;

	/// <summary>
	/// Cleared once achievement 39 has been checked in LateUpdate; nothing in this class sets it.
	/// </summary>
	public bool windowShot;

	/// <summary>
	/// Aim angle in radians from Mathf.Atan2, so between -π and π. In Game and Versus the opening
	/// shot needs it within -1.7 to 0.48 (about -97° to 27.5°), and follow-ups only turn the
	/// shoulder inside that range.
	/// </summary>
	public float PointToRotateTo;
	/// <summary>
	/// Delay counted down before follow-up fire begins; nothing in this class refills it, so once
	/// it is used up it no longer delays.
	/// </summary>
	public float ContinueShootingTimer;

	/// <summary>
	/// Counts down between follow-up shots and is refilled from FireRateReset after each one; e.g.
	/// a FireRateReset of 0.3 gives at least 0.3 s between shots.
	/// </summary>
	public float FireRate;
	public float FireRateReset;

	/// <summary>
	/// World point under the pointer, used only for the debug line.
	/// </summary>
	public Vector3 WhereToShoot;

	/// <summary>
	/// Raises MaxWave to the stored Wave when Wave is higher (both read as 0 when unset), then
	/// posts MaxWave to the leaderboard if a session exists; the success callback does nothing and
	/// failures go to heroicLabs.error.
	/// </summary>
	void Start() {
		if(PlayerPrefs.GetInt("Wave") > PlayerPrefs.GetInt("MaxWave")) {
			PlayerPrefs.SetInt("MaxWave", PlayerPrefs.GetInt("Wave"));
		}

		if(heroicLabs.session != null) {
			heroicLabs.session.UpdateLeaderboard(heroicLabs.waves,PlayerPrefs.GetInt("MaxWave"),success => {
				// onSucces
			}, heroicLabs.error);
		}
	}

	void recoilEnd() {
	}

	/// <summary>
	/// Makes the opening shot once, only after the aiming animation has left its "Player" state, so
	/// the bullet spawns from the shoulder rig that has just replaced the animation.
	/// </summary>
	void LateUpdate() {
		if(Application.loadedLevelName == "Game") {
			// Achievement 39 needs the player alive, the restart notice shown and the Enemy not
			// Innocent; clearing windowShot makes the check run once per set.
			if(windowShot && !Dead && Rules.restartNotification.activeSelf && !Enemy.Innocent) {
				if(!heroicLabs.ach39) {
					heroicLabs.UnlockAchievement(39);
				}
				windowShot = false;
			}
		}

		if(Application.loadedLevelName == "Game" || Application.loadedLevelName == "Versus") {
			if(DecisionMade) {
				// Because of the angle test, an aim outside -1.7 to 0.48 rad leaves DecisionMade
				// set but never shows the rig or fires; e.g. aiming straight up gives about 1.57
				// and is ignored.
				if(!PlayerAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player") && (PointToRotateTo >= -1.7f && PointToRotateTo <= 0.48f)) {
					PlayerAnimation.SetActive(false);
					Shoulder.SetActive(true);
					ShowPlayer();

					if(DecisionMade && !Dead && (PointToRotateTo >= -1.7f && PointToRotateTo <= 0.48f)) {
						if(PlayerPrefs.GetString("DebugMode") == "Enabled") {
							Debug.DrawLine(Shoulder.transform.position,WhereToShoot,Color.grey);
						}

						if(!GunLost && !ShotMade) {
							// In Game the player really fires only when the enemy has already
							// decided; shooting first is a misfire. In Versus the shot always
							// fires.
							if(Application.loadedLevelName == "Bottles" || Application.loadedLevelName == "Versus" || Enemy.DecisionMade) {
								PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots") + 1);
								// Ejects a shell from the chamber with a random upward kick (x
								// from -0.8 to 0.8, y from 1.5 to 3) and a small spin.
								GameObject spawnShell = Instantiate(Shell,Chamber.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnShell.GetComponent<Rigidbody2D>().isKinematic = false;
								spawnShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f,0.8f),Random.Range(1.5f,3.0f),0),ForceMode2D.Impulse);
								spawnShell.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f,0.4f),ForceMode2D.Impulse);
								
								// The bullet takes the shoulder's rotation, which Update set from
								// PointToRotateTo.
								GameObject spawnBullet = Instantiate(Bullet,BulletSpawner.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnBullet.GetComponent<Rigidbody2D>().isKinematic = false;

								spawnBullet.GetComponent<P_Bullet>().enabled = true;
								
								Muzzle.GetComponent<Animator>().Play("Muzzle");

								if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
									Rules.Shot.Play();
								}
							}
							else {
								Misfired = true;

								if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
									Rules.Misfire.Play();
								}
							}

							// Set on both outcomes so this block runs only once; Misfired then
							// shuts out the follow-up branch.
							ShotMade = true;
						}
					}
				}
			}
		}
		else if(Application.loadedLevelName == "Bottles") {
			// Same opening shot for Bottles, but with no angle limit; since the level here is
			// Bottles, the enemy check below always passes and no misfire happens.
			if(DecisionMade) {
				if(!PlayerAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player")) {
					PlayerAnimation.SetActive(false);
					Shoulder.SetActive(true);
					ShowPlayer();

					if(DecisionMade && !Dead) {
						if(PlayerPrefs.GetString("DebugMode") == "Enabled") {
							Debug.DrawLine(Shoulder.transform.position,WhereToShoot,Color.grey);
						}

						if(!GunLost && !ShotMade) {
							if(Application.loadedLevelName == "Bottles" || Enemy.DecisionMade) {
								PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots") + 1);
								GameObject spawnShell = Instantiate(Shell,Chamber.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnShell.GetComponent<Rigidbody2D>().isKinematic = false;
								spawnShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f,0.8f),Random.Range(1.5f,3.0f),0),ForceMode2D.Impulse);
								spawnShell.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f,0.4f),ForceMode2D.Impulse);
								
								GameObject spawnBullet = Instantiate(Bullet,BulletSpawner.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnBullet.GetComponent<Rigidbody2D>().isKinematic = false;
								spawnBullet.GetComponent<P_Bullet>().enabled = true;
								
								Muzzle.GetComponent<Animator>().Play("Muzzle");

								if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
									Rules.Shot.Play();
								}
							}
							else {
								Misfired = true;
								
								if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
									Rules.Misfire.Play();
								}
							}

							ShotMade = true;
						}
					}
				}
			}	
		}
	}

	void Update () {
		// Aim input is taken only until the opening shot; after ShotMade the follow-up code
		// further down takes over.
		if(!Dead && !ShotMade && !GunLost) {
			WhereToShoot = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The opening aim reads the mouse only in the editor, and touches only on iOS, Android
			// and Windows Phone players; on other platforms this block sets no DecisionMade.
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
				// Clicks over UI elements are ignored.
				if(Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject()) {
					PlayerAnimation.GetComponent<Animator>().Play("Player");

					// Angle from shoulder to pointer; e.g. a pointer 2 units right and 0.5 up
					// gives atan2(0.5, 2) ≈ 0.245 rad, applied as about 14° around the Z axis.
					PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
					Shoulder.transform.eulerAngles = Vector3.forward * (PointToRotateTo * Mathf.Rad2Deg);
					
					DecisionMade = true;
				}
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) {
				if(Input.touchCount > 0) {
					if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
						if(Input.GetTouch(0).phase == TouchPhase.Began) {
							PlayerAnimation.GetComponent<Animator>().Play("Player");

							// Same angle calculation, using the first touch.
							PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
							Shoulder.transform.eulerAngles = Vector3.forward * (PointToRotateTo * Mathf.Rad2Deg);
							
							DecisionMade = true;
						}
					}
				}
			}
		}

		if(Application.loadedLevelName == "Game" || Application.loadedLevelName == "Versus") {
			// Follow-up fire needs a shot made, no misfire, the gun in hand and the player alive;
			// then a dead or disarmed enemy, or a bullet collision inside the aim range, allows it.
			if(ShotMade && !Misfired && !GunLost && !Dead && ((Application.loadedLevelName == "Versus" || Application.loadedLevelName == "Bottles" || Enemy.Dead || Enemy.GunLost) || (Rules.BulletsCollideHappened && (PointToRotateTo >= -1.7f && PointToRotateTo <= 0.48f)))) {
				// Follow-up fire waits out ContinueShootingTimer, then FireRate, both counted down
				// by frame time; FireRate keeps falling below zero until a shot refills it.
				ContinueShootingTimer -= Time.deltaTime;

				if(ContinueShootingTimer <= 0) {
					// Follow-up fire pauses while the restart notification is shown.
					if(!Rules.restartNotification.activeSelf) {
						FireRate -= Time.deltaTime;
						
						if(FireRate <= 0) {
							WhereToShoot = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							
							// Follow-up input is picked by the Device preference, not by the
							// runtime platform; any other value reads no input.
							if(PlayerPrefs.GetString("Device") == "PC") {
								if(!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonDown(0)) {
									// A new angle is taken only when no shot is already pending.
									if(!ReadyForNewShot) {
										PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
									}
									
									ReadyForNewShot = true;
									KeepShooting = true;
								}
							}
							else if(PlayerPrefs.GetString("Device") == "Android") {
								if(Input.touchCount > 0) {
									if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
										if(Input.GetTouch(0).phase == TouchPhase.Began) {
											if(!ReadyForNewShot) {
												PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
											}
											
											ReadyForNewShot = true;
											KeepShooting = true;
										}
									}
								}
							}
							
							// An out-of-range aim leaves the shoulder where it was, yet the shot
							// below still fires along that earlier rotation.
							if(PointToRotateTo >= -1.7f && PointToRotateTo <= 0.48f) {
								Shoulder.transform.eulerAngles = Vector3.forward * (PointToRotateTo * Mathf.Rad2Deg);
							}

							if(PlayerPrefs.GetString("DebugMode") == "Enabled") {
								Debug.DrawLine(Shoulder.transform.position,WhereToShoot,Color.grey);
							}
							
							// Each follow-up bullet adds one to the stored Shots count and refills
							// FireRate, so ReadyForNewShot is used up in the same frame it was
							// set.
							if(ReadyForNewShot) {
								PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots") + 1);
								GameObject spawnShell = Instantiate(Shell,Chamber.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnShell.GetComponent<Rigidbody2D>().isKinematic = false;
								spawnShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f,0.8f),Random.Range(1.5f,3.0f),0),ForceMode2D.Impulse);
								spawnShell.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f,0.4f),ForceMode2D.Impulse);
								
								GameObject spawnBullet = Instantiate(Bullet,BulletSpawner.transform.position,Shoulder.transform.rotation) as GameObject;
								spawnBullet.GetComponent<Rigidbody2D>().isKinematic = false;
								spawnBullet.GetComponent<P_Bullet>().enabled = true;
								
								Muzzle.GetComponent<Animator>().Play("Muzzle");

								if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
									Rules.Shot.Play();
								}

								FireRate = FireRateReset;
								ReadyForNewShot = false;
							}
						}
					}
				}
			}
	    }
		else if(Application.loadedLevelName == "Bottles") { // Bottle shoot start.
			// As in the Game branch, a bullet collision is enough to let follow-up fire happen for
			// a player who can still shoot. Here there is no angle limit.
			if(ShotMade && !Misfired && !GunLost && !Dead && ((Application.loadedLevelName == "Bottles" || Enemy.Dead || Enemy.GunLost) || Rules.BulletsCollideHappened)) {
				ContinueShootingTimer -= Time.deltaTime;
				
				if(ContinueShootingTimer <= 0) {
					FireRate -= Time.deltaTime;
					
					if(FireRate <= 0) {
						WhereToShoot = Camera.main.ScreenToWorldPoint(Input.mousePosition);

						// With the Solo camera, once the camera is right of x 0 the Blocker is
						// hidden and input is read without the UI-pointer check; left of 0, or
						// with any other camera setting, touches and clicks over UI are ignored.
						if(PlayerPrefs.GetString("Camera") == "Solo") {
							if(Camera.main.transform.position.x > 0) {
								Rules.Blocker.SetActive(false);

								if(PlayerPrefs.GetString("Device") == "PC") {
									if(Input.GetMouseButtonDown(0)) {
										if(!ReadyForNewShot) {
											PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
										}
										
										ReadyForNewShot = true;
										KeepShooting = true;
									}
								}
								else if(PlayerPrefs.GetString("Device") == "Android") {
									if(Input.touchCount > 0) {
										if(Input.GetTouch(0).phase == TouchPhase.Began) {
											if(!ReadyForNewShot) {
												PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
											}
											
											ReadyForNewShot = true;
											KeepShooting = true;
										}
									}
								}
							}
							else {
								if(PlayerPrefs.GetString("Device") == "PC") {
									if(!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonDown(0)) {
										if(!ReadyForNewShot) {
											PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
										}
										
										ReadyForNewShot = true;
										KeepShooting = true;
									}
								}
								else if(PlayerPrefs.GetString("Device") == "Android") {
									if(Input.touchCount > 0) {
										if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
											if(Input.GetTouch(0).phase == TouchPhase.Began) {
												if(!ReadyForNewShot) {
													PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
												}
												
												ReadyForNewShot = true;
												KeepShooting = true;
											}
										}
									}
								}
							}
						}
						else {
							if(PlayerPrefs.GetString("Device") == "PC") {
								if(!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonDown(0)) {
									if(!ReadyForNewShot) {
										PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
									}
									
									ReadyForNewShot = true;
									KeepShooting = true;
								}
							}
							else if(PlayerPrefs.GetString("Device") == "Android") {
								if(Input.touchCount > 0) {
									if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)) {
										if(Input.GetTouch(0).phase == TouchPhase.Began) {
											if(!ReadyForNewShot) {
												PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
											}
											
											ReadyForNewShot = true;
											KeepShooting = true;
										}
									}
								}
							}
						}
						
						// Unlike in Game, the shoulder turns to any angle here.
						Shoulder.transform.eulerAngles = Vector3.forward * (PointToRotateTo * Mathf.Rad2Deg);
						
						if(PlayerPrefs.GetString("DebugMode") == "Enabled") {
							Debug.DrawLine(Shoulder.transform.position,WhereToShoot,Color.grey);
						}
						
						if(ReadyForNewShot) {
							PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots") + 1);
							GameObject spawnShell = Instantiate(Shell,Chamber.transform.position,Shoulder.transform.rotation) as GameObject;
							spawnShell.GetComponent<Rigidbody2D>().isKinematic = false;
							spawnShell.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f,0.8f),Random.Range(1.5f,3.0f),0),ForceMode2D.Impulse);
							spawnShell.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f,0.4f),ForceMode2D.Impulse);
							
							GameObject spawnBullet = Instantiate(Bullet,BulletSpawner.transform.position,Shoulder.transform.rotation) as GameObject;
							spawnBullet.GetComponent<Rigidbody2D>().isKinematic = false;
							spawnBullet.GetComponent<P_Bullet>().enabled = true;
							
							Muzzle.GetComponent<Animator>().Play("Muzzle");

							if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds") {
								Rules.Shot.Play();
							}
							
							FireRate = FireRateReset;
							ReadyForNewShot = false;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Disarms the player. If the arm still shows Sprites[0], it switches to Sprites[1] and a copy
	/// of the arm is thrown loose with a random impulse and spin; after the switch, repeat calls
	/// spawn no second gun. Fame drops by 50 once, guarded by Calculated.
	/// </summary>
	public void LoseGun() {
		ShowPlayer();
		
		GunLost = true;

		if(Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0]) {
			Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];
			// The clone copies the whole arm, so its hinge is disabled and its muzzle child hidden
			// before physics throws it.
			GameObject Gun = Instantiate(Arm,Arm.transform.position,Arm.transform.rotation) as GameObject;
			Gun.transform.tag = "P_Pistol";
			Gun.GetComponent<SpriteRenderer>().sprite = Sprites[2];
			Gun.GetComponent<HingeJoint2D>().enabled = false;
			Gun.GetComponent<Rigidbody2D>().isKinematic = false;

			foreach(Transform child in Gun.GetComponentsInChildren<Transform>()) {
				if(child != null) {
					if(child.name == "Muzzle") {
						child.gameObject.SetActive(false);
					}
				}
			}
			
			// The arm segments turn dynamic so the empty arm moves under physics.
			Arm3.GetComponent<Rigidbody2D>().isKinematic = false;
			Arm2.GetComponent<Rigidbody2D>().isKinematic = false;
			Arm1.GetComponent<Rigidbody2D>().isKinematic = false;
			
			Gun.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f,4f),Random.Range(0f,6f)),ForceMode2D.Impulse);
			Gun.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f,5f),ForceMode2D.Impulse);
		}
		
		if(!Calculated) {
			// Always true here, since GunLost was set above.
			if(GunLost) {
				PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 50);
				Rules.FameGainLoss(Body.transform.position, "- 50", "l");
				Rules.Fame.GetComponent<Animator>().Play("LostFame");
				Calculated = true;
			}
		}
	}

	/// <summary>
	/// Kills the player: updates MaxWave and the leaderboard, may drop the gun, then makes every
	/// collected rigidbody under Body dynamic. The analytics event and the swap to the rig happen
	/// only on the first call, guarded by Dead; repeat calls still redo the gun roll and ragdoll
	/// steps.
	/// </summary>
	public void GoRagdoll() {
		PlayerAnimation.SetActive(false);

		if(PlayerPrefs.GetInt("Wave") > PlayerPrefs.GetInt("MaxWave")) {
			PlayerPrefs.SetInt("MaxWave", PlayerPrefs.GetInt("Wave"));

			if(heroicLabs.session != null) {
				heroicLabs.session.UpdateLeaderboard(heroicLabs.waves,PlayerPrefs.GetInt("MaxWave"),success => {
					// onSucces
				}, heroicLabs.error);
			}
		}

		if(!Dead) {
			if(heroicLabs.session != null) {
				if(PlayerPrefs.GetString("PlayingOnline") == "True") {
					// The nickname comes from the server callback, so the event is sent only when
					// that request succeeds.
					heroicLabs.session.Gamer(success => {
						Analytics.CustomEvent("Game Over", new Dictionary<string, object> { {"Player " +success.Nickname+ " died.","Score: "+PlayerPrefs.GetInt("Score")+" Wave: "+PlayerPrefs.GetInt("Wave")} });
					},heroicLabs.error);
				}
			}

			PlayerAnimation.SetActive(false);
			Shoulder.SetActive(true);
			ShowPlayer();

			Dead = true;
		}
		
		// Random.Range with ints excludes the upper bound, so it yields 0, 1 or 2 and the gun
		// drops one time in three; unlike LoseGun, this neither sets GunLost nor costs fame.
		if(Random.Range(0,3) == 0) {
			if(Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0]) {
				Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];
				GameObject Gun = Instantiate(Arm,Arm.transform.position,Arm.transform.rotation) as GameObject;
				Gun.transform.tag = "P_Pistol";
				Gun.GetComponent<SpriteRenderer>().sprite = Sprites[2];
				Gun.GetComponent<HingeJoint2D>().enabled = false;
				Gun.GetComponent<Rigidbody2D>().isKinematic = false;
				
				foreach(Transform child in Gun.GetComponentsInChildren<Transform>()) {
					if(child != null) {
						if(child.name == "Muzzle") {
							child.gameObject.SetActive(false);
						}
					}
				}
				
				Arm3.GetComponent<Rigidbody2D>().isKinematic = false;
				Arm2.GetComponent<Rigidbody2D>().isKinematic = false;
				Arm1.GetComponent<Rigidbody2D>().isKinematic = false;
				
				Gun.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f,4f),Random.Range(0f,6f)),ForceMode2D.Impulse);
				Gun.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f,5f),ForceMode2D.Impulse);
			}
		}
		
		// Bodies are collected only once, so parts added under Body later are not picked up.
		if(!GotRagdollParts) {
			Ragdoll = Body.GetComponentsInChildren<Rigidbody2D>();
			GotRagdollParts = true;
		}
		
		foreach(Rigidbody2D child in Ragdoll) {
			child.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	/// <summary>
	/// Re-enables the sprite renderers under Body; GetComponentsInChildren skips inactive objects
	/// by default, so renderers on inactive children keep their state.
	/// </summary>
	public void ShowPlayer() {
		foreach(SpriteRenderer child in Body.GetComponentsInChildren<SpriteRenderer>()) {
			child.enabled = true;
		}
	}
}
