/*
 * Runs one enemy gunslinger in a duel. Start scales the pauses and aiming by the stored Difficulty
 * and rolls the random choices. Update waits out FirstPause, then picks a target height between
 * the player's head bounds and decides whether the enemy is innocent. It turns the shoulder toward
 * that target and, after SecondPause, fires or misfires. Once Dead is set by GoRagdoll, Update
 * books the score a single time. LoseGun and GoRagdoll need Arm, which Update finds, and they read
 * Sprites in groups of six per variant: at offsets 0, 6 and 12 the armed arm, then the empty hand,
 * the dropped pistol and three innocent arms.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

    public DebugMode DebugMode;
    public Rules Rules;
    public Player Player;

    public GameObject FallOffPart;
    public GameObject Body, Shoulder, Arm, BulletSpawner, Chamber, Muzzle, Bullet, Shell;

    public Sprite[] Heads;
    public Sprite[] Sprites;


    public Rigidbody2D[] Ragdoll;
    /// <summary>
    /// DecisionMade, ShotMade, Calculated and CalculatedGunLost only ever go from false to true
    /// here, so each stage or reward happens once per enemy.
    /// </summary>
    public bool DecisionMade, ShotMade, Misfired, Innocent, GunLost, Dead, GotRagdollParts, Calculated, CalculatedGunLost;

    public bool EnemyFound;

    /// <summary>
    /// PlayerTop and PlayerBottom widen the aiming band past the head sprites' edges;
    /// ChooseIfInnocent and ChooseIfMisfire hold rolls from 0 to 99.
    /// </summary>
    public float PlayerTop, PlayerBottom, AimingSpeed, WhereToShootY, FirstPauseFrom, FirstPauseTo,
                FirstPause, SecondPause, ChooseIfInnocent, ChooseIfMisfire;

    private Vector3 WhereToShoot;

    private Quaternion WhereToRotate;

    void Start()
    {

        // A Difficulty of 2 halves SecondPause, e.g. 1 s becomes 0.5 s, and adds 2 to AimingSpeed.
        SecondPause = SecondPause / PlayerPrefs.GetFloat("Difficulty");
        AimingSpeed = AimingSpeed + PlayerPrefs.GetFloat("Difficulty");
        FirstPause = Random.Range(FirstPauseFrom, FirstPauseTo);
        // The integer overload of Random.Range excludes its maximum, so both rolls fall in 0 to
        // 99.
        ChooseIfInnocent = Random.Range(0, 100);
        ChooseIfMisfire = Random.Range(0, 100);

    }

    void Update()
    {
        // In the Versus scene these lookups repeat every frame; elsewhere they run once, as soon
        // as an object named Enemy exists.
        if (Application.loadedLevelName == "Versus" || (EnemyFound == false && GameObject.Find("Enemy") != null))
        {
            Body = GameObject.Find("Enemy");
            Shoulder = GameObject.Find("E_Shoulder");
            Arm = GameObject.Find("E_Arm3");
            BulletSpawner = GameObject.Find("E_Spawner");
            Chamber = GameObject.Find("E_Chamber");
            Muzzle = GameObject.Find("E_Muzzle");

            EnemyFound = true;
        }

        // The band runs from PlayerTop above the top edge of Head to PlayerBottom below the bottom
        // edge of Head (6).
        Vector3 TopOfHead = new Vector3(GameObject.Find("Head").transform.position.x,
                                        GameObject.Find("Head").transform.position.y + GameObject.Find("Head").GetComponent<Renderer>().bounds.size.y / 2 + PlayerTop, 0f);

        Vector3 BottomOfHead = new Vector3(GameObject.Find("Head (6)").transform.position.x,
                                            GameObject.Find("Head (6)").transform.position.y - GameObject.Find("Head (6)").GetComponent<Renderer>().bounds.size.y / 2 - PlayerBottom, 0f);

        if (PlayerPrefs.GetString("DebugMode") == "Enabled")
        {
            Debug.DrawLine(Shoulder.transform.position, TopOfHead, Color.grey);
            Debug.DrawLine(Shoulder.transform.position, BottomOfHead, Color.grey);
        }

        // The timer keeps falling after the decision, but DecisionMade ensures only its first
        // crossing of zero has an effect.
        FirstPause -= Time.deltaTime;

        if (DecisionMade == false)
        {

            if (FirstPause <= 0)
            {
                // For example, with the bottom at -1 and the top at 2, the shot aims anywhere from
                // -1 to 2 and keeps that height for the rest of the duel.
                WhereToShootY = Random.Range(BottomOfHead.y, TopOfHead.y);

                DecisionMade = true;

                // With Luck 0, rolls 0 to 9 make an innocent (10%); with Luck 5 the chance is 15%.
                if (ChooseIfInnocent < 10 + PlayerPrefs.GetInt("Luck"))
                {
                    Innocent = true;

                    // If more than one variant flag were set, the last matching line would win.
                    if (Rules.FirstEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[Random.Range(3, 6)];

                    if (Rules.SecondEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[Random.Range(9, 12)];

                    if (Rules.ThirdEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[Random.Range(15, 18)];

                }

                else
                {
                    Innocent = false;


                    if (Rules.FirstEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[0];

                    if (Rules.SecondEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[6];

                    if (Rules.ThirdEnemy == true)
                        Arm.GetComponent<SpriteRenderer>().sprite = Sprites[12];

                }

            }

        }

        // X follows the player's body each frame, while Y stays fixed at the chosen height.
        WhereToShoot = new Vector3(Player.Body.transform.position.x, WhereToShootY, 0f);

        if (PlayerPrefs.GetString("DebugMode") == "Enabled" && DecisionMade == true)
        {
            Debug.DrawLine(Shoulder.transform.position, WhereToShoot, Color.white);
        }

        if (DecisionMade == true && Dead == false)
        {
            WhereToRotate = Quaternion.LookRotation(WhereToShoot - Shoulder.transform.position);

            // A Slerp factor of AimingSpeed times deltaTime closes a fixed share of the gap each
            // frame, so the turn slows as the arm nears the target.
            Shoulder.transform.rotation = Quaternion.Slerp(Shoulder.transform.rotation, WhereToRotate, AimingSpeed * Time.deltaTime);
            // Keeping only the z and w parts leaves a turn about the screen's z axis.
            Shoulder.transform.rotation = new Quaternion(0f, 0f, Shoulder.transform.rotation.z, Shoulder.transform.rotation.w);
        }

        // SecondPause counts down only while the shoulder is within 90.1 degrees of WhereToRotate.
        if (DecisionMade == true && Dead == false && Quaternion.Angle(Shoulder.transform.rotation, WhereToRotate) <= 90.1f)
        {

            SecondPause -= Time.deltaTime;

            if (SecondPause <= 0 && ShotMade == false)
            {
                // Innocent or disarmed enemies fall through to ShotMade without firing.
                if (Innocent == false && GunLost == false)
                {
                    // With Luck 0, rolls 0 to 89 fire (90%) and 90 to 99 misfire.
                    if (ChooseIfMisfire < 90 - PlayerPrefs.GetInt("Luck"))
                    {
                        // Both the shell and the bullet copy are made non-kinematic so physics
                        // moves them; the shell gets an upward impulse and a random spin.
                        GameObject ShellObject = Instantiate(Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
                        ShellObject.GetComponent<Rigidbody2D>().isKinematic = false;
                        ShellObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-0.8f, 0.8f), Random.Range(1.5f, 3), 0f), ForceMode2D.Impulse);
                        ShellObject.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.4f, 0.4f), ForceMode2D.Impulse);

                        GameObject BulletObject = Instantiate(Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
                        BulletObject.GetComponent<Rigidbody2D>().isKinematic = false;
                        BulletObject.GetComponent<E_Bullet>().enabled = true;

                        Muzzle.GetComponent<Animator>().Play("Muzzle");

                        // Sound plays unless Muted is Everything or Sounds.
                        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            Rules.Shot.Play();
                    }

                    else
                    {
                        Misfired = true;

                        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            Rules.Misfire.Play();
                    }
                }


                ShotMade = true;
            }
        }

        // Dead persists across frames, so Calculated keeps the tallies from being added every
        // frame.
        if (Dead == true)
        {
            if (Innocent == true)
            {
                if (Calculated == false)
                {
                    // Killing an innocent adds a kill and an innocent, takes 150 fame and starts
                    // the Innocent_Died fade.
                    PlayerPrefs.SetInt("Kills", PlayerPrefs.GetInt("Kills") + 1);
                    PlayerPrefs.SetInt("Innocents", PlayerPrefs.GetInt("Innocents") + 1);
                    PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 150);

                    Rules.FameGainLoss(Rules.bulletLastPosition, "- 150", "l");
                    Rules.Fame.GetComponent<Animator>().Play("LostFame");

                    Calculated = true;

                    Rules.Fade.SetActive(true);
                    Rules.Fade.GetComponent<Animator>().Play("Innocent_Died");
                }
            }

            else if (Innocent == false && Calculated == false)
            {
                // Killing an armed enemy adds one to Score and Kills and 100 to Fame.
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
                PlayerPrefs.SetInt("Kills", PlayerPrefs.GetInt("Kills") + 1);
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 100);

                Rules.FameGainLoss(Rules.bulletLastPosition, "+ 100", "w");
                Rules.Fame.GetComponent<Animator>().Play("GotFame");

                Calculated = true;
            }
        }
    }

    /// <summary>
    /// Sets ShotMade so that Update can no longer fire. The arm swap and the thrown pistol happen
    /// only while the arm still shows an armed sprite. Fame and score go to the player only if the
    /// enemy is still alive, once per enemy.
    /// </summary>
    public void LoseGun()
    {
        GunLost = true;
        ShotMade = true;

        // Sprites 0, 6 and 12 are the armed arms; innocent or already emptied arms skip the drop.
        if (Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0] || Arm.GetComponent<SpriteRenderer>().sprite == Sprites[6] ||
            Arm.GetComponent<SpriteRenderer>().sprite == Sprites[12])
        {
            if (Rules.FirstEnemy == true)
                Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];

            if (Rules.SecondEnemy == true)
                Arm.GetComponent<SpriteRenderer>().sprite = Sprites[7];

            if (Rules.ThirdEnemy == true)
                Arm.GetComponent<SpriteRenderer>().sprite = Sprites[13];

			// Instantiate copies Arm with its children, so the muzzle child on the copy is
			// switched off below and only the original animates.
			GameObject ArmObject = Instantiate(Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
			ArmObject.transform.tag = "E_Pistol";

            if (Rules.FirstEnemy == true)
                ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[2];

            if (Rules.SecondEnemy == true)
                ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[8];

            if (Rules.ThirdEnemy == true)
                ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[14];

            // With its hinge disabled and physics on, the copy falls and is thrown free of the
            // body.
            ArmObject.GetComponent<HingeJoint2D>().enabled = false;
            ArmObject.GetComponent<Rigidbody2D>().isKinematic = false;

            foreach (Transform t in ArmObject.GetComponentsInChildren<Transform>())
            {
                if (t != null && t.name == "E_Muzzle")
                {
                    t.gameObject.SetActive(false);
                }
            }
            // Releasing the remaining arm chain lets it hang loose once the gun is gone.
            GameObject.Find("E_Arm3").GetComponent<Rigidbody2D>().isKinematic = false;
            GameObject.Find("E_Arm2").GetComponent<Rigidbody2D>().isKinematic = false;
            GameObject.Find("E_Arm1").GetComponent<Rigidbody2D>().isKinematic = false;

            ArmObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), Random.Range(0f, 6f)), ForceMode2D.Impulse);
            ArmObject.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
        }

        // GunLost was just set, so this depends only on CalculatedGunLost; GoRagdoll sets that
        // flag to block this reward after death.
        if (CalculatedGunLost == false && GunLost == true)
        {
            if (Dead == false)
            {
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 50);
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 2);

                Rules.FameGainLoss(Rules.bulletLastPosition, "+ 50", "w");
            }

            Rules.Fame.GetComponent<Animator>().Play("GotFame");

            CalculatedGunLost = true;
        }
    }

    /// <summary>
    /// Marks the enemy dead, which triggers scoring in Update. By chance it knocks off the
    /// FallOffPart and drops the gun, then turns every rigidbody under Body over to physics.
    /// </summary>
    public void GoRagdoll()
    {
        Dead = true;

        // Random.Range(0, 2) gives 0 or 1, so this runs half the time.
        if (Random.Range(0, 2) == 0 && Rules.Enemies[0].gameObject != null)
        {

            // The head sprite changes only while the first entry of Rules.Enemies is active.
            if (Rules.Enemies[0].gameObject.activeSelf == true)
                GameObject.Find("E_Head").GetComponent<SpriteRenderer>().sprite = Heads[0];

            FallOffPart.GetComponent<Rigidbody2D>().gameObject.SetActive(true);
            FallOffPart.GetComponent<Rigidbody2D>().isKinematic = false;
            FallOffPart.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-2f, 2f), Random.Range(0f, 2f)), ForceMode2D.Impulse);
            FallOffPart.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-3f, 3f), ForceMode2D.Impulse);

            FallOffPart.tag = "E_Glasses";

            Rules.glassesOff = true;
        }

        // Random.Range(0, 3) == 0 drops the gun one time in three.
        if (Random.Range(0, 3) == 0)
        {
            // Set before the drop so that a later LoseGun gives no reward.
            CalculatedGunLost = true;

            if (Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0] || Arm.GetComponent<SpriteRenderer>().sprite == Sprites[6] ||
                Arm.GetComponent<SpriteRenderer>().sprite == Sprites[12])
            {
                if (Rules.FirstEnemy == true)
                    Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];

                if (Rules.SecondEnemy == true)
                    Arm.GetComponent<SpriteRenderer>().sprite = Sprites[7];

                if (Rules.ThirdEnemy == true)
                    Arm.GetComponent<SpriteRenderer>().sprite = Sprites[13];

				GameObject ArmObject = Instantiate(Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
				ArmObject.transform.tag = "E_Pistol";

                if (Rules.FirstEnemy == true)
                    ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[2];

                if (Rules.SecondEnemy == true)
                    ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[8];

                if (Rules.ThirdEnemy == true)
                    ArmObject.GetComponent<SpriteRenderer>().sprite = Sprites[14];

                ArmObject.GetComponent<HingeJoint2D>().enabled = false;
                ArmObject.GetComponent<Rigidbody2D>().isKinematic = false;

                foreach (Transform t in ArmObject.GetComponentsInChildren<Transform>())
                {
                    if (t != null && t.name == "E_Muzzle")
                    {
                        t.gameObject.SetActive(false);
                    }
                }

                ArmObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), Random.Range(0f, 6f)), ForceMode2D.Impulse);
                ArmObject.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
            }
        }

        // Body's rigidbodies are gathered on the first call and reused after that.
        if (GotRagdollParts == false)
        {
            Ragdoll = Body.GetComponentsInChildren<Rigidbody2D>();

            GotRagdollParts = true;
        }

        // Turning off kinematic on every part lets the body collapse under gravity.
        foreach (Rigidbody2D RB in Ragdoll)
        {
            if (RB != null && RB.GetComponent<Rigidbody2D>() != null && RB.GetComponent<Rigidbody2D>())
                RB.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
}
