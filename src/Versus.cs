/*
 * Runs a two-player quick-draw duel. A random countdown of 1 to 5 seconds flickers a bulb: a
 * player who fires before it ends misfires, and one who fires after it spawns a bullet and an
 * ejected shell. Update drives the bulb, text translation, Escape, bullet-time, round restart and
 * player 1's input, and LateUpdate handles player 2's input, mirrored. Clicks or taps right of the
 * camera's x belong to player 1, left of it to player 2. Once the round is decided, the scene
 * reloads after newDuelTimer, which restores every field to its scene value.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameUp;

using System.Collections.Generic;

public class Versus : MonoBehaviour
{
	/// <summary>
	/// Set in Update while exactly one player has shot. If both shots happen in the same frame
	/// (player 1 in Update, player 2 in LateUpdate), neither flag is ever set.
	/// </summary>
	public bool p1_ShotFirst, p2_ShotFirst, p1_canContinueShooting, p2_canContinueShooting;
	public HeroicLabs hl;
	public AudioSource click, reload, misfire, shot;
	public GameObject bulbLight, fade, bulb;
	public GameObject p1, p1_Shoulder;
	public GameObject p1_pistol;
	public GameObject p1_Muzzle, p1_Chamber, p1_Spawner, p1_Bullet, p1_Shell;
	public GameObject p2, p2_Shoulder;
	public GameObject p2_pistol;
	public GameObject p2_Muzzle, p2_Chamber, p2_Spawner, p2_Bullet, p2_Shell;
	/// <summary>
	/// Misfire and ShotMade are only ever set to true in this file, so they stay set until the
	/// scene reloads. Dead is set by the Ragdoll methods, and GunLost and bulletsMet are only read
	/// here.
	/// </summary>
	public bool firstBusy, secondBusy, bulletsMet, p1_Dead = false, p1_Misfire = false, p1_ShotMade = false, p1_GunLost = false, p2_Dead = false, p2_Misfire = false, p2_ShotMade = false, p2_GunLost = false;
	public bool bulbshot;
	public int p1_Score, p2_Score;
	public float p1_point, p2_point, p2_angle1, p2_angle2;
	/// <summary>
	/// timer is the draw countdown, randomised in Awake and reduced every frame. newDuelTimer is
	/// the delay before the reload and only counts down once the round is decided.
	/// </summary>
	public float timer, newDuelTimer;
	/// <summary>
	/// A player's input, aiming included, is ignored until their ReloadTimer reaches zero. Each
	/// shot sets it back to the matching Reset value.
	/// </summary>
	public float p1_ReloadTimer, p1_ReloadTimerReset, p2_ReloadTimer, p2_ReloadTimerReset;
	GameObject[] P_Bullets;
	GameObject[] E_Bullets;
	UnityEngine.UI.Text[] Texts;
	public Sprite p1_armed, p1_arm, p1_gun;
	public Sprite p2_armed, p2_arm, p2_gun;
	
	void Awake() {
		// Music stays silent when Muted is "Everything" or "Music". Sound effects check
		// "Everything" or "Sounds" instead, so the two can be muted separately.
		if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Music") {	
		GameObject.Find ("Music").GetComponent<AudioSource> ().Play ();
		}
		GameObject.Find ("Score").GetComponent<UnityEngine.UI.Text> ().text = PlayerPrefs.GetInt ("p1_versus_score").ToString ();
		GameObject.Find ("Score2").GetComponent<UnityEngine.UI.Text> ().text = PlayerPrefs.GetInt ("p2_versus_score").ToString ();
		fade.SetActive (true);
		fade.GetComponent<Animator> ().Play ("Fade_Outro");
		if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
		reload.Play ();
		}
		// Float Random.Range gives any value from 1 to 5 seconds, and for that long any shot
		// counts as a misfire.
		timer = Random.Range (1f, 5f);
	}

	void Start()
	{
		if (PlayerPrefs.GetString ("PlayingOnline") == "True") {
			// Only when online: the gamer profile is fetched asynchronously, and the callback logs
			// a Versus analytics event whose key carries the nickname. Failures go to hl.error.
			hl.session.Gamer (delegate(Gamer success) {
				Analytics.CustomEvent("Versus", new Dictionary<string, object>{
					{"Player " + success.Nickname + " playing Versus mode.", null}
				});
			}, hl.error);
		}
		
		// The unlock call is skipped when hl.ach28 is already set.
		if (!hl.ach28 && PlayerPrefs.GetString ("PlayingOnline") == "True") {
			hl.UnlockAchievement (28);
		}
	}
	
	void Update ()
	{
	// Checked every frame, so an unlock is requested on any frame where bulbshot is set and
	// hl.ach31 is not.
	if(!hl.ach31 && bulbshot && PlayerPrefs.GetString ("PlayingOnline") == "True") {
		hl.UnlockAchievement(31);
	}

		// All Text objects are rescanned every frame, so labels that appear later are translated
		// too. Only exact English strings match, so a label that is already translated falls
		// through its switch unchanged.
		Texts = Object.FindObjectsOfType<UnityEngine.UI.Text> ();

		foreach (UnityEngine.UI.Text text in Texts) {
			
			if (PlayerPrefs.GetString ("Language") == "Russian") {
				switch (text.text) {
				case "QUIT":
					text.text = "ВЫЙТИ";
					break;
				case "ACHIEVEMENT UNLOCKED!":
					text.text = "ОТКРЫТО ДОСТИЖЕНИЕ!";
					break;
				case "STOP PLAYING WITH YOURSELF":
					text.text = "ХВАТИТ ИГРАТЬ С САМИМ СОБОЙ";
					break;
				case "Played a Versus game.":
					text.text = "Сыграть в совместный режим.";
					break;
				case "SATISFACTION":
					text.text = "УДОВЛЕТВОРЕНИЕ";
					break;
				case "Shot out the bulb in Versus mode.":
					text.text = "Выстрелить в лампочку в совместном режиме.";
					break;
				}
				
			}

			if (PlayerPrefs.GetString ("Language") == "Portuguese") {
				switch (text.text) {
				case "QUIT":
					text.text = "SAIR";
					break;
				case "ACHIEVEMENT UNLOCKED!":
					text.text = "CONQUISTA DESBLOQUEADA!";
					break;
				case "STOP PLAYING WITH YOURSELF":
					text.text = "PARE DE BRINCAR SOZINHO";
					break;
				case "Played a Versus game.":
					text.text = "Jogou um jogo contra.";
					break;
				case "SATISFACTION":
					text.text = "SATISFAÇÃO";
					break;
				case "Shot out the bulb in Versus mode.":
					text.text = "Tiro a lâmpada no modo Versus.";
					break;
				}
				
			}
		}
		

		if (p1_ShotMade == true && p2_ShotMade != true) {
			p1_ShotFirst = true;
			p2_ShotFirst = false;
		} else if (p2_ShotMade == true && p1_ShotMade != true) {
			p2_ShotFirst = true;
			p1_ShotFirst = false;
		}
		// Before the draw, the bulb gets a fresh random alpha from 0 to 0.5 every frame, which
		// makes it flicker. Once timer reaches zero, it stays fully opaque.
		if (timer > 0) {
			if(bulb != null) {
				bulb.GetComponent<SpriteRenderer>().color = new Color (bulb.GetComponent<SpriteRenderer>().color.r, bulb.GetComponent<SpriteRenderer>().color.g, bulb.GetComponent<SpriteRenderer>().color.b, Random.Range (0f,0.5f));
			}
		} else if(timer <= 0 && bulb != null) {
			bulb.GetComponent<SpriteRenderer>().color = new Color (bulb.GetComponent<SpriteRenderer>().color.r, bulb.GetComponent<SpriteRenderer>().color.g, bulb.GetComponent<SpriteRenderer>().color.b, 1);
		}
		// The black overlay's alpha becomes 1 minus the bulb's alpha, so a bulb at 0.3 gives an
		// overlay of 0.7. After the draw the overlay is fully clear.
		if (timer > 0) {
			bulbLight.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 1);
			bulbLight.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, bulbLight.GetComponent<SpriteRenderer> ().color.a - bulb.GetComponent<SpriteRenderer> ().color.a);
		} else {
			bulbLight.GetComponent<SpriteRenderer> ().color = new Color (0, 0, 0, 0);
		}
		if (bulb.gameObject == null) {
			bulbLight.GetComponent<SpriteRenderer>().color = new Color (0, 0, 0, 1);
		}
		// Escape leaves for the menu the same way Quit does, including clearing
		// VersusTutorialShown so VersusTutorial plays its animation on the next visit.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
			click.Play();
			}
			if(GameObject.Find("LoadingScreen") != null) {
			GameObject.Find("LoadingScreen").SendMessage("ShowLS");
			}
			PlayerPrefs.SetString("VersusTutorialShown", "False");
			Application.LoadLevel ("Menu");
		}

		// Time slows to 0.02 while any pair of opposing bullets is within 4 units, unless
		// bulletsMet is set; it runs at normal speed again once no such pair is left.
		P_Bullets = GameObject.FindGameObjectsWithTag("P_Bullet");
		E_Bullets = GameObject.FindGameObjectsWithTag("E_Bullet");
		// Restoring 1 first means a slow-down lasts only while some pair is still close. The exact
		// float comparison holds because 0.02f is the only slowed value ever assigned.
		if (Time.timeScale == 0.02f) {
			Time.timeScale = 1f;
		}
		foreach(GameObject P_Bullet in P_Bullets) {
			foreach(GameObject E_Bullet in E_Bullets) {
				// Once any pair has slowed time this frame, later distant pairs leave it slowed,
				// so one close pair is enough.
				if(!bulletsMet && Vector3.Distance(P_Bullet.transform.position, E_Bullet.transform.position) <= 4f) {
					Time.timeScale = 0.02f;
				} else if (Time.timeScale != 0.02f) {
					Time.timeScale = 1f;
				}
			}
		}

		// A single misfire or lost gun keeps the duel going; the round ends only when a player is
		// dead or both share the same failure. At zero, the loading screen is shown if one exists
		// and the current scene reloads.
		if (p1_Dead == true || p2_Dead == true || (p1_Misfire == true && p2_Misfire == true) || (p1_GunLost == true && p2_GunLost == true)) {
			newDuelTimer -= Time.deltaTime;
			if (newDuelTimer <= 0) {
				if(GameObject.Find("LoadingScreen") != null) {
				GameObject.Find("LoadingScreen").SendMessage("ShowLS");
				}
				Application.LoadLevel(Application.loadedLevel);
			}
		}

		// timer keeps falling below zero after the draw; only its sign is used.
		timer -= Time.deltaTime;

		// Reload timers also keep falling below zero, so the first valid click after reloading
		// fires.
		p1_ReloadTimer -= Time.deltaTime;
		p2_ReloadTimer -= Time.deltaTime;

			// A dead or gunless player 1 can neither aim nor fire.
			if(p1_Dead == false && p1_GunLost == false) {
				if (p1_ReloadTimer <= 0) {
				//windows input handling
					if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {

						// Clicks over UI elements are ignored, so pressing a button does not also
						// shoot.
						if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject() != true) {
							if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > Camera.main.transform.position.x) {
								// Angle in radians from the shoulder to the click. The accepted
								// range -1.7 to 0.48 is roughly -97 to 27.5 degrees, and clicks
								// outside it do nothing, not even a misfire.
								float angle = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.mousePosition).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.mousePosition).x - p1_Shoulder.transform.position.x);
								if (angle >= -1.7f && angle <= 0.48f) {
									p1_Shoulder.transform.eulerAngles = new Vector3 (0f, 0f, angle * Mathf.Rad2Deg);

									// Nothing in this file clears a misfire, so this player cannot
									// shoot again until the scene reloads. Each later valid click
									// still turns the arm and replays the misfire sound.
									if (timer > 0) {
										p1_Misfire = true;
									} else {
										// Setting p1_ReloadTimer here is what blocks further input
										// until it runs out again.
										if (p1_Misfire == false && p1_ReloadTimer <= 0) {
											p1_ReloadTimer = p1_ReloadTimerReset;
											if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
											shot.Play ();
											}
											p1_ShotMade = true;
											//P1 SHOT
											GameObject p1_BulletInstance = Instantiate (p1_Bullet, p1_Spawner.transform.position, p1_Shoulder.transform.rotation) as GameObject;
											p1_BulletInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
											p1_BulletInstance.GetComponent<Rigidbody2D> ().velocity = p1_BulletInstance.transform.TransformDirection (Vector3.right) * 100;
											GameObject p1_ShellInstance = Instantiate (p1_Shell, p1_Chamber.transform.position, p1_Chamber.transform.rotation) as GameObject;
											p1_ShellInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
											p1_ShellInstance.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (Random.Range (-0.8f, 0.8f), Random.Range (1.5f, 3), 0), ForceMode2D.Impulse);
											p1_ShellInstance.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-0.4f, 0.4f), ForceMode2D.Impulse);
											p1_Muzzle.GetComponent<Animator> ().Play ("Muzzle");
										}
									}
									if (p1_Misfire == true) {
										if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
										misfire.Play ();
										}
									}
								}
							}
						}
					}
				//android input handling
					if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
						
						// touchAimed records that a new touch in player 1's half was found this
						// frame. Touch 1 is tried only when touch 0 was not used, so each frame
						// fires at most one shot for this player.
						bool touchAimed = false;
						// Input.GetTouch throws when there are fewer touches than the index asked
						// for, so each read first checks that the touch exists.
						if (Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId) != true) {
							if (Input.GetTouch (0).phase == TouchPhase.Began) {
								if (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x > Camera.main.transform.position.x) {
									p1_point = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x - p1_Shoulder.transform.position.x);
									touchAimed = true;
								}
							}
						}
						if (touchAimed != true) {
							if (Input.touchCount > 1 && EventSystem.current.IsPointerOverGameObject (Input.GetTouch(1).fingerId) != true) {
								if (Input.GetTouch (1).phase == TouchPhase.Began) {
									if (Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x > Camera.main.transform.position.x) {
										p1_point = Mathf.Atan2 (Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).y - p1_Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x - p1_Shoulder.transform.position.x);
										touchAimed = true;
									}
								}
							}
						}
						// As in the mouse path, only a new tap into player 1's half aims and fires;
						// a stored p1_point is not used again.
						if (touchAimed && p1_point >= -1.7f && p1_point <= 0.48f) {
							p1_Shoulder.transform.eulerAngles = new Vector3 (0f, 0f, p1_point * Mathf.Rad2Deg);
							if (timer > 0) {
								p1_Misfire = true;
							} else {
								if (p1_Misfire == false && p1_ReloadTimer <= 0) {
									p1_ReloadTimer = p1_ReloadTimerReset;
									if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
									shot.Play ();
									}
									p1_ShotMade = true;
									//P1 SHOT
									GameObject p1_BulletInstance = Instantiate (p1_Bullet, p1_Spawner.transform.position, p1_Shoulder.transform.rotation) as GameObject;
									p1_BulletInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
									p1_BulletInstance.GetComponent<Rigidbody2D> ().velocity = p1_BulletInstance.transform.TransformDirection (Vector3.right) * 100;
									GameObject p1_ShellInstance = Instantiate (p1_Shell, p1_Chamber.transform.position, p1_Chamber.transform.rotation) as GameObject;
									p1_ShellInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
									p1_ShellInstance.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (Random.Range (-0.8f, 0.8f), Random.Range (1.5f, 3), 0), ForceMode2D.Impulse);
									p1_ShellInstance.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-0.4f, 0.4f), ForceMode2D.Impulse);
									p1_Muzzle.GetComponent<Animator> ().Play ("Muzzle");
								}
							}
							if (p1_Misfire == true) {
								if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
								misfire.Play ();
								}
							}
						}
					}
				}
			
			}
		}
	/// <summary>
	/// Player 2's input mirrors player 1's with sides and directions reversed. Running in
	/// LateUpdate puts it after Update's ShotFirst check, so a player 2 shot is only seen there on
	/// the next frame.
	/// </summary>
	void LateUpdate() {
			if(p2_Dead == false && p2_GunLost == false) {
				if (p2_ReloadTimer <= 0) {
					//windows input handling
					if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
						if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject() != true) { 
							if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < Camera.main.transform.position.x) {
								// The vector runs from the click to the shoulder, so a click level
								// with and left of the shoulder gives angle 0, and the shoulder's
								// local left axis then points at the click. The range -0.7 to 0.6
								// is roughly -40 to 34 degrees.
								float angle = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.mousePosition).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.mousePosition).x);
								if (angle >= -0.7f && angle <= 0.6f) {
									p2_Shoulder.transform.eulerAngles = new Vector3 (0f, 0f, angle * Mathf.Rad2Deg);

									if (timer > 0) {
										p2_Misfire = true;
									} else {
										if (p2_Misfire == false && p2_ReloadTimer <= 0) {
											p2_ReloadTimer = p2_ReloadTimerReset;
											if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
											shot.Play ();
											}
											p2_ShotMade = true;
											//P2 SHOT
											GameObject p2_BulletInstance = Instantiate (p2_Bullet, p2_Spawner.transform.position, p2_Shoulder.transform.rotation) as GameObject;
											p2_BulletInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
											// Vector3.left matches the reversed angle above, so
											// the bullet travels toward the click.
											p2_BulletInstance.GetComponent<Rigidbody2D> ().velocity = p2_BulletInstance.transform.TransformDirection (Vector3.left) * 100;
											GameObject p2_ShellInstance = Instantiate (p2_Shell, p2_Chamber.transform.position, p2_Chamber.transform.rotation) as GameObject;
											p2_ShellInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
											p2_ShellInstance.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (Random.Range (-0.8f, 0.8f), Random.Range (1.5f, 3), 0), ForceMode2D.Impulse);
											p2_ShellInstance.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-0.4f, 0.4f), ForceMode2D.Impulse);
											p2_Muzzle.GetComponent<Animator> ().Play ("Muzzle");
										}
									}
									if (p2_Misfire == true) {
										if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
										misfire.Play ();
										}
									}
								}
							}
						}
					}
					//android input handling
					if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {

						// Only touches left of the camera's x count here. With touch 0 on the
						// right and touch 1 on the left, player 1 takes touch 0 and player 2 falls
						// through to touch 1, so both can fire in one frame.
						bool touchAimed = false;
						if (Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject (Input.GetTouch (0).fingerId) != true) {
							if (Input.GetTouch (0).phase == TouchPhase.Began) {
								if (Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x < Camera.main.transform.position.x) {
									p2_point = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position).x);
									touchAimed = true;
								}
							}
						}
						if (touchAimed != true) {
							if (Input.touchCount > 1 && EventSystem.current.IsPointerOverGameObject (Input.GetTouch(1).fingerId) != true) {
								if (Input.GetTouch (1).phase == TouchPhase.Began) {
									if (Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x < Camera.main.transform.position.x) {
										p2_point = Mathf.Atan2 (p2_Shoulder.transform.position.y - Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).y, p2_Shoulder.transform.position.x - Camera.main.ScreenToWorldPoint (Input.GetTouch (1).position).x);
										touchAimed = true;
									}
								}
							}
						}
						// Same as player 1: only a new tap into player 2's half aims and fires.
						if (touchAimed && p2_point >= -0.7f && p2_point <= 0.6f) {
							p2_Shoulder.transform.eulerAngles = new Vector3 (0f, 0f, p2_point * Mathf.Rad2Deg);
							if (timer > 0) {
								p2_Misfire = true;
							} else {
								if (p2_Misfire == false && p2_ReloadTimer <= 0) {
									p2_ReloadTimer = p2_ReloadTimerReset;
									if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
									shot.Play ();
									}
									p2_ShotMade = true;
									//P2 SHOT
									GameObject p2_BulletInstance = Instantiate (p2_Bullet, p2_Spawner.transform.position, p2_Shoulder.transform.rotation) as GameObject;
									p2_BulletInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
									p2_BulletInstance.GetComponent<Rigidbody2D> ().velocity = p2_BulletInstance.transform.TransformDirection (Vector3.left) * 100;
									GameObject p2_ShellInstance = Instantiate (p2_Shell, p2_Chamber.transform.position, p2_Chamber.transform.rotation) as GameObject;
									p2_ShellInstance.GetComponent<Rigidbody2D> ().isKinematic = false;
									p2_ShellInstance.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (Random.Range (-0.8f, 0.8f), Random.Range (1.5f, 3), 0), ForceMode2D.Impulse);
									p2_ShellInstance.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-0.4f, 0.4f), ForceMode2D.Impulse);
									p2_Muzzle.GetComponent<Animator> ().Play ("Muzzle");
								}
							}
							if (p2_Misfire == true) {
								if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
								misfire.Play ();
								}
							}
						}
					}
				}

			}
	}

	/// <summary>
	/// Marks player 1 dead, which stops their input and starts the round-end countdown. It then
	/// makes every Rigidbody2D on p1 or its children non-kinematic so physics moves the body.
	/// </summary>
	public void p1_Ragdoll() {
		p1_Dead = true;
		Rigidbody2D[] rigidbodies = p1.GetComponentsInChildren<Rigidbody2D> ();
		foreach (Rigidbody2D r in rigidbodies) {
			r.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	/// <summary>
	/// Same as p1_Ragdoll, for player 2.
	/// </summary>
	public void p2_Ragdoll() {
		p2_Dead = true;
		Rigidbody2D[] rigidbodies = p2.GetComponentsInChildren<Rigidbody2D> ();
		foreach (Rigidbody2D r in rigidbodies) {
			r.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	/// <summary>
	/// Plays the click unless sounds are muted and clears VersusTutorialShown. It then shows the
	/// loading screen if present and loads the menu.
	/// </summary>
	public void Quit() {
		if(PlayerPrefs.GetString ("Muted") != "Everything" && PlayerPrefs.GetString ("Muted") != "Sounds") {
		click.Play();
		}
		PlayerPrefs.SetString("VersusTutorialShown", "False");
		if(GameObject.Find("LoadingScreen") != null) {
		GameObject.Find("LoadingScreen").SendMessage("ShowLS");
		}
		Application.LoadLevel ("Menu");
	}
}
