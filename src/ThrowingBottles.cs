/*
 * Throws bottle clones from this object's position at random intervals and controls time scale. A
 * player bullet within 5 units of a bottle brings near-miss slow motion at 0.05. Player death
 * brings half-speed slow motion, followed by a scene load. Each frame it also clamps Fame to zero
 * or above and copies Fame and Score into the rules texts. Rules.Pause gates the time-scale
 * changes except the final clamp to 1.
 */
using UnityEngine;

public class ThrowingBottles : MonoBehaviour 
{
    public Player player;

    public Rules rules;
    
    public AudioSource swosh;

    public GameObject bottleToClone;

    /// <summary>
    /// Both arrays are refilled by tag search in every LateUpdate.
    /// </summary>
    private GameObject[] bullets;

    private GameObject[] bottles;

    public float throwTimer;
    /// <summary>
    /// Death slow motion runs for this many scaled seconds, and Start sets it to 1.
    /// </summary>
    public float slowmotimer;
    /// <summary>
    /// After slow motion ends, this counts down before the scene load.
    /// </summary>
    public float resettimer;

    void Start()
    {
        slowmotimer = 1;
    }

    void LateUpdate()
    {
        bullets = GameObject.FindGameObjectsWithTag("P_Bullet");
        bottles = GameObject.FindGameObjectsWithTag("Bottle");
        // The slow motion set below ends here too when no pair is left to test.
        if (!rules.Pause && Time.timeScale == 0.05f)
        Time.timeScale = 1;

        foreach (GameObject bullet in bullets)
        {
            foreach (GameObject bottle in bottles)
            {
                // Each pair is tested in turn; a far bottle after a near one keeps the slow motion
                // that the near one set this frame.
                if (Vector3.Distance(bullet.transform.position, bottle.transform.position) <= 5)
                {
                    if (!rules.Pause)
                    Time.timeScale = 0.05f;
                }
                else
                {
                    // This also lifts any other slowed scale, such as the 0.5 used after death,
                    // whenever a far pair exists.
                    if (!rules.Pause && Time.timeScale < 1 && Time.timeScale != 0.05f)
                    Time.timeScale = 1;
                }
            }
        }
    }

    void Update()
    {
        if(PlayerPrefs.GetInt("Fame") <= 0)
        {
            PlayerPrefs.SetInt("Fame", 0);
        }

        rules.Fame.text = PlayerPrefs.GetInt("Fame").ToString();
        rules.Score.text = PlayerPrefs.GetInt("Score").ToString();

        throwTimer -= Time.deltaTime;

        if (throwTimer <= 0)
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            swosh.Play();
            GameObject bottle = Instantiate(bottleToClone, transform.position, transform.rotation) as GameObject;
            // The integer Random.Range excludes its max, so the width is 1, 2 or 3, and the height
            // is between 1 and 1.5.
            bottle.transform.localScale = new Vector3(Random.Range(1, 4), Random.Range(1f, 1.5f), 1);
            
            // A width of 1 gives mass 3, and widths 2 and 3 give 3.5.
            if(bottle.transform.localScale.x == 1)
            {
                bottle.GetComponent<Rigidbody2D>().mass = 3;
            }
            else if(bottle.transform.localScale.x >= 2)
            {
                bottle.GetComponent<Rigidbody2D>().mass = 3.5f;
            }

            bottle.GetComponent<Rigidbody2D>().isKinematic = false;
            // The impulse points left, between 110 and 220, and up, between 70 and 140.
            bottle.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-110f, -220f), Random.Range(70f, 140f)), ForceMode2D.Impulse);
            bottle.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-10f, 10f), ForceMode2D.Impulse);
            // The next throw comes 0.5 to 2 seconds later.
            throwTimer = Random.Range(0.5f, 2);
        }

        // Time.deltaTime is scaled, so at 0.5 speed one second of slowmotimer lasts about two real
        // seconds.
        if (player.Dead && slowmotimer > 0 && !rules.Pause)
        {
            slowmotimer -= Time.deltaTime;
            Time.timeScale = 0.5f;
        }
        else
        {
            // Ramps back to full speed at 2 per second, so from 0.5 it takes about a quarter
            // second, and stops at 1.
            if (slowmotimer <= 0 && !rules.Pause && Time.timeScale < 1)
            Time.timeScale += 2 * Time.deltaTime;
            if (Time.timeScale > 1)
            Time.timeScale = 1;
        }

        if(slowmotimer <= 0)
        {
            resettimer -= Time.deltaTime;
            if (resettimer <= 0)
            {
                if (GameObject.Find("LoadingScreen") != null)
                {
                    GameObject.Find("LoadingScreen").SendMessage("ShowLS");
                }
                // When the flag is set, the game clears it and returns to Menu. Otherwise it
                // reloads Game.
                if (PlayerPrefs.GetString("BottlesFromMenu") == "True")
                {
                    PlayerPrefs.SetString("BottlesFromMenu", "False");
                    Application.LoadLevel("Menu");
                }
                else
                    Application.LoadLevel("Game");
            }
        }
    }
}
