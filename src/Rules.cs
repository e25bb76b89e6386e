using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameUp;
using ChartboostSDK;
using UnityEngine.Analytics;
using OnePF;

/// <summary>
/// Checks of Application.loadedLevelName against "Game" and "Bottles" decide which blocks run, so
/// many inspector fields are only touched in one scene. Fields read outside those checks, such as
/// Level, Difficulty, Mood, CameraObj and Backgrounds, must be assigned in every scene that uses
/// this component.
/// </summary>
public class Rules : MonoBehaviour
{
    /// <summary>
    /// Start sets this only when the PlayingOnline pref is exactly "True", and nothing here clears
    /// it. It gates achievement unlocking, the level-up analytics event, both leaderboard posts on
    /// death, whether the video ad button stays on the death screen, and whether the buy-lives
    /// label shows when Lives is 0.
    /// </summary>
    public bool playingOnline;



    #region Components and variables
    public BulbBreak bulb;
    /// <summary>
    /// Online service wrapper. The code reads its achievementUnlocked and achN flags, calls
    /// UnlockAchievement, uses session for leaderboards and for the player's nickname in analytics,
    /// and passes its error callback to every session call.
    /// </summary>
    public HeroicLabs heroicLabs;
    public P_Bullet pBullet;

    /// <summary>
    /// Awake writes the Wave pref into this label and its shadow copy, after adding one to Wave
    /// when the scene is Game, so the number shown is the duel just starting.
    /// </summary>
    public Text DeulNum;
    public Text DeulNumSh;
    /// <summary>
    /// Score, Fame, FamePoints and the four ammo labels are rewritten from PlayerPrefs on each
    /// Update in the Game scene, so writing to them from elsewhere only lasts one frame.
    /// </summary>
    public Text Score;
    public Text Reaction;
    public Text Fame;
    public Text DeathScreenScore;
    public Text FamePoints;
    public Text ExplosiveAmmo;
    public Text AbsorbingAmmo;
    public Text AntigravAmmo;
    public Text InstantAmmo;
    public Text Level;
    /// <summary>
    /// Shows the level-up line in the chosen language, with a larger font and raised position for
    /// Russian and Portuguese.
    /// </summary>
    public Text LvlNum;
    public Text Difficulty;

    /// <summary>
    /// Holds one "|" for each round of the selected special ammo, built by CountAmmo. RestartLevel
    /// hides both ammo labels when a round ends.
    /// </summary>
    public Text CurrentAmmoCounter;
    public Text CurrentAmmoName;
    /// <summary>
    /// Set on level-up to the unlock message for levels 2, 4, 5, 7, 10 and 12, or to an empty
    /// string otherwise.
    /// </summary>
    public Text UnlockText;
    public Text BuyLifeText;
    public Text BuyLifeTextShadow;
    /// <summary>
    /// Lives and LifesShadow show "x" plus the Lives pref while it is above 0, and are hidden when
    /// it reaches 0.
    /// </summary>
    public Text Lifes;
    public Text LifesShadow;

    public GameObject shop;
    /// <summary>
    /// Being active marks the end of a round. RestartLevel turns it on, LateUpdate then accepts an
    /// upward swipe to start the next duel, Update stops experience drift and trail particles while
    /// it is on, and achievement 38 requires it.
    /// </summary>
    public GameObject restartNotification;
    public GameObject FPS;
    public GameObject Mood;
    public GameObject CameraObj;
    public GameObject PlayerFollowPart;
    public GameObject EnemyFollowPart;
    public GameObject Fade;
    public GameObject Canvas;
    /// <summary>
    /// Its x scale is set from EXP / 1000 each frame, so 500 experience fills half of it.
    /// </summary>
    public GameObject ExpBar;
    public GameObject BulletShop;
    public GameObject LevelUpScreen;
    public GameObject DeathFade;
    /// <summary>
    /// Activated together with DeathFade once DeathScreenTimer runs out after the player dies;
    /// while it is active, Continue and the death-screen swipe can spend a life.
    /// </summary>
    public GameObject DeathScreen;
    public GameObject Blocker;
    /// <summary>
    /// In the Game scene it is looked up by name ("Hearts") in Update rather than through this
    /// field, so the scene object must keep that name.
    /// </summary>
    public GameObject Hearts;
    public GameObject playerBullet;
    public GameObject UnlockBack;
    /// <summary>
    /// Lock02, Lock05, Lock10 and Lock12 cover ammo types in the bullet shop and are hidden once
    /// LVL reaches 2, 5, 10 and 12, the same levels whose level-up shows an unlock message.
    /// </summary>
    public GameObject Lock02;
    public GameObject Lock05;
    public GameObject Lock10;
    public GameObject Lock12;
    /// <summary>
    /// Template for the floating "+ 50", "+ 200" and "- 200" popups; FameGainLoss clones it, so the
    /// template itself can stay inactive.
    /// </summary>
    public GameObject GainLoss;
    /// <summary>
    /// The first particle system emits while experience rises during an innocent round, the second
    /// while it drains, and both are stopped once the round-end notice shows.
    /// </summary>
    public GameObject expBarParticles;
    public GameObject expBarParticles2;
    /// <summary>
    /// Hidden when the death screen opens while playing offline; otherwise left as the scene set
    /// it.
    /// </summary>
    public GameObject videoAdButton;

    //Achievements
    public bool enemyLostGunAfterDeath, hitHundredBottles, glassesOff, smashedBottle, instantKill, absorbed, blewHead, blewHand, blewLeg, bottleKill;

    //LateUpdate
    public bool FpsOn, BulletsCollideHappened, Pause, CalculatedWin, CalculatedWin1, CalculatedWin2, CalculatedWin3, CalculatedDeathFame, CalculatedDeath, NewHiScore, Slowmo, WillHappen;


    /// <summary>
    /// Swipe tracking shared by both swipe readers in LateUpdate: y1 is the press height, y2 the
    /// release height, both in screen pixels, and dist is y2 minus y1. An upward swipe gives a
    /// positive dist.
    /// </summary>
    public float y1, y2, dist;

    /// <summary>
    /// Countdowns in seconds of scaled time, so slow motion also slows them. Awake sets
    /// AchievementTimer to 1, and while the player is dead Update pins InnocentTimer, DrawTimer and
    /// ResetTimer to 1 every frame. SlomoTimer is refilled from SlomoTimerReset after each slow
    /// motion.
    /// </summary>
    public float AchievementTimer, ReactionTimer, InnocentTimer, DrawTimer, ResetTimer, EnemyMissedTimer, DeathScreenTimer, NextFunTimer, SlomoTimer, SlomoTimerReset;
    /// <summary>
    /// bullet, enemyPistol, floor and antigravKill are read by the achievement checks in Update.
    /// FirstEnemy, SecondEnemy and ThirdEnemy record which enemy Awake activated, testing index 0
    /// first.
    /// </summary>
    public bool once, hitAllThree, bullet, enemyPistol, enemy, floor, gotAchievement, FirstEnemy, SecondEnemy, ThirdEnemy, antigravKill;
    /// <summary>
    /// difficultyToRestore is captured from the Difficulty pref when the death screen opens, before
    /// that pref is lowered to 0.95, and is written back when a life is spent to continue.
    /// </summary>
    public float achievementTimer, difficultyToRestore;
    /// <summary>
    /// Captured from Wave on death just before Wave is zeroed. Continuing writes it back, and the
    /// next Game scene's Awake then adds one to it.
    /// </summary>
    public int waveToRestore;




    /// <summary>
    /// Per-duel state read every frame: Dead, Misfired, GunLost and ShotMade on both sides, plus
    /// Innocent and DecisionMade on Enemy and Body on Player. Awake, Start and the slow-motion
    /// block test Enemy for null, but the Game-scene code in Update uses it directly.
    /// </summary>
    public Player Player;
    public Enemy Enemy;


    //Customization
    public GameObject Customize, Hide;
    public bool adshown;


    //Customize
    public GameObject buylivescont, elfEars, ears, pruzin, santahat, diadema, horsemask, witchhat, goldfp1, goldfp2, totemmask, aquamsk, horns, robot, snakes, rainbowbul, heartbul, shadowbul;

    /// <summary>
    /// Worn cosmetic objects, two per item (the plain name and the one ending in 2), and four for
    /// the gold item. LateUpdate switches each group on or off from its Enabled pref on every
    /// frame.
    /// </summary>
    public GameObject elfelf, earsears, pruzinpruzin, santasanta, diadia, horhor, witchwitch, gol1, gol2, totmsk, aquams, horn, robo, snake, elfelf2, earsears2, pruzinpruzin2, santasanta2, diadia2, horhor2, witchwitch2, gol12, gol22, totmsk2, aquams2, horn2, robo2, snake2, rainbtext, hearttext, shadowtext;
    /// <summary>
    /// Enemies needs at least three entries, picked by level in Awake. In the Game scene
    /// Backgrounds needs at least six, because Awake tests indices 0 to 5. P_Bullets and E_Bullets
    /// are refilled by tag on each Update.
    /// </summary>
    public GameObject[] Enemies, P_Bullets, E_Bullets, Backgrounds;
    public GameObject elftext, earstext, pruzintext, santatext, diatext, hortext, witchtext, goldfptext, totemtext, aquatext, hornstext, robotext, snakestext;
    /// <summary>
    /// Refilled by each translation call with every active Text in the scene; only used inside
    /// those calls.
    /// </summary>
    Text[] Texts;
    /// <summary>
    /// Filled once in Awake; sources created or enabled later are not in it, so LateUpdate neither
    /// pauses them nor changes their pitch.
    /// </summary>
    private AudioSource[] AllAudioSources;

    /// <summary>
    /// Sound effects play only when the Muted pref is neither "Everything" nor "Sounds". The five
    /// background tracks play only when it is neither "Everything" nor "Music".
    /// </summary>
    public AudioSource click, purchaseSound, Shot, FloorHit, Misfire, Reload, Shell, Ricochet, Blood, Flesh, Pistol, RoomBottles, Redeemer, ChinaWall, Russia, London;

    /// <summary>
    /// Awake starts both at the origin. bulletLastPosition is where the "+ 200" popup spawns when
    /// two bullets meet, so other scripts are expected to keep it current.
    /// </summary>
    public Vector2 bulletLastPosition, enemyBulletLastPosition;
    public bool bulbsh;

    /// <summary>
    /// The three arrays share one index order: 0 elf ears, 1 ears, 2 pruzin, 3 santa hat, 4
    /// diadema, 5 horse mask, 6 witch hat, 7 and 8 the two gold parts, 9 totem mask, 10 aqua mask,
    /// 11 horns, 12 robot, 13 snakes. Enabled and Disabled each need at least 14 sprites.
    /// </summary>
    public Sprite[] CustomizeSprites, CustomizeSpritesDisabled, CustomizeSpritesEnabled;
    #endregion

    /// <summary>
    /// Set true by each buy method as it starts a purchase, and back to false by the
    /// purchase-success, purchase-failure and both consume callbacks. Because it is static, one
    /// value is shared by all instances and survives scene loads.
    /// </summary>
    public static bool _processingPayment = false;

    /// <summary>
    /// Subscribes to the static OpenIAB events. OnDisable removes the same eleven handlers, so a
    /// disabled or destroyed Rules stops receiving billing callbacks; any handler added here must
    /// be removed there too.
    /// </summary>
    void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
    }

    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
    }

    /// <summary>
    /// Returns true for any input, null included, so each check against it below passes whenever a
    /// Purchase object is present.
    /// </summary>
    bool VerifyDeveloperPayload(string developerPayload)
    {
        // This is just a sample. There is NO REAL SECURITY CHECK!
        // In real products this function must send developerPayload to the server side and then a server must at a minimum request Google to check purchase state.
        // Only that will add some kind of security.
        return true;
    }

    /// <summary>
    /// Runs when the billing service reports support and asks for the owned state of the five
    /// life-pack SKUs. The answer arrives in OnQueryInventorySucceeded or OnQueryInventoryFailed.
    /// </summary>
    private void OnBillingSupported()
    {
        Debug.Log("Billing is supported");
        // Query existing inventory here
        OpenIAB.queryInventory(new string[] { "5_lives", "12_lives", "50_lives", "150_lives", "500_lives" });
    }

    private void OnBillingNotSupported(string error)
    {
        Debug.Log("Billing not supported: " + error);
    }

    /// <summary>
    /// Finds each of the five packs that the store still holds as owned and consumes it. No lives
    /// or Fame are granted here; granting happens only in OnPurchaseSucceded, through the
    /// SendMessage calls.
    /// </summary>
    private void OnQueryInventorySucceeded(Inventory inventory)
    {
        Debug.Log("Query inventory succeeded: " + inventory);
        // Purchase is completed if server returns expected developerPayload, and don't need to be consumed then
        Purchase purchase = inventory.GetPurchase("5_lives");
        // The null test skips packs that are not owned, so a fresh install with no purchases
        // consumes nothing.
        if (purchase != null && this.VerifyDeveloperPayload(purchase.DeveloperPayload))
            OpenIAB.consumeProduct(inventory.GetPurchase("5_lives"));

        Purchase purchase1 = inventory.GetPurchase("12_lives");
        if (purchase1 != null && this.VerifyDeveloperPayload(purchase1.DeveloperPayload))
            OpenIAB.consumeProduct(inventory.GetPurchase("12_lives"));

        Purchase purchase2 = inventory.GetPurchase("50_lives");
        if (purchase2 != null && this.VerifyDeveloperPayload(purchase2.DeveloperPayload))
            OpenIAB.consumeProduct(inventory.GetPurchase("50_lives"));

        Purchase purchase3 = inventory.GetPurchase("150_lives");
        if (purchase3 != null && this.VerifyDeveloperPayload(purchase3.DeveloperPayload))
            OpenIAB.consumeProduct(inventory.GetPurchase("150_lives"));

        Purchase purchase4 = inventory.GetPurchase("500_lives");
        if (purchase4 != null && this.VerifyDeveloperPayload(purchase4.DeveloperPayload))
            OpenIAB.consumeProduct(inventory.GetPurchase("500_lives"));

    }

    private void OnQueryInventoryFailed(string error)
    {
        Debug.Log("Query inventory failed: " + error);
    }

    /// <summary>
    /// Called by OpenIAB after the store confirms a purchase. For a known SKU it consumes the pack
    /// first, so it can be bought again, and then grants it. SKU strings here must match those in
    /// the buy methods and in OnBillingSupported.
    /// </summary>
    private void OnPurchaseSucceded(Purchase purchase)
    {
        Debug.Log("Purchase succeded: " + purchase.Sku + "; Payload: " + purchase.DeveloperPayload);
        // Here your code may decide what to do with the product. It might add to user inventory, enable a functionality in game, set a PlayerPref, etc.
        if (!VerifyDeveloperPayload(purchase.DeveloperPayload))
            return;

        // Each case pairs one SKU with the message name of its grant method: 5_lives with
        // givePlayerFiveLives, and the others with givePlayer12Lives, givePlayer50Lives,
        // givePlayer150Lives and givePlayer500Lives.
        switch (purchase.Sku)
        {
            case "5_lives":
                OpenIAB.consumeProduct(purchase);
                // Goes through the scene object named "Rules" rather than this instance, so that
                // object must exist and carry this component, or the grant is not delivered.
                GameObject.Find("Rules").SendMessage("givePlayerFiveLives");
                break;
            case "12_lives":
                OpenIAB.consumeProduct(purchase);
                GameObject.Find("Rules").SendMessage("givePlayer12Lives");
                break;
            case "50_lives":
                OpenIAB.consumeProduct(purchase);
                GameObject.Find("Rules").SendMessage("givePlayer50Lives");
                break;
            case "150_lives":
                OpenIAB.consumeProduct(purchase);
                GameObject.Find("Rules").SendMessage("givePlayer150Lives");
                break;
            case "500_lives":
                OpenIAB.consumeProduct(purchase);
                GameObject.Find("Rules").SendMessage("givePlayer500Lives");
                break;
            // An unknown SKU is only logged: it is neither consumed nor granted.
            default:
                Debug.LogWarning("Unknown SKU: " + purchase.Sku);
                break;
        }
        // Cleared here even though consumption has only been started; OnConsumePurchaseSucceeded
        // or OnConsumePurchaseFailed clears it again when that finishes.
        _processingPayment = false;
    }

    /// <summary>
    /// The error code is ignored; only the message is logged, and the payment flag is cleared so
    /// another purchase can begin.
    /// </summary>
    private void OnPurchaseFailed(int errorCode, string error)
    {
        Debug.Log("Purchase failed: " + error);
        _processingPayment = false;
    }

    private void OnConsumePurchaseSucceeded(Purchase purchase)
    {
        Debug.Log("Consume purchase succeded: " + purchase.ToString());
        _processingPayment = false;
    }

    private void OnConsumePurchaseFailed(string error)
    {
        Debug.Log("Consume purchase failed: " + error);
        _processingPayment = false;
    }

    /// <summary>
    /// The restore callbacks only log; they grant nothing, since life packs are consumed after
    /// purchase.
    /// </summary>
    private void OnTransactionRestored(string sku)
    {
        Debug.Log("Transaction restored: " + sku);
    }

    private void OnRestoreSucceeded()
    {
        Debug.Log("Transactions restored successfully");
    }

    private void OnRestoreFailed(string error)
    {
        Debug.Log("Transaction restore failed: " + error);
    }

    /// <summary>
    /// Runs after Awake. It reads the online flag and pays the reward for a previous innocent round
    /// that ended with nobody dead.
    /// </summary>
    void Start()
    {
        if(PlayerPrefs.GetString("PlayingOnline") == "True")
        {
            playingOnline = true;
        }
        // Clears any global audio pause so this scene's sounds can play.
        AudioListener.pause = false;

        // "No" is written at the end of an innocent round where no one died (see the round-end
        // block in Update). The next scene with an enemy turns it into +1 Score and +50 Fame, and
        // shows the popup at the enemy's position.
        if (PlayerPrefs.GetString("InnocentDiedBefore") == "No" && Enemy != null)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 50);
            FameGainLoss(Enemy.transform.position, "+ 50", "w");
            Fame.GetComponent<Animator>().Play("GotFame");
            // Setting the flag to an empty string makes sure the bonus is paid only once;
            // achievement 9 tests the same flag on the frames before the next scene loads.
            PlayerPrefs.SetString("InnocentDiedBefore", "");
        }
    }

    /// <summary>
    /// One button for the elf ears, price 1000 Fame. The first press buys it if Fame is high
    /// enough; every later press switches it between worn and not worn. Buying does not put it on,
    /// so a second press is needed. At most one head item is worn at a time, so putting this on
    /// writes "No" to all twelve other Enabled prefs and shows their disabled sprites.
    /// </summary>
    public void cElfEars()
    {
        // A purchase with too little Fame does nothing at all: no sound, no change. For example,
        // Fame 900 leaves everything as it is.
        if (PlayerPrefs.GetString("BoughtElfEars") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 1000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                // Worked example: with Fame 1200, buying leaves 200 and sets BoughtElfEars to
                // "Yes"; LateUpdate then hides the price label.
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 1000);
                PlayerPrefs.SetString("BoughtElfEars", "Yes");

            }
        }
        else
        {

            // Once the item is owned, every press clicks, whether it puts the item on or takes it
            // off.
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            // Any value other than "Yes", including an unset pref, counts as not worn, so the
            // first press after buying puts the item on.
            if (PlayerPrefs.GetString("ElfEarsEnabled") != "Yes")
            {
                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[0];
                PlayerPrefs.SetString("ElfEarsEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                // Index 1 to 13 of the disabled sprites match the other items; index 0 is skipped
                // because this button's own sprite was just set to enabled.
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else 
            {
                // Taking the item off touches only its own pref and sprite; no other item is put
                // on.
                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Same buy-then-toggle button as cElfEars, for the ears at 1500 Fame, using sprite index 1.
    /// With Fame 2000, buying leaves 500.
    /// </summary>
    public void cEars()
    {
        if (PlayerPrefs.GetString("BoughtEars") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 1500)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 1500);
                PlayerPrefs.SetString("BoughtEars", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            // Putting the ears on clears the elf ears as well as the eleven items after it,
            // keeping only one head item worn.
            if (PlayerPrefs.GetString("EarsEnabled") != "Yes")
            {

                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[1];
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("EarsEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                PlayerPrefs.SetString("EarsEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for pruzin at 3000 Fame, sprite index 2. Every other head item's
    /// Enabled pref is set to "No" and its disabled sprite shown when this one goes on.
    /// </summary>
    public void cPruzin()
    {
        if (PlayerPrefs.GetString("BoughtPruzin") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 3000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 3000);
                PlayerPrefs.SetString("BoughtPruzin", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("PruzinEnabled") != "Yes")
            {

                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[2];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                PlayerPrefs.SetString("PruzinEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the santa hat at 3500 Fame, sprite index 3. With Fame 3499 the
    /// purchase silently fails; with 3500 it succeeds and leaves 0.
    /// </summary>
    public void cSantaHat()
    {
        if (PlayerPrefs.GetString("BoughtSantaHat") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 3500)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 3500);
                PlayerPrefs.SetString("BoughtSantaHat", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("SantaHatEnabled") != "Yes")
            {

                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[3];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                PlayerPrefs.SetString("SantaHatEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the diadema at 5000 Fame, sprite index 4. Putting it on clears
    /// the other twelve head items in prefs and on their buttons.
    /// </summary>
    public void cDiadema()
    {
        if (PlayerPrefs.GetString("BoughtDiadema") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 5000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 5000);
                PlayerPrefs.SetString("BoughtDiadema", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("DiademaEnabled") != "Yes")
            {

                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[4];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                PlayerPrefs.SetString("DiademaEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the horse mask at 10000 Fame, sprite index 5. Same
    /// one-item-at-a-time rule as the other head items.
    /// </summary>
    public void cHorseMask()
    {
        if (PlayerPrefs.GetString("BoughtHorseMask") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 10000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 10000);
                PlayerPrefs.SetString("BoughtHorseMask", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("HorseMaskEnabled") != "Yes")
            {

                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[5];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");

                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the witch hat at 15000 Fame, sprite index 6.
    /// </summary>
    public void cWitchHat()
    {
        if (PlayerPrefs.GetString("BoughtWitchHat") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 15000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 15000);
                PlayerPrefs.SetString("BoughtWitchHat", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("WitchHatEnabled") != "Yes")
            {

                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[6];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                PlayerPrefs.SetString("WitchHatEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the gold item at 25000 Fame. It is the only item with two button
    /// sprites, indices 7 and 8, and both change together when it is put on or taken off.
    /// </summary>
    public void cGoldFp()
    {
        if (PlayerPrefs.GetString("BoughtGoldFp") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 25000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 25000);
                PlayerPrefs.SetString("BoughtGoldFp", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("GoldFpEnabled") != "Yes")
            {
                // Both gold parts share the single GoldFpEnabled pref, so they cannot be worn
                // apart.
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[8];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");


                // The list skips indices 7 and 8, which belong to this item and were just set to
                // enabled.
                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                PlayerPrefs.SetString("GoldFpEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the totem mask at 30000 Fame, sprite index 9, the most expensive
    /// head item.
    /// </summary>
    public void cTotemMask()
    {
        if (PlayerPrefs.GetString("BoughtTotemMask") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 30000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 30000);
                PlayerPrefs.SetString("BoughtTotemMask", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("TotemMaskEnabled") != "Yes")
            {

                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[9];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the aqua mask at 8000 Fame, sprite index 10. Note its keys are
    /// BoughtAqua and AquaEnabled, not built from the method name.
    /// </summary>
    public void cAquaMask()
    {
        if (PlayerPrefs.GetString("BoughtAqua") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 8000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 8000);
                PlayerPrefs.SetString("BoughtAqua", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("AquaEnabled") != "Yes")
            {

                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[10];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                PlayerPrefs.SetString("AquaEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the horns at 20000 Fame, sprite index 11.
    /// </summary>
    public void cHorns()
    {
        if (PlayerPrefs.GetString("BoughtHorns") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 20000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 20000);
                PlayerPrefs.SetString("BoughtHorns", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("HornsEnabled") != "Yes")
            {

                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[11];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "No");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                PlayerPrefs.SetString("HornsEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the robot at 22000 Fame, sprite index 12.
    /// </summary>
    public void cRobot()
    {
        if (PlayerPrefs.GetString("BoughtRobot") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 22000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 22000);
                PlayerPrefs.SetString("BoughtRobot", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("RobotEnabled") != "Yes")
            {

                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[12];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "Yes");
                //turn the rest off
                PlayerPrefs.SetString("SnakesEnabled", "No");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
            }
            else
            {
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];
                PlayerPrefs.SetString("RobotEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the snakes at 28000 Fame, sprite index 13, the last entry in the
    /// sprite arrays.
    /// </summary>
    public void cSnakes()
    {
        if (PlayerPrefs.GetString("BoughtSnakes") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 28000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 28000);
                PlayerPrefs.SetString("BoughtSnakes", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("SnakesEnabled") != "Yes")
            {

                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[13];
                PlayerPrefs.SetString("EarsEnabled", "No");
                PlayerPrefs.SetString("ElfEarsEnabled", "No");
                PlayerPrefs.SetString("PruzinEnabled", "No");
                PlayerPrefs.SetString("SantaHatEnabled", "No");
                PlayerPrefs.SetString("DiademaEnabled", "No");
                PlayerPrefs.SetString("HorseMaskEnabled", "No");
                PlayerPrefs.SetString("WitchHatEnabled", "No");
                PlayerPrefs.SetString("GoldFpEnabled", "No");
                PlayerPrefs.SetString("TotemMaskEnabled", "No");
                PlayerPrefs.SetString("AquaEnabled", "No");
                PlayerPrefs.SetString("HornsEnabled", "No");
                PlayerPrefs.SetString("RobotEnabled", "No");
                PlayerPrefs.SetString("SnakesEnabled", "Yes");


                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[0];
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[1];
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[2];
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[3];
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[4];
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[5];
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[6];
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[7];
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[8];
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[9];
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[10];
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[11];
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[12];

            }
            else
            {
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesDisabled[13];
                PlayerPrefs.SetString("SnakesEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Buy-then-toggle button for the rainbow bullet trail at 5000 Fame. Trails form their own
    /// group: choosing one clears the heart and shadow trails but leaves head items alone. No
    /// sprite changes here; LateUpdate shows the choice through the trail particle's opacity.
    /// </summary>
    public void cRainbowBullet()
    {
        if (PlayerPrefs.GetString("BoughtRainbowBullet") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 5000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 5000);
                PlayerPrefs.SetString("BoughtRainbowBullet", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("RainbowBulletEnabled") != "Yes")
            {
                PlayerPrefs.SetString("RainbowBulletEnabled", "Yes");
                PlayerPrefs.SetString("HeartBulletEnabled", "No");
                PlayerPrefs.SetString("ShadowBulletEnabled", "No");
            }
            else
            {
                PlayerPrefs.SetString("RainbowBulletEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Heart trail, 8000 Fame, same rules as cRainbowBullet: putting it on clears the rainbow and
    /// shadow trails, pressing again takes it off.
    /// </summary>
    public void cHeartBullet()
    {
        if (PlayerPrefs.GetString("BoughtHeartBullet") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 8000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 8000);
                PlayerPrefs.SetString("BoughtHeartBullet", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("HeartBulletEnabled") != "Yes")
            {
                PlayerPrefs.SetString("HeartBulletEnabled", "Yes");
                PlayerPrefs.SetString("RainbowBulletEnabled", "No");
                PlayerPrefs.SetString("ShadowBulletEnabled", "No");
            }
            else
            {
                PlayerPrefs.SetString("HeartBulletEnabled", "No");
            }
        }

    }

    /// <summary>
    /// Shadow trail, 10000 Fame, same rules as the other two trails.
    /// </summary>
    public void cShadowBullet()
    {
        if (PlayerPrefs.GetString("BoughtShadowBullet") != "Yes")
        {
            if (PlayerPrefs.GetInt("Fame") >= 10000)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                {
                    purchaseSound.Play();
                }
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 10000);
                PlayerPrefs.SetString("BoughtShadowBullet", "Yes");
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }

            if (PlayerPrefs.GetString("ShadowBulletEnabled") != "Yes")
            {
                PlayerPrefs.SetString("ShadowBulletEnabled", "Yes");
                PlayerPrefs.SetString("HeartBulletEnabled", "No");
                PlayerPrefs.SetString("RainbowBulletEnabled", "No");
            }
            else
            {
                PlayerPrefs.SetString("ShadowBulletEnabled", "No");
            }
        }
    }

    /// <summary>
    /// Starts a real-money purchase of the 5-life pack. Nothing is granted here; the result comes
    /// back through OnPurchaseSucceded or OnPurchaseFailed. The SKU string must match the one in
    /// OnPurchaseSucceded's switch.
    /// </summary>
    public void buy5lives()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        _processingPayment = true;
        OpenIAB.purchaseProduct("5_lives");

    }

    /// <summary>
    /// Starts the 12-life purchase; granted later through givePlayer12Lives if the store confirms
    /// it.
    /// </summary>
    public void buy12lives()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        _processingPayment = true;
        OpenIAB.purchaseProduct("12_lives");

    }

    /// <summary>
    /// Starts the 50-life purchase; granted later through givePlayer50Lives.
    /// </summary>
    public void buy50lives()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        _processingPayment = true;
        OpenIAB.purchaseProduct("50_lives");

    }

    /// <summary>
    /// Starts the 150-life purchase; granted later through givePlayer150Lives.
    /// </summary>
    public void buy150lives()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        _processingPayment = true;
        OpenIAB.purchaseProduct("150_lives");
    }

    /// <summary>
    /// Starts the 500-life purchase; granted later through givePlayer500Lives.
    /// </summary>
    public void buy500lives()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        _processingPayment = true;
        OpenIAB.purchaseProduct("500_lives");
    }


    /// <summary>
    /// hideShop and showShop switch between the life shop and the buylivescont object, always
    /// showing exactly one of the two.
    /// </summary>
    public void hideShop()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        buylivescont.SetActive(true);
        shop.SetActive(false);
    }

    public void showShop()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        buylivescont.SetActive(false);
        shop.SetActive(true);
    }

    /// <summary>
    /// Toggles the customize panel based on its current active state. Opening it hides both
    /// buylivescont and Hide; closing it shows them again.
    /// </summary>
    public void ShowHideCustomize()
    {

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        if (Customize.activeSelf)
        {
            buylivescont.SetActive(true);
            Hide.SetActive(true);


            Customize.SetActive(false);

        }
        else
        {
            
            buylivescont.SetActive(false);
            Hide.SetActive(false);


            Customize.SetActive(true);
        }

    }

    /// <summary>
    /// Toggles the FPS display and keeps FpsOn matching its active state.
    /// </summary>
    public void ShowFPS()
    {
        if (!FpsOn) //If the FPS is currently off.
        {
            FPS.SetActive(true);
            FpsOn = true;
        }
        else if (FpsOn) //If the FPS is currently on.
        {
            FPS.SetActive(false);
            FpsOn = false;
        }
    }



    /// <summary>
    /// Grant for the 5-life pack, reached through SendMessage from OnPurchaseSucceded. Lives and
    /// Fame are written to prefs first, so the grant stands even if the analytics call below fails.
    /// The pack adds 5 lives and 1200 Fame.
    /// </summary>
    public void givePlayerFiveLives()
    {
        PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 5);
        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 1200);

        // Fetches the player's profile only to get the nickname for the analytics event; errors go
        // to the shared heroicLabs.error callback.
        heroicLabs.session.Gamer((Gamer success) =>
        {
            string eventName = "Buying Lives";
            var descriptionDict = new Dictionary<string, object>();
            // The whole message, nickname included, is the dictionary key and the value is null,
            // so each player sends a differently named parameter under the one event name.
            descriptionDict.Add("Player " + success.Nickname + " bought 5 lives pack.", null);
            Analytics.CustomEvent(eventName, descriptionDict);
        }, heroicLabs.error);

    }

    /// <summary>
    /// 12-life grant: adds 12 lives and 2400 Fame, then sends the same analytics event as the other
    /// packs.
    /// </summary>
    public void givePlayer12Lives()
    {
        PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 12);
        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 2400);

        heroicLabs.session.Gamer((Gamer success) =>
        {
            string eventName = "Buying Lives";
            var descriptionDict = new Dictionary<string, object>();
            descriptionDict.Add("Player " + success.Nickname + " bought 12 lives pack.", null);
            Analytics.CustomEvent(eventName, descriptionDict);
        }, heroicLabs.error);
    }

    /// <summary>
    /// 50-life grant: adds 50 lives and 10000 Fame.
    /// </summary>
    public void givePlayer50Lives()
    {

        PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 50);
        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 10000);


        heroicLabs.session.Gamer((Gamer success) =>
        {
            string eventName = "Buying Lives";
            var descriptionDict = new Dictionary<string, object>();
            descriptionDict.Add("Player " + success.Nickname + " bought 50 lives pack.", null);
            Analytics.CustomEvent(eventName, descriptionDict);
        }, heroicLabs.error);
    }

    /// <summary>
    /// 150-life grant: adds 150 lives and 25000 Fame.
    /// </summary>
    public void givePlayer150Lives()
    {
        PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 150);
        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 25000);

        heroicLabs.session.Gamer((Gamer success) =>
        {
            string eventName = "Buying Lives";
            var descriptionDict = new Dictionary<string, object>();
            descriptionDict.Add("Player " + success.Nickname + " bought 150 lives pack.", null);
            Analytics.CustomEvent(eventName, descriptionDict);
        }, heroicLabs.error);
    }

    /// <summary>
    /// 500-life grant: adds 500 lives and 1000000 Fame, the "MILLION FP" named in the shop labels.
    /// </summary>
    public void givePlayer500Lives()
    {
        PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 500);
        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 1000000);

        heroicLabs.session.Gamer((Gamer success) =>
        {
            string eventName = "Buying Lives";
            var descriptionDict = new Dictionary<string, object>();
            descriptionDict.Add("Player " + success.Nickname + " bought 500 lives pack.", null);
            Analytics.CustomEvent(eventName, descriptionDict);
        }, heroicLabs.error);
    }


    /// <summary>
    /// Button for the death screen and the round-end notice. On the death screen it spends one life
    /// to replay from the saved score, difficulty and wave, or opens the life shop when no lives
    /// are left. On the round-end notice it always opens the shop.
    /// </summary>
    public void Continue()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        if (DeathScreen.activeSelf)
        {
            // Lives of exactly 0 or below go to the shop, so the count is never decremented past 0
            // here.
            if (PlayerPrefs.GetInt("Lives") > 0)
            {
                if (GameObject.Find("LoadingScreen") != null)
                {
                    GameObject.Find("LoadingScreen").SendMessage("ShowLS");
                }
                // The writes below still run in this same call. Score comes back from LastScore,
                // which Update saved before zeroing Score, and Difficulty and Wave go back to the
                // values captured when the death screen opened.
                Application.LoadLevel("Game");
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("LastScore"));
                PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
                PlayerPrefs.SetFloat("Difficulty", difficultyToRestore);
                // The new scene's Awake adds one to this wave, and 0.05 to the restored
                // difficulty.
                PlayerPrefs.SetInt("Wave", waveToRestore);
            }
            else
            {
                showShop();
            }
        }
        // Tested separately, so if both screens were active the shop would be shown after the
        // reload was started.
        if (restartNotification.activeSelf)
        {
            showShop();
        }
    }

    void Awake() // I needed to do it in Awake, so the Enemies will know which background is selected. NOTE: Awake happens before Start.
    {
        // Each load of the Game scene counts as one wave. Bottles and other scenes leave Wave
        // alone.
        if (Application.loadedLevelName == "Game")
        {
            PlayerPrefs.SetInt("Wave", PlayerPrefs.GetInt("Wave") + 1);
        }

        // The label fields are optional here, so scenes without the wave display can still use
        // this component.
        if (DeulNum != null)
        {
            DeulNum.text = PlayerPrefs.GetInt("Wave").ToString();
        }
        if (DeulNumSh != null)
        {
            DeulNumSh.text = PlayerPrefs.GetInt("Wave").ToString();
        }


        bulletLastPosition = new Vector2(0, 0);
        enemyBulletLastPosition = new Vector2(0, 0);

        // Gives achievement 15 one second of scaled time after its other conditions first hold.
        AchievementTimer = 1f;
        // The bottles scene always starts with default ammo. The chosen type is saved in
        // RememberAmmoType, and Update puts it back once the player dies there.
        if (Application.loadedLevelName == "Bottles")
        {
            PlayerPrefs.SetString("RememberAmmoType", PlayerPrefs.GetString("CurrentAmmo"));
            PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        }

        // New random RGB for the mood overlay each load, keeping its alpha from the scene.
        Mood.GetComponent<SpriteRenderer>().color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Mood.GetComponent<SpriteRenderer>().color.a);

        // Random.Range with ints excludes the upper bound, so values 0 to 4 are possible and slow
        // motion is armed in one load out of five.
        if (Random.Range(0, 5) == 0)
        {
            WillHappen = true;
        }

        // Undoes any slow or near-zero time scale left from the previous scene, such as level-up's
        // 1e-08 or the bullet slowdown.
        Time.timeScale = 1f;

        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            Reload.Play();
        }

        if (Application.loadedLevelName == "Game")
        {
            if (Enemy != null)
            {
                // Random.Range(0, n) gives 0 to n-1, so levels 1 to 3 always get enemy 0, levels 4
                // to 6 get enemy 0 or 1, and level 7 and up get 0, 1 or 2. These match the enemy
                // unlock messages at levels 4 and 7.
                if (PlayerPrefs.GetInt("LVL") < 4) //1-3
                {
                    Enemies[Random.Range(0, 1)].SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") >= 4 && PlayerPrefs.GetInt("LVL") < 7) //4-6
                {
                    Enemies[Random.Range(0, 2)].SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") >= 7) //7+
                {
                    Enemies[Random.Range(0, 3)].SetActive(true);
                }
            }
            // Only the first active enemy is recorded, testing index 0, then 1, then 2.
            if (Enemies[0].gameObject.activeSelf)
            {
                FirstEnemy = true;
            }
            else if (Enemies[1].gameObject.activeSelf)
            {
                SecondEnemy = true;
            }
            else if (Enemies[2].gameObject.activeSelf)
            {
                ThirdEnemy = true;
            }
        }

        // Picks any background, since the int upper bound is exclusive. In the Game scene the
        // music block below assumes indices 0 to 5 exist.
        Backgrounds[Random.Range(0, Backgrounds.Length)].SetActive(true);
        // Each channel lands between 0.2 and 0.5, and alpha between 0.1 and 0.5.
        CameraObj.GetComponent<Camera>().backgroundColor = new Color(Random.Range(0.2f, 0.5f), Random.Range(0.2f, 0.5f), Random.Range(0.2f, 0.5f), Random.Range(0.1f, 0.5f));
        // Any value other than "No", including an unset pref, counts as a first game: it resets
        // experience, level, skills and difficulty once, then marks the flag.
        if (PlayerPrefs.GetString("FirstGame") != "No")
        {
            PlayerPrefs.SetFloat("EXP", 0.1f);
            PlayerPrefs.SetInt("LVL", 1);
            PlayerPrefs.SetInt("Luck", 0);
            PlayerPrefs.SetInt("Speed", 0);
            PlayerPrefs.SetFloat("Difficulty", 1f);
            PlayerPrefs.SetString("FirstGame", "No");
        }

        // Caught once here; LateUpdate loops over this array every frame for pitch and pause.
        AllAudioSources = FindObjectsOfType<AudioSource>();

        // Every scene load raises Difficulty by 0.05. After a death it is 0.95, so the next game
        // starts at 1.00, while continuing puts back the saved value and then adds 0.05.
        PlayerPrefs.SetFloat("Difficulty", PlayerPrefs.GetFloat("Difficulty") + 0.05f);

        // Plays the fade-out so each scene opens from the fade overlay.
        if (Fade != null)
        {
            Fade.SetActive(true);
            Fade.GetComponent<Animator>().Play("Fade_Outro");
        }

        if (Reaction != null)
        {
            Reaction.text = "";
        }

        #region Backgrounds
        if (Application.loadedLevelName == "Game")
        {

            // Only one background is active, so only one of these six blocks matches. It starts
            // that track and deactivates the other tracks. When music is muted, no track is
            // started and none is deactivated.
            if (Backgrounds[0].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    RoomBottles.Play();
                    Redeemer.gameObject.SetActive(false);
                    Russia.gameObject.SetActive(false);
                    ChinaWall.gameObject.SetActive(false);
                    London.gameObject.SetActive(false);
                }
            }
            if (Backgrounds[1].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    Redeemer.Play();
                    RoomBottles.gameObject.SetActive(false);
                    Russia.gameObject.SetActive(false);
                    ChinaWall.gameObject.SetActive(false);
                    London.gameObject.SetActive(false);
                }
            }
            // Background 2 reuses the RoomBottles track, the same as background 0.
            if (Backgrounds[2].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    RoomBottles.Play();
                    Redeemer.gameObject.SetActive(false);
                    Russia.gameObject.SetActive(false);
                    ChinaWall.gameObject.SetActive(false);
                    London.gameObject.SetActive(false);
                }
            }
            if (Backgrounds[3].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    Russia.Play();
                    RoomBottles.gameObject.SetActive(false);
                    Redeemer.gameObject.SetActive(false);
                    ChinaWall.gameObject.SetActive(false);
                    London.gameObject.SetActive(false);
                }
            }
            if (Backgrounds[4].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    ChinaWall.Play();
                    RoomBottles.gameObject.SetActive(false);
                    Redeemer.gameObject.SetActive(false);
                    Russia.gameObject.SetActive(false);
                    London.gameObject.SetActive(false);
                }
            }
            if (Backgrounds[5].gameObject.activeSelf)
            {
                if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
                {
                    London.Play();
                    ChinaWall.gameObject.SetActive(false);
                    Redeemer.gameObject.SetActive(false);
                    Russia.gameObject.SetActive(false);
                    RoomBottles.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Outside the Game scene, the music comes from a scene object named "Music", which
            // must exist when music is not muted.
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Music")
            {
                GameObject.Find("Music").GetComponent<AudioSource>().Play();
            }
        }
        #endregion
    }




    #region LateUpdate




    /// <summary>
    /// Runs after all Update calls each frame. It redraws the customize UI and worn items from
    /// prefs, reads the swipe gestures, runs the chance slow motion, and applies pause and time
    /// scale to sounds. The swipe readers use the y1, y2 and dist fields, which are shared between
    /// the round-end and death-screen cases.
    /// </summary>
    void LateUpdate()
    {
        #region Customize
        // Price labels of owned items are hidden every frame; none is ever shown again from here,
        // since ownership is never reset in this code.
        if (Application.loadedLevelName == "Game")
        {
            //Texts
            if (PlayerPrefs.GetString("BoughtElfEars") == "Yes")
            {
                elftext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtEars") == "Yes")
            {
                earstext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtPruzin") == "Yes")
            {
                pruzintext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtSantaHat") == "Yes")
            {
                santatext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtDiadema") == "Yes")
            {
                diatext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtHorseMask") == "Yes")
            {
                hortext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtWitchHat") == "Yes")
            {
                witchtext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtGoldFp") == "Yes")
            {
                goldfptext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtTotemMask") == "Yes")
            {
                totemtext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtAqua") == "Yes")
            {
                aquatext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtHorns") == "Yes")
            {
                hornstext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtRobot") == "Yes")
            {
                robotext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtSnakes") == "Yes")
            {
                snakestext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtRainbowBullet") == "Yes")
            {
                rainbtext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtHeartBullet") == "Yes")
            {
                hearttext.SetActive(false);
            }
            if (PlayerPrefs.GetString("BoughtShadowBullet") == "Yes")
            {
                shadowtext.SetActive(false);
            }

            //Customize buttons
            if (PlayerPrefs.GetString("ElfEarsEnabled") == "Yes")
            {
                // Only worn items get their enabled sprite here. Disabled sprites are set by the
                // toggle buttons, so a button's look depends on those methods having run once in
                // the scene.
                elfEars.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[0];
            }
            if (PlayerPrefs.GetString("EarsEnabled") == "Yes")
            {
                ears.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[1];
            }
            if (PlayerPrefs.GetString("PruzinEnabled") == "Yes")
            {
                pruzin.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[2];
            }
            if (PlayerPrefs.GetString("SantaHatEnabled") == "Yes")
            {
                santahat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[3];
            }
            if (PlayerPrefs.GetString("DiademaEnabled") == "Yes")
            {
                diadema.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[4];
            }
            if (PlayerPrefs.GetString("HorseMaskEnabled") == "Yes")
            {
                horsemask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[5];
            }
            if (PlayerPrefs.GetString("WitchHatEnabled") == "Yes")
            {
                witchhat.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[6];
            }
            if (PlayerPrefs.GetString("GoldFpEnabled") == "Yes")
            {
                goldfp1.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[7];
            }
            if (PlayerPrefs.GetString("GoldFpEnabled") == "Yes")
            {
                goldfp2.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[8];
            }
            if (PlayerPrefs.GetString("TotemMaskEnabled") == "Yes")
            {
                totemmask.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[9];
            }
            if (PlayerPrefs.GetString("AquaEnabled") == "Yes")
            {
                aquamsk.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[10];
            }
            if (PlayerPrefs.GetString("HornsEnabled") == "Yes")
            {
                horns.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[11];
            }
            if (PlayerPrefs.GetString("RobotEnabled") == "Yes")
            {
                robot.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[12];
            }
            if (PlayerPrefs.GetString("SnakesEnabled") == "Yes")
            {
                snakes.GetComponent<SpriteRenderer>().sprite = CustomizeSpritesEnabled[13];
            }
            // The chosen trail's particles get full opacity; the rainbow one otherwise drops to
            // 0.03 and the heart and shadow ones to 0.3, so unworn trails stay faintly visible.
            if (PlayerPrefs.GetString("RainbowBulletEnabled") == "Yes")
            {
                rainbowbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                rainbowbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0.03f);
            }
            if (PlayerPrefs.GetString("HeartBulletEnabled") == "Yes")
            {
                heartbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                heartbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0.3f);
            }
            if (PlayerPrefs.GetString("ShadowBulletEnabled") == "Yes")
            {
                shadowbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                shadowbul.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0.3f);
            }
        }
        // Each worn item is shown on two objects, likely the two duellists' copies. Objects are
        // set every frame, so a change in prefs shows on the next frame.
        if (Application.loadedLevelName == "Game")
        {
            if (PlayerPrefs.GetString("ElfEarsEnabled") == "Yes")
            {
                elfelf.SetActive(true);
                elfelf2.SetActive(true);
            }
            else
            {
                elfelf.SetActive(false);
                elfelf2.SetActive(false);
            }
            if (PlayerPrefs.GetString("EarsEnabled") == "Yes")
            {
                earsears.SetActive(true);
                earsears2.SetActive(true);
            }
            else
            {
                earsears.SetActive(false);
                earsears2.SetActive(false);
            }
            if (PlayerPrefs.GetString("PruzinEnabled") == "Yes")
            {
                pruzinpruzin.SetActive(true);
                pruzinpruzin2.SetActive(true);
            }
            else
            {
                pruzinpruzin.SetActive(false);
                pruzinpruzin2.SetActive(false);
            }
            if (PlayerPrefs.GetString("SantaHatEnabled") == "Yes")
            {
                santasanta.SetActive(true);
                santasanta2.SetActive(true);
            }
            else
            {
                santasanta.SetActive(false);
                santasanta2.SetActive(false);
            }
            if (PlayerPrefs.GetString("DiademaEnabled") == "Yes")
            {
                diadia.SetActive(true);
                diadia2.SetActive(true);
            }
            else
            {
                diadia.SetActive(false);
                diadia2.SetActive(false);
            }
            if (PlayerPrefs.GetString("HorseMaskEnabled") == "Yes")
            {
                horhor.SetActive(true);
                horhor2.SetActive(true);
            }
            else
            {
                horhor.SetActive(false);
                horhor2.SetActive(false);
            }
            if (PlayerPrefs.GetString("WitchHatEnabled") == "Yes")
            {
                witchwitch.SetActive(true);
                witchwitch2.SetActive(true);
            }
            else
            {
                witchwitch.SetActive(false);
                witchwitch2.SetActive(false);
            }
            // The gold item drives four objects from the one GoldFpEnabled pref.
            if (PlayerPrefs.GetString("GoldFpEnabled") == "Yes")
            {
                gol1.SetActive(true);
                gol12.SetActive(true);
                gol2.SetActive(true);
                gol22.SetActive(true);
            }
            else
            {
                gol1.SetActive(false);
                gol12.SetActive(false);
                gol2.SetActive(false);
                gol22.SetActive(false);
            }

            if (PlayerPrefs.GetString("TotemMaskEnabled") == "Yes")
            {
                totmsk.SetActive(true);
                totmsk2.SetActive(true);
            }
            else
            {
                totmsk.SetActive(false);
                totmsk2.SetActive(false);
            }
            if (PlayerPrefs.GetString("AquaEnabled") == "Yes")
            {
                aquams.SetActive(true);
                aquams2.SetActive(true);
            }
            else
            {
                aquams.SetActive(false);
                aquams2.SetActive(false);
            }
            if (PlayerPrefs.GetString("HornsEnabled") == "Yes")
            {
                horn.SetActive(true);
                horn2.SetActive(true);
            }
            else
            {
                horn.SetActive(false);
                horn2.SetActive(false);
            }
            if (PlayerPrefs.GetString("RobotEnabled") == "Yes")
            {
                robo.SetActive(true);
                robo2.SetActive(true);
            }
            else
            {
                robo.SetActive(false);
                robo2.SetActive(false);
            }
            if (PlayerPrefs.GetString("SnakesEnabled") == "Yes")
            {
                snake.SetActive(true);
                snake2.SetActive(true);
            }
            else
            {
                snake.SetActive(false);
                snake2.SetActive(false);
            }
        }
        #endregion

        #region Next Duel Button

        // While the round-end notice is up, an upward swipe of at least 60 screen pixels starts
        // the next duel. Touch platforms read the first touch; the Windows editor and player read
        // the left mouse button.
        if (restartNotification != null)
        {
            if (restartNotification.activeSelf)
            {
                // On any other platform, such as the macOS editor, no swipe is read here and only
                // the button path can move on.
                if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                {
                    if (Input.touchCount > 0)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began) // If player launch Touch.
                        {
                            y1 = Input.GetTouch(0).position.y; // Obtain screen coords.
                        }
                        if (Input.GetTouch(0).phase == TouchPhase.Ended) // If player lift touch from touchscreen.
                        {
                            y2 = Input.GetTouch(0).position.y; // Obtain position coords.
                            // A press or release at exactly y = 0 leaves dist unchanged from the
                            // previous swipe.
                            if (y1 != 0 && y2 != 0)
                            {
                                dist = (y2 - y1); // Calculate distance.
                            }
                            // Worked example: press at y = 100, release at y = 180 gives dist 80
                            // and loads the next duel. A downward swipe gives a negative dist and
                            // does nothing.
                            if (dist >= 60) // If distance is more than or equal to 60px.
                            {
                                NextDuelButton(); // Restart scene.
                            }
                        }
                    }
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    if (Input.GetMouseButtonDown(0)) // If player presses any mousebutton.
                    {
                        y1 = Input.mousePosition.y; // Obtain screen coords.
                    }
                    if (Input.GetMouseButtonUp(0)) // If player release mousebutton.
                    {
                        y2 = Input.mousePosition.y; // Obtain position coords.
                        if (y1 != 0 && y2 != 0)
                        {
                            dist = (y2 - y1); // Calculate distance.
                        }
                        if (dist >= 60) // If distance is more than or equal to 60px.
                        {
                            NextDuelButton(); // Restart scene.
                        }
                    }
                }
            }
        }
        #endregion
        #region Restart/Quit
        //New restart.
        if (DeathScreen != null && DeathScreen.activeSelf)
        {
            // Same upward-swipe test as above, but on the death screen it spends a life like
            // Continue does, without Continue's click sound.
            if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {

                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) // If player launch Touch.
                    {
                        y1 = Input.GetTouch(0).position.y; // Obtain screen coords.
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) // If player lift touch from touchscreen.
                    {
                        y2 = Input.GetTouch(0).position.y; // Obtain position coords.
                        if (y1 != 0 && y2 != 0)
                        {
                            dist = (y2 - y1); // Calculate distance.
                        }
                        if (dist >= 60) // If distance is more than or equal to 60px.
                        {
                            // With 0 lives the swipe opens the shop instead. The branch below
                            // repeats Continue's restore of LastScore, Difficulty and Wave, so any
                            // change to that restore has to be made in all three places.
                            if (PlayerPrefs.GetInt("Lives") > 0)
                            {
                                if (GameObject.Find("LoadingScreen") != null)
                                {
                                    GameObject.Find("LoadingScreen").SendMessage("ShowLS");
                                }
                                Application.LoadLevel("Game");
                                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("LastScore"));
                                PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
                                PlayerPrefs.SetFloat("Difficulty", difficultyToRestore);
                                PlayerPrefs.SetInt("Wave", waveToRestore);
                            }
                            else
                            {
                                showShop();
                            }

                        }
                    }
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Input.GetMouseButtonDown(0)) // If player presses any mousebutton.
                {
                    y1 = Input.mousePosition.y; // Obtain screen coords.
                }
                if (Input.GetMouseButtonUp(0)) // If player release mousebutton.
                {
                    y2 = Input.mousePosition.y; // Obtain position coords.
                    if (y1 != 0 && y2 != 0)
                    {
                        dist = (y2 - y1); // Calculate distance.
                    }
                    if (dist >= 60) // If distance is more than or equal to 60px.
                    {
                        if (PlayerPrefs.GetInt("Lives") > 0)
                        {
                            if (GameObject.Find("LoadingScreen") != null)
                            {
                                GameObject.Find("LoadingScreen").SendMessage("ShowLS");
                            }
                            Application.LoadLevel("Game");
                            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("LastScore"));
                            PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") - 1);
                            PlayerPrefs.SetFloat("Difficulty", difficultyToRestore);
                            PlayerPrefs.SetInt("Wave", waveToRestore);
                        }
                        else
                        {
                            showShop();
                        }

                    }
                }
            }
        }
        #endregion
        // Unguarded by scene, so Level and Difficulty must be assigned in every scene that uses
        // this component. Difficulty shows two decimals, such as 1.05.
        Level.text = PlayerPrefs.GetInt("LVL").ToString();
        Difficulty.text = PlayerPrefs.GetFloat("Difficulty").ToString("0.00");


        #region SlowMo
        // Slow motion only runs in scenes where Awake armed it (one load in five) and an enemy
        // exists.
        if (WillHappen && Enemy != null)
        {
            // While either side is dead and the game is not paused, time runs at a quarter speed.
            // SlomoTimer drains by scaled time, so a value of 1 lasts about 4 real seconds.
            if ((Player.Dead || Enemy.Dead) && !Pause && SlomoTimer > 0)
            {
                Slowmo = true;
                SlomoTimer -= Time.deltaTime;
                Time.timeScale = 0.25f;
            }
            else if (SlomoTimer <= 0 && !Pause)
            {
                // After the timer runs out, time speeds up by 2 times the scaled frame time each
                // frame. Once it passes 1 it is pinned back to 1 and the timer refills from
                // SlomoTimerReset.
                if (Time.timeScale < 1)
                {
                    Time.timeScale += 2f * Time.deltaTime;
                }
                if (Time.timeScale > 1)
                {
                    if (!Pause)
                    {
                        Time.timeScale = 1;
                    }
                    SlomoTimer = SlomoTimerReset;
                    Slowmo = false;
                }
            }
        }
        #endregion
        #region Pausing the sounds.
        // Every cached sound except the one named "Music" follows the time scale in pitch, so slow
        // motion deepens effects. When Pause is set, those same sounds pause; music keeps playing,
        // and every sound is unpaused on any frame where Pause is false.
        foreach (AudioSource sound in AllAudioSources)
        {
            if (sound.name != "Music")
            {
                sound.pitch = Time.timeScale;
            }


            if (Pause && sound.name != "Music")
            {
                sound.Pause();
            }
            else
            {
                sound.UnPause();
            }
        }

        // The music fades by deltaTime/10 per frame, about 0.1 per second at normal speed, so full
        // volume reaches silence in roughly ten seconds. It fades slower during slow motion.
        if (Application.loadedLevelName == "Game" && Player.Dead)
        {
            GameObject.Find("Music").GetComponent<AudioSource>().volume -= Time.deltaTime / 10f;
        }

        #endregion
    }

    /// <summary>
    /// Called on every Update while Language is "Russian". It swaps each active Text whose content
    /// exactly matches an English string. Translated texts no longer match, so repeated calls leave
    /// them alone, and texts that become active later are caught on the next frame.
    /// </summary>
    void TranslateToRussian()
    {
        Texts = FindObjectsOfType<Text>();
        foreach (Text text in Texts)
        {
            // Matching is exact, including case, punctuation and "\n" breaks, so an English label
            // changed in the scene must be changed here too or it stays in English.
            switch (text.text)
            {
                case "ANTIGRAV AMMO":
                    text.text = "АНТИГРАВИ ПУЛИ";
                    break;
                case "RAZOR AMMO":
                    text.text = "РАЗРЫВНЫЕ ПУЛИ";
                    break;
                case "INSTANT AMMO":
                    text.text = "МГНОВЕННЫЕ ПУЛИ";
                    break;
                case "ABSORBING AMMO":
                    text.text = "ПОГЛОЩАЮЩИЕ ПУЛИ";
                    break;
                // The life-pack buttons and "DEFEAT" also change font size so the longer text
                // fits.
                case "BUY 5 LIVES\n& 1200 FP":
                    text.text = "КУПИТЬ 5 ЖИЗНЕЙ\nИ 1200 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 12 LIVES\n& 2400 FP":
                    text.text = "КУПИТЬ 12 ЖИЗНЕЙ\nИ 2400 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 50 LIVES\n& 10000 FP":
                    text.text = "КУПИТЬ 50 ЖИЗНЕЙ\nИ 10000 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 150 LIVES\n& 25000 FP":
                    text.text = "КУПИТЬ 150 ЖИЗНЕЙ\nИ 25000 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 500 LIVES\n& MILLION FP":
                    text.text = "КУПИТЬ 500 ЖИЗНЕЙ\nИ МИЛЛИОН FP";
                    text.fontSize = 14;
                    break;
                case "BUY LIVES AND FAME POINTS":
                    text.text = "КУПИТЬ ЖИЗНИ И ОЧКИ СЛАВЫ";
                    break;
                case "GET READY":
                    text.text = "ПРИГОТОВЬСЯ";
                    break;
                case "TO SHOOT SOME BOTTLES":
                    text.text = "СТРЕЛЯТЬ ПО БУТЫЛКАМ";
                    break;
                case "CUSTOMIZE":
                    text.text = "УКРАШЕНИЯ";
                    break;
                case "THE DEUL IS OVER":
                    text.text = "ДУЭЛЬ ОКОНЧЕНА";
                    break;
                case "TAP HERE OR SWIPE UP TO CONTINUE":
                    text.text = "НАЖМИТЕ ЗДЕСЬ ИЛИ ПРОВЕДИТЕ ПО ЭКРАНУ\nСНИЗУ-ВВЕРХ ЧТОБЫ ПРОДОЛЖИТЬ";
                    break;
                case "WATCH VIDEO AND GET FREE LIVES":
                    text.text = "ПОСМОТРЕТЬ ВИДЕО И ПОЛУЧИТЬ БЕСПЛАТНЫЕ ЖИЗНИ";
                    break;
                case "SAVE & QUIT":
                    text.text = "СОХРАНИТЬ\nИ ВЫЙТИ";
                    break;
                case "BUY BULLETS":
                    text.text = "КУПИТЬ ПУЛИ";
                    break;
                case "BULLET SHOP":
                    text.text = "МАГАЗИН ПУЛЬ";
                    break;
                case "SURPRISING OPPONENTS SINCE 1836":
                    text.text = "УДИВЛЯЕМ ОППОНЕНТОВ С 1836 Г.";
                    break;
                case "FAME POINTS AVAILABLE:":
                    text.text = "ОЧКОВ СЛАВЫ В НАЛИЧИИ:";
                    break;
                case "RAZOR\nBULLET":
                    text.text = "РАЗРЫВНАЯ\nПУЛЯ";
                    break;
                case "ABSORBING\nBULLET":
                    text.text = "ПОГЛОЩАЮЩАЯ\nПУЛЯ";
                    break;
                case "ANTIGRAVI\nBULLET":
                    text.text = "АНТИГРАВИ\nПУЛЯ";
                    break;
                case "INSTANT\nBULLET":
                    text.text = "МГНОВЕННАЯ\nПУЛЯ";
                    break;
                case "NORMAL\nBULLET":
                    text.text = "ОБЫЧНАЯ\nПУЛЯ";
                    break;
                case "DEFEAT":
                    text.text = "ПОРАЖЕНИЕ";
                    text.fontSize = 110;
                    break;
                case "QUIT TO MENU":
                    text.text = "ВЫЙТИ\nВ МЕНЮ";
                    break;
                case "BUY LIVES":
                    text.text = "КУПИТЬ\nЖИЗНИ";
                    break;
                case "CONTINUE":
                    text.text = "ОЖИТЬ";
                    break;
                case "PLAY AGAIN":
                    text.text = "ИГРАТЬ\nЗАНОВО";
                    break;
                case "WHAT DO YOU WANT TO IMPROVE?":
                    text.text = "КАКОЙ НАВЫК ВЫ ХОТИТЕ УЛУЧШИТЬ?";
                    break;
                case "LEVEL UP!":
                    text.text = "УРОВЕНЬ ПОЛУЧЕН!";
                    break;
                case "LUCK":
                    text.text = "УДАЧА";
                    break;
                case "BULLET SPEED":
                    text.text = "СКОРОСТЬ ПУЛИ";
                    break;
                case "...MORE TO COME":
                    text.text = "...БУДУТ И ДРУГИЕ";
                    break;
                case "BACK":
                    text.text = "НАЗАД";
                    break;
                case "DIFFICULTY":
                    text.text = "СЛОЖНОСТЬ";
                    break;
                case "LEVEL":
                    text.text = "УРОВЕНЬ";
                    break;
                case "LVL\n02":
                    text.text = "УР.\n02";
                    break;
                case "LVL\n05":
                    text.text = "УР.\n05";
                    break;
                case "LVL\n10":
                    text.text = "УР.\n10";
                    break;
                case "LVL\n12":
                    text.text = "УР.\n12";
                    break;
                case "RAZOR BULLETS UNLOCKED":
                    text.text = "РАЗРЫВНЫЕ ПУЛИ ОТКРЫТЫ";
                    break;
                case "ABSORBING BULLETS UNLOCKED":
                    text.text = "ПОГЛОЩАЮЩИЕ ПУЛИ ОТКРЫТЫ";
                    break;
                case "ANTIGRAVI BULLETS UNLOCKED":
                    text.text = "АНТИГРАВИ ПУЛИ ОТКРЫТЫ";
                    break;
                case "INSTANT BULLETS UNLOCKED":
                    text.text = "МГНОВЕННЫЕ ПУЛИ ОТКРЫТЫ";
                    break;
                case "RAINBOW BULLET TRAIL UNLOCKED":
                    text.text = "ОТКРЫТ РАДУЖНЫЙ СЛЕД ПУЛИ";
                    break;
                case "ENEMY FRANK UNLOCKED":
                    text.text = "ОТКРЫТ НОВЫЙ ВРАГ: ФРЭНК";
                    break;
                case "HORSE MASK UNLOCKED":
                    text.text = "ОТКРЫТА МАСКА ЛОШАДИ";
                    break;
                case "ENEMY GILZA UNLOCKED":
                    text.text = "ОТКРЫТ НОВЫЙ ВРАГ: ГИЛЬЗА";
                    break;

                case "ACHIEVEMENT UNLOCKED!":
                    text.text = "ОТКРЫТО ДОСТИЖЕНИЕ!";
                    break;

                case "IT HAPPENS":
                    text.text = "БЫВАЕТ";
                    break;
                case "Pooli and a bad guy both lost their guns.":
                    text.text = "Пули и плохой парень оба лишились своих пистолетов.";
                    break;
                case "NO ONE TO TELL THE STORY":
                    text.text = "И НЕКОМУ РАССКАЗАТЬ ОБ ЭТОМ";
                    break;
                case "Pooli and a bad guy killed each other.":
                    text.text = "Пули и плохой парень оба погибли.";
                    break;
                case "SUDDENLY,\u00A0DISCO!":
                    text.text = "НЕОЖИДАННО, ДИСКОТЕКА!";
                    break;
                case "Pooli and a bad guy both misfired and a random disco event has started.":
                    text.text = "Пули и плохой парень оба промахнулись и внезапно началась дискотека.";
                    break;
                case "SLIPPERY FLOOR":
                    text.text = "СКОЛЬЗКИЙ ПОЛ";
                    break;
                case "Used device accelerometer while Pooli is dead to drag her body.":
                    text.text = "Использовать акселерометр устройства в то время как Пули мертва.";
                    break;
                case "YOUR DAD WOULD BE PROUD OF YOU":
                    text.text = "ТВОЙ ОТЕЦ ГОРДИЛСЯ БЫ ТОБОЙ";
                    break;
                case "Killed a bad guy.":
                    text.text = "Убить плохого парня.";
                    break;
                case "LET THE BULLETS HIT THE FLOOR!":
                    text.text = "ДА ПРОНЗЯТ ЖЕ ПУЛИ ПОЛ!";
                    break;
                case "Shot the floor.":
                    text.text = "Выстрелить в пол.";
                    break;
                case "THAT AWKWARD MOMENT":
                    text.text = "ЭТОТ НЕЛОВКИЙ МОМЕНТ";
                    break;
                case "Pooli and a bad guy both misfired.":
                    text.text = "У Пули и плохого парня произошли осечки.";
                    break;
                case "YOU WON'T NEED IT ANYMORE":
                    text.text = "ТЕБЕ ЭТО БОЛЬШЕ НЕ ПОНАДОБИТСЯ";
                    break;
                case "Disarm a bad guy when they're already dead.":
                    text.text = "Обезоружить плохого парня в то время как он уже мертв.";
                    break;
                case "HEY! GIVE IT BACK!":
                    text.text = "ЭЙ! ОТДАЙ!";
                    break;
                case "Lose your gun.":
                    text.text = "Потерять пистолет.";
                    break;
                case "IT'S NOT YOUR LUCKY DAY":
                    text.text = "НЕ ТВОЙ ДЕНЬ";
                    break;
                case "Disarm a bad guy.":
                    text.text = "Обезоружить плохого парня.";
                    break;
                case "YOU'RE SO KIND!":
                    text.text = "ЭТО ТАК МИЛО!";
                    break;
                case "Didn't kill an innocent.":
                    text.text = "Не убить невинного.";
                    break;
                case "YOU'RE SUCH A BAD PERSON":
                    text.text = "ТЫ УЖАСНЫЙ ЧЕЛОВЕК";
                    break;
                case "Killed an innocent.":
                    text.text = "Убить невинного.";
                    break;
                case "BABY STEPS: MY FIRST MISFIRE":
                    text.text = "РУК-ВО ДЛЯ 'ЧАЙНИКОВ': ОСЕЧКИ";
                    break;
                case "Tried to shoot too early.":
                    text.text = "Попытаться выстрелить слишком рано.";
                    break;
                case "DEATH IS ONLY THE BEGINNING":
                    text.text = "СМЕРТЬ ЭТО ТОЛЬКО НАЧАЛО";
                    break;
                case "Pooli died.":
                    text.text = "Пули погибла.";
                    break;
                case "BORN TO BE A GUN SLINGER":
                    text.text = "ПРИРОЖДЕННЫЙ СТРЕЛОК";
                    break;
                case "Shoot a bullet, then disarm a bad guy, then kill them.":
                    text.text = "Попасть в пулю, обезоружить плохого парня и после убить его.";
                    break;
                case "LOVE AT FIRST SIGHT":
                    text.text = "ЛЮБОВЬ С ПЕРВОГО ВЗГЛЯДА";
                    break;
                case "Two bullets collided.":
                    text.text = "Попасть во встречную пулю.";
                    break;
                case "WELL, THAT'S LUCKY!":
                    text.text = "ОГО! ВОТ ЭТО УДАЧА!";
                    break;
                case "Misfired, then a bad guy missed.":
                    text.text = "Плохой парень промахнулся после того как у Пули произошла осечка.";
                    break;
                case "BOTTLE CAP'D":
                    text.text = "БЫВАЕТ";
                    break;
                case "Killed by a bottle.":
                    text.text = "Погибнуть от удара бутылкой.";
                    break;
                case "SLICE & DICE":
                    text.text = "БАБАХ!";
                    break;
                case "Unlocked the Razor Bullets.":
                    text.text = "Открыть разрывные пули.";
                    break;
                case "HEADS WILL ROLL":
                    text.text = "ГОЛОВУ С ПЛЕЧ!";
                    break;
                case "Blew of an enemies head.":
                    text.text = "Отсрелить голову плохого парня.";
                    break;
                case "BREAK A LEG":
                    text.text = "СИНЯК БУДЕТ";
                    break;
                case "Blew of an enemies leg.":
                    text.text = "Отсрелить ногу плохого парня.";
                    break;
                case "SHAKE MY STRONG HAND":
                    text.text = "РУКА ПОМОЩИ";
                    break;
                case "Blew of an enemies hand.":
                    text.text = "Отстрелить руку плохого парня.";
                    break;
                case "GET IN MY BELLY":
                    text.text = "ПОЛЕЗАЙ КО МНЕ В ЖИВОТ";
                    break;
                case "Unlocked the Absorbing Bullets.":
                    text.text = "Открыть поглощающие пули.";
                    break;
                case "OM NOM NOM":
                    text.text = "НЯМ НЯМ НЯМ";
                    break;
                case "Swallowed an enemies bullet.":
                    text.text = "Поглотить пулю противника.";
                    break;
                case "BLINK AND YOU'LL MISS IT":
                    text.text = "Я, КАЖЕТСЯ, МОРГНУЛ";
                    break;
                case "Unlocked the Instant Bullets.":
                    text.text = "Открыть мгновенные пули.";
                    break;
                case "THEY DIDN'T SEE IT COMING":
                    text.text = "ИЗ НИОТКУДА";
                    break;
                case "Killed an enemy with an Instant Bullet.":
                    text.text = "Убить плохого парня при помощи мгновенной пули.";
                    break;
                case "SPREAD YOUR WINGS":
                    text.text = "РАСПРАВЬ СВОИ КРЫЛЬЯ";
                    break;
                case "Unlocked the Anti Gravitation bullets.":
                    text.text = "Открыть антигравитационные пули.";
                    break;
                case "FLY MY PRETTIES":
                    text.text = "ЛЕТИТЕ, МОИ МИЛЫЕ";
                    break;
                case "Killed an enemy using anti gravitation bullet.":
                    text.text = "Убить противника при помощи антигравитационной пули.";
                    break;
                case "SMASHING":
                    text.text = "ХРЯСЬ!";
                    break;
                case "Shot a glass bottle.":
                    text.text = "Попасть в бутылку.";
                    break;
                case "RECYCLING":
                    text.text = "ГДЕ УБОРЩИК?";
                    break;
                case "Shot 100 bottles.":
                    text.text = "Попасть в 100 бутылок.";
                    break;
                case "NICE SPECS":
                    text.text = "ДАЙ ПОТАСКАТЬ";
                    break;
                case "Shot off an enemies glasses.":
                    text.text = "Сбить очки с плохого парня.";
                    break;
                case "STOP PLAYING WITH YOURSELF":
                    text.text = "ХВАТИТ ИГРАТЬ С САМИМ СОБОЙ";
                    break;
                case "Played a Versus game.":
                    text.text = "Сыграть в совместный режим.";
                    break;
                case "NUTCRACKER":
                    text.text = "ЩЕЛКУНЧИК";
                    break;
                case "Do a crotch kill.":
                    text.text = "Я думаю, это достижение не нуждается в описании.";
                    break;
                case "SHATTERING":
                    text.text = "УСТРОЙ ДЕСТРОЙ";
                    break;
                case "Shoot a window out but nothing else and survive.":
                    text.text = "Безнаказанно выстрелить в окно и выжить.";
                    break;
                case "DO YOU FEEL LUCKY, PUNK?":
                    text.text = "ПОЗОЛОЧЕННАЯ РУЧКА";
                    break;
                case "Don't move and don't die.":
                    text.text = "Бездействовать и не погибнуть.";
                    break;
                case "A VIEW TO KILL":
                    text.text = "ПРИВЕТ, АСФАЛЬТ";
                    break;
                case "Knock an enemy out of a window.":
                    text.text = "Разбить оппонентом окно.";
                    break;
                case "SPECCY UPPIES":
                    text.text = "ЧЕКАНКА ОЧКОВ";
                    break;
                case "Shoot glasses in the air.":
                    text.text = "Выстрелить в очки, пока они находятся в воздухе.";
                    break;
                case "GUNNY UPPIES":
                    text.text = "ЧЕКАНКА ПИСТОЛЕТА";
                    break;
                case "Shoot a gun in the air.":
                    text.text = "Выстрелить в пистолет, пока он находится в воздухе.";
                    break;
                case "W-W-W-WINDOW BREAKER":
                    text.text = "ХУЛИGUN";
                    break;
                case "Break a window using an enemies gun.":
                    text.text = "Разбить окно при помощи пистолета оппонента.";
                    break;
            }
        }
    }
    /// <summary>
    /// Portuguese counterpart of TranslateToRussian, called every Update while Language is
    /// "Portuguese", with the same exact-match rules. Some labels also get their own font sizes.
    /// </summary>
    void TranslateToPortuguese()
    {
        Texts = FindObjectsOfType<Text>();
        foreach (Text text in Texts)
        {
            switch (text.text)
            {
                case "BUY 5 LIVES\n& 1200 FP":
                    text.text = "COMPRAR 5 VIDAS\nE 1200 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 12 LIVES\n& 2400 FP":
                    text.text = "COMPRAR 12 VIDAS\nE 2400 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 50 LIVES\n& 10000 FP":
                    text.text = "COMPRAR 50 VIDAS\nE 10000 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 150 LIVES\n& 25000 FP":
                    text.text = "COMPRAR 150 VIDAS\nE 25000 FP";
                    text.fontSize = 14;
                    break;
                case "BUY 500 LIVES\n& MILLION FP":
                    text.text = "COMPRAR 500 VIDAS\nE MILHÕES FP";
                    text.fontSize = 14;
                    break;
                case "BUY LIVES AND FAME POINTS":
                    text.text = "COMPRAR VIDAS E PONTOS DE FAMA";
                    break;
                case "GET READY":
                    text.text = "PREPARE-SE";
                    break;
                case "TO SHOOT SOME BOTTLES":
                    text.text = "PARA FILMAR ALGUMAS GARRAFAS";
                    break;
                case "CUSTOMIZE":
                    text.text = "CUSTOMIZAR";
                    break;
                case "THE DEUL IS OVER":
                    text.text = "O DUELO ACABA";
                    break;
                case "TAP HERE OR SWIPE UP TO CONTINUE":
                    text.text = "TAP AQUI OU PASSE PARA CONTINUAR";
                    break;
                case "WATCH VIDEO AND GET FREE LIVES":
                    text.text = "ASSISTA AO VÍDEO E GANHE VIDAS LIVRES";
                    break;
                case "SAVE & QUIT":
                    text.text = "SALVAR E SAIR";
                    break;
                case "BUY BULLETS":
                    text.text = "COMPRAR BALAS";
                    break;
                case "BULLET SHOP":
                    // "BULLET SHOP" is the only case that sets a font size for the shop title.
                    text.fontSize = 70;
                    text.text = "LOJA DE BALAS";
                    break;
                case "SURPRISING OPPONENTS SINCE 1836":
                    text.text = "SURPREENDENDO OPONENTES DESDE 1836";
                    break;
                case "FAME POINTS AVAILABLE:":
                    text.text = "PONTOS DE FAMA DISPONÍVEIS";
                    break;
                case "RAZOR\nBULLET":
                    text.text = "BALA\nGILETE";
                    break;
                case "ABSORBING\nBULLET":
                    text.text = "BALA\nABSORVÍVEL";
                    break;
                case "ANTIGRAVI\nBULLET":
                    text.text = "BALA\nANTIGRAVI";
                    break;
                case "INSTANT\nBULLET":
                    text.text = "\u00A0BALA\nINSTANTÂNEA";
                    break;
                case "NORMAL\nBULLET":
                    text.text = "BALA\nCOMUM";
                    break;
                case "ANTIGRAV AMMO":
                    text.text = "ANTIGRAVI BALAS";
                    break;
                case "RAZOR AMMO":
                    text.text = "GILETE BALAS";
                    break;
                case "INSTANT AMMO":
                    text.text = "INSTANTÂNEA BALAS";
                    break;
                case "ABSORBING AMMO":
                    text.text = "ABSORVÍVEL BALAS";
                    break;
                case "DEFEAT":
                    text.text = "DERROTA";
                    text.fontSize = 150;
                    break;
                case "QUIT TO MENU":
                    text.text = "SAIR PARA\nO MENU";
                    break;
                case "BUY LIVES":
                    text.text = "COMPRAR\nVIDA";
                    break;
                case "CONTINUE":
                    text.text = "CONTINUAR";
                    break;
                case "PLAY AGAIN":
                    text.text = "JOGAR\nNOVAMENTE";
                    break;
                case "WHAT DO YOU WANT TO IMPROVE?":
                    text.text = "O QUE VOCÊ QUER QUE MELHORE?";
                    break;
                case "LEVEL UP!":
                    text.text = "SUBIR DE NÍVEL!";
                    break;
                case "LUCK":
                    text.text = "SORTE";
                    break;
                case "BULLET SPEED":
                    text.text = "VELOCIDADE DA BALA";
                    break;
                case "...MORE TO COME":
                    text.text = "...HAVERÃO MAIS";
                    break;
                case "BACK":
                    text.text = "VOLTAR";
                    break;
                case "DIFFICULTY":
                    text.text = "DIFICULDADE";
                    break;
                case "LEVEL":
                    text.text = "NÍVEL";
                    break;
                case "LVL\n02":
                    text.text = "NÍV.\n02";
                    break;
                case "LVL\n05":
                    text.text = "NÍV.\n05";
                    break;
                case "LVL\n10":
                    text.text = "NÍV.\n10";
                    break;
                case "LVL\n12":
                    text.text = "NÍV.\n12";
                    break;
                case "RAZOR BULLETS UNLOCKED":
                    text.text = "BALA GILETE DESBLOQUEADO";
                    break;
                case "ABSORBING BULLETS UNLOCKED":
                    text.text = "BALA ABSORVÍVEL DESBLOQUEADO";
                    break;
                case "INSTANT BULLETS UNLOCKED":
                    text.text = "BALA INSTANTÂNEA DESBLOQUEADO";
                    break;
                case "ANTIGRAVI BULLETS UNLOCKED":
                    text.text = "BALA ANTIGRAVITAÇÃO DESBLOQUEADO";
                    break;
                case "RAINBOW BULLET TRAIL UNLOCKED":
                    text.text = "ARCO-ÍRIS BALA TRILHA DESBLOQUEADO";
                    break;
                case "ENEMY FRANK UNLOCKED":
                    text.text = "INIMIGO FRANK DESBLOQUEADO";
                    break;
                case "HORSE MASK UNLOCKED":
                    text.text = "MÁSCARA DE CAVALO DESBLOQUEADO";
                    break;
                case "ENEMY GILZA UNLOCKED":
                    text.text = "INIMIGO GILZA DESBLOQUEADO";
                    break;
                case "ACHIEVEMENT UNLOCKED!":
                    text.text = "CONQUISTA DESBLOQUEADA!";
                    break;
                case "SUDDENLY,\u00A0DISCO!":
                    text.text = "DE\u00A0REPENTE,\u00A0DISCO!";
                    break;
                case "Pooli and a bad guy both misfired and a random disco event has started.":
                    text.text = "Pooli e o vilão erraram e um evento disco começou.";
                    break;
                case "SLIPPERY FLOOR":
                    text.text = "CHÃO ESCORREGADIO";
                    break;
                case "Used device accelerometer while Pooli is dead to drag her body.":
                    text.text = "Usou acelerômetro do dispositivo enquanto Pooli está morta para arrastar seu corpo.";
                    break;
                case "YOUR DAD WOULD BE PROUD OF YOU":
                    text.text = "SEU PAI FICARIA ORGULHOSO DE VOCÊ";
                    break;
                case "Killed a bad guy.":
                    text.text = "Matou um vilão.";
                    break;
                case "LET THE BULLETS HIT THE FLOOR!":
                    text.text = "QUE AS BALAS ATINJAM O CHÃO!";
                    break;
                case "Shot the floor.":
                    text.text = "Atirou no chão.";
                    break;
                case "THAT AWKWARD MOMENT":
                    text.text = "AQUELE MOMENTO CONSTRANGEDOR";
                    break;
                case "Pooli and a bad guy both misfired.":
                    text.text = "Pooli e o vilão erraram.";
                    break;
                case "YOU WON'T NEED IT ANYMORE":
                    text.text = "VOCÊ NÃO PRECISA MAIS DISSO";
                    break;
                case "Disarm a bad guy when they're already dead.":
                    text.text = "Desarmou um vilão quando ele já estava morto.";
                    break;
                case "HEY! GIVE IT BACK!":
                    text.text = "EI! DEVOLVA!";
                    break;
                case "Lose your gun.":
                    text.text = "Perdeu sua arma.";
                    break;
                case "IT'S NOT YOUR LUCKY DAY":
                    text.text = "ESSE NÃO É O SEU DIA DE SORTE";
                    break;
                case "Disarm a bad guy.":
                    text.text = "Desarmou um vilão.";
                    break;
                case "YOU'RE SO KIND!":
                    text.text = "VOCÊ É TÃO GENTIL!";
                    break;
                case "Didn't kill an innocent.":
                    text.text = "Não matou um inocente.";
                    break;
                case "YOU'RE SUCH A BAD PERSON":
                    text.text = "VOCÊ É UMA PESSOA TÃO MÁ";
                    break;
                case "Killed an innocent.":
                    text.text = "Matou um inocente.";
                    break;
                case "BABY STEPS: MY FIRST MISFIRE":
                    text.text = "PRIMEIROS PASSOS: MEU PRIMEIRO ERRO";
                    break;
                case "Tried to shoot too early.":
                    text.text = "Tentou atirar muito cedo.";
                    break;
                case "DEATH IS ONLY THE BEGINNING":
                    text.text = "A MORTE É APENAS O COMEÇO";
                    break;
                case "Pooli died.":
                    text.text = "Pooli morreu.";
                    break;
                case "BORN TO BE A GUN SLINGER":
                    text.text = "NASCIDO PARA SER UM ATIRADOR";
                    break;
                case "Shoot a bullet, then disarm a bad guy, then kill them.":
                    text.text = "Atirou uma bala, desarmou o vilão e então o matou.";
                    break;
                case "LOVE AT FIRST SIGHT":
                    text.text = "AMOR À PRIMEIRA VISTA";
                    break;
                case "Two bullets collided.":
                    text.text = "Duas balas se encontraram.";
                    break;
                case "WELL, THAT'S LUCKY!":
                    text.text = "QUE SORTE!";
                    break;
                case "Misfired, then a bad guy missed.":
                    text.text = "Errou e o vilão perdeu.";
                    break;
                case "BOTTLE CAP'D":
                    text.text = "BOTTLE CAP'D";
                    break;
                case "Killed by a bottle.":
                    text.text = "Morto por uma garrafa.";
                    break;
                case "SLICE & DICE":
                    text.text = "EXPLOSÃO";
                    break;
                case "Unlocked the Razor Bullets.":
                    text.text = "Desbloqueou as Balas Gilete.";
                    break;
                case "HEADS WILL ROLL":
                    text.text = "CABEÇAS VÃO ROLAR";
                    break;
                case "Blew of an enemies head.":
                    text.text = "Arrancou a cabeça de um inimigo.";
                    break;
                case "BREAK A LEG":
                    text.text = "QUEBRE A PERNA";
                    break;
                case "Blew of an enemies leg.":
                    text.text = "Arrancou a perna de um inimigo.";
                    break;
                case "SHAKE MY STRONG HAND":
                    text.text = "APERTE A MINHA MÃO";
                    break;
                case "Blew of an enemies hand.":
                    text.text = "Arrancou a mão de um inimigo.";
                    break;
                case "GET IN MY BELLY":
                    text.text = "VENHA PRA MINHA BARRIGA";
                    break;
                case "Unlocked the Absorbing Bullets.":
                    text.text = "Desbloqueou Balas Absorvíveis.";
                    break;
                case "OM NOM NOM":
                    text.text = "GLUMP GLUMP GLUMP";
                    break;
                case "Swallowed an enemies bullet.":
                    text.text = "Engoliu a bala de um inimigo.";
                    break;
                case "BLINK AND YOU'LL MISS IT":
                    text.text = "PISCOU, PERDEU";
                    break;
                case "Unlocked the Instant Bullets.":
                    text.text = "Desbloqueou a Bala Instantânea.";
                    break;
                case "THEY DIDN'T SEE IT COMING":
                    text.text = "ELES NÃO VIRAM CHEGAR";
                    break;
                case "Killed an enemy with an Instant Bullet.":
                    text.text = "Matou um inimigo com uma Bala Instantânea.";
                    break;
                case "SPREAD YOUR WINGS":
                    text.text = "ABRA SUAS ASAS";
                    break;
                case "Unlocked the Anti Gravitation bullets.":
                    text.text = "Desbloqueou a Bala anti gravitação.";
                    break;
                case "FLY MY PRETTIES":
                    text.text = "VOAR MEUS ENFEITES";
                    break;
                case "Killed an enemy using anti gravitation bullet.":
                    text.text = "Matou um inimigo com uma Bala anti gravitação.";
                    break;
                case "SMASHING":
                    text.text = "DESPEDACE";
                    break;
                case "Shot a glass bottle.":
                    text.text = "Atirou uma garrafa de vidro.";
                    break;
                case "RECYCLING":
                    text.text = "RECICLAGEM";
                    break;
                case "Shot 100 bottles.":
                    text.text = "Atirou 100 garrafas.";
                    break;
                case "NICE SPECS":
                    text.text = "NICE SPECS";
                    break;
                case "Shot off an enemies glasses.":
                    text.text = "Disparou fora os óculos de um inimigo.";
                    break;
                case "STOP PLAYING WITH YOURSELF":
                    text.text = "PARE DE BRINCAR SOZINHO";
                    break;
                case "Played a Versus game.":
                    text.text = "Jogou um jogo contra.";
                    break;
                case "IT HAPPENS":
                    text.text = "ACONTECE";
                    break;
                case "Pooli and a bad guy both lost their guns.":
                    text.text = "Pooli e um cara mau ambos perderam suas armas.";
                    break;
                case "NO ONE TO TELL THE STORY":
                    text.text = "NINGUÉM VAI CONTAR UMA HISTÓRIA";
                    break;
                case "Pooli and a bad guy killed each other.":
                    text.text = "Pooli e um cara mau mataram uns aos outros.";
                    break;
                case "NUTCRACKER":
                    text.text = "QUEBRA-NOZES";
                    break;
                case "Do a crotch kill.":
                    text.text = "Fazer uma matança virilha.";
                    break;
                case "SHATTERING":
                    text.text = "QUEBRANDO";
                    break;
                case "Shoot a window out but nothing else and survive.":
                    text.text = "Atire uma janela fora, mas nada mais e sobreviver.";
                    break;
                case "DO YOU FEEL LUCKY, PUNK?":
                    text.text = "VOCÊ SENTE AFORTUNADO, PUNK?";
                    break;
                case "Don't move and don't die.":
                    text.text = "Não se mova e não morrem.";
                    break;
                case "A VIEW TO KILL":
                    text.text = "A VISTA PARA MATAR";
                    break;
                case "Knock an enemy out of a window.":
                    text.text = "Bata um inimigo para fora de uma janela.";
                    break;
                case "SPECCY UPPIES":
                    text.text = "SPEKKIS CUNHAGEM";
                    break;
                case "Shoot glasses in the air.":
                    text.text = "Vidros de tiro no ar.";
                    break;
                case "GUNNY UPPIES":
                    text.text = "PISTOLA CUNHAGEM";
                    break;
                case "Shoot a gun in the air.":
                    text.text = "Disparar uma arma no ar.";
                    break;
                case "W-W-W-WINDOW BREAKER":
                    text.text = "J-J-J-JANELA BREAKER";
                    break;
                case "Break a window using an enemies gun.":
                    text.text = "Quebre uma janela usando uma pistola de inimigos.";
                    break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Per-frame game logic. In order: achievements, accelerometer drag, then in the Game scene
    /// experience, win rewards, level-up, death, score labels, reaction time, bullet meeting and
    /// round end. After that come ammo fallback and labels, lives labels, translation and the
    /// bottles-scene death camera. Later blocks rely on flags set earlier in the same frame, such
    /// as the death block pinning the round-end timers.
    /// </summary>
    void Update()
    {
        #region Achievements
        // Achievements only unlock online and while heroicLabs reports none in progress. Each achN
        // flag stops a repeat request, so one achievement at most starts per frame from these
        // checks.
        if (!heroicLabs.achievementUnlocked && playingOnline)
        {
            if (Application.loadedLevelName == "Game")
            {
                if (!heroicLabs.ach2)
                {
                    // Achievement 2 needs a sideways tilt beyond 0.4 in either direction while the
                    // player is dead, the same tilt that drags bodies in the accelerometer block.
                    if (Input.acceleration.x < -0.4f || Input.acceleration.x > 0.4f)
                    {
                        if (Player.Dead)
                        {
                            heroicLabs.UnlockAchievement(2);
                        }
                    }
                }
                if (!heroicLabs.ach3 && Enemy.Dead)
                {
                    heroicLabs.UnlockAchievement(3);
                }
                if (!heroicLabs.ach4 && floor)
                {
                    heroicLabs.UnlockAchievement(4);
                }
                if (!heroicLabs.ach5 && Enemy.Misfired && Player.Misfired)
                {
                    heroicLabs.UnlockAchievement(5);
                }
                if (!heroicLabs.ach6 && Enemy.Dead && enemyLostGunAfterDeath)
                {
                    heroicLabs.UnlockAchievement(6);
                }
                if (!heroicLabs.ach7 && Player.GunLost)
                {
                    heroicLabs.UnlockAchievement(7);
                }
                if (!heroicLabs.ach8 && !Enemy.Dead && Enemy.GunLost)
                {
                    heroicLabs.UnlockAchievement(8);
                }
                if (!heroicLabs.ach9 && PlayerPrefs.GetString("InnocentDiedBefore") == "No")
                {
                    heroicLabs.UnlockAchievement(9);
                }
                if (!heroicLabs.ach10 && Enemy.Innocent && Enemy.Dead)
                {
                    heroicLabs.UnlockAchievement(10);
                }
                if (!heroicLabs.ach11 && Player.Misfired)
                {
                    heroicLabs.UnlockAchievement(11);
                }
                if (!heroicLabs.ach12 && Player.Dead)
                {
                    heroicLabs.UnlockAchievement(12);
                }
                if (!heroicLabs.ach13 && bullet && enemyPistol && Enemy.Dead)
                {
                    heroicLabs.UnlockAchievement(13);
                }
                if (!heroicLabs.ach14 && BulletsCollideHappened)
                {
                    heroicLabs.UnlockAchievement(14);
                }
                // Achievement 15 starts its one-second countdown once the player has misfired and
                // a hostile enemy has fired. It unlocks only if the player is still alive and
                // armed when the countdown ends.
                if (!heroicLabs.ach15 && !Player.Dead && Player.Misfired && Enemy.ShotMade && !Enemy.Innocent)
                {
                    AchievementTimer -= Time.deltaTime;
                    if (!Player.Dead && !Player.GunLost && AchievementTimer <= 0)
                    {
                        heroicLabs.UnlockAchievement(15);
                    }
                }
            }
            // Bottle achievements 16, 25 and 26 are only checked in the Bottles scene, through
            // flags set by other scripts.
            if (Application.loadedLevelName == "Bottles" && !heroicLabs.ach16 && bottleKill)
            {
                heroicLabs.UnlockAchievement(16);
            }
            if (Application.loadedLevelName == "Game")
            {
                // Level achievements fire while LVL equals exactly 2, 5, 10 or 12, so they are
                // caught in any Game scene played at that level.
                if (!heroicLabs.ach17 && PlayerPrefs.GetInt("LVL") == 2)
                {
                    heroicLabs.UnlockAchievement(17);
                }
                if (!heroicLabs.ach18 && blewHead)
                {
                    heroicLabs.UnlockAchievement(18);
                }
                if (!heroicLabs.ach19 && blewLeg)
                {
                    heroicLabs.UnlockAchievement(19);
                }
                if (!heroicLabs.ach20 && blewHand)
                {
                    heroicLabs.UnlockAchievement(20);
                }
                if (!heroicLabs.ach21 && PlayerPrefs.GetInt("LVL") == 5)
                {
                    heroicLabs.UnlockAchievement(21);
                }
                if (!heroicLabs.ach22 && absorbed)
                {
                    heroicLabs.UnlockAchievement(22);
                }
                if (!heroicLabs.ach23 && PlayerPrefs.GetInt("LVL") == 10)
                {
                    heroicLabs.UnlockAchievement(23);
                }
                if (!heroicLabs.ach24 && instantKill)
                {
                    heroicLabs.UnlockAchievement(24);
                }
            }
            if (Application.loadedLevelName == "Bottles" && !heroicLabs.ach25 && smashedBottle)
            {
                heroicLabs.UnlockAchievement(25);
            }
            if (Application.loadedLevelName == "Bottles" && !heroicLabs.ach26 && hitHundredBottles)
            {
                heroicLabs.UnlockAchievement(26);
            }
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach27 && glassesOff)
            {
                heroicLabs.UnlockAchievement(27);
            }
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach29 && !Player.Dead && !Enemy.Dead && Player.GunLost && Enemy.GunLost)
            {
                heroicLabs.UnlockAchievement(29);
            }
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach30 && Player.Dead && Enemy.Dead)
            {
                heroicLabs.UnlockAchievement(30);
            }
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach32 && PlayerPrefs.GetInt("LVL") == 12)
            {
                heroicLabs.UnlockAchievement(32);
            }
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach33 && antigravKill)
            {
                heroicLabs.UnlockAchievement(33);
            }
            // Achievement 38 needs the round to end with the player alive, unarmed by choice (no
            // shot), and the enemy alive after firing.
            if (Application.loadedLevelName == "Game" && !heroicLabs.ach38 && !Player.Dead && !Player.ShotMade && Enemy.ShotMade && !Enemy.Dead && restartNotification.activeSelf)
            {
                heroicLabs.UnlockAchievement(38);
            }
        }
        #endregion

        #region Accelerometer
        // On devices with an accelerometer, tilting past 0.15 either way pushes every
        // non-kinematic body tagged "Player" sideways. Tilts between -0.15 and 0.15 do nothing.
        if (SystemInfo.supportsAccelerometer)
        {
            Rigidbody2D[] bodies = FindObjectsOfType<Rigidbody2D>();
            if (Input.acceleration.x < -0.15f)
            {
                foreach (Rigidbody2D body in bodies)
                {
                    if (body.transform.tag == "Player" && !body.isKinematic && body.tag != "P_Bullet" && body.tag != "E_Bullet")
                    {
                        // Worked example: tilt x = -0.5 at a frame time of 0.0167 adds about -0.15
                        // to the horizontal velocity each frame.
                        body.velocity += new Vector2(Input.acceleration.x * 18f * Time.deltaTime, 0);
                    }
                }
            }
            else if (Input.acceleration.x > 0.15f)
            {
                foreach (Rigidbody2D body in bodies)
                {
                    if (body.transform.tag == "Player" && !body.isKinematic && body.tag != "P_Bullet" && body.tag != "E_Bullet")
                    {
                        body.velocity += new Vector2(Input.acceleration.x * 18f * Time.deltaTime, 0);
                    }
                }
            }
        }
        #endregion

        if (Application.loadedLevelName == "Game")
        {
            #region Experience
            // Experience moves only while the player lives and EXP is not negative. An innocent
            // enemy still alive before the round ends raises it, and any other live round drains
            // it.
            if (!Player.Dead && PlayerPrefs.GetFloat("EXP") >= 0)
            {
                if (Enemy.Innocent && !Enemy.Dead && !restartNotification.activeSelf)
                {
                    // Operator precedence groups this as EXP + (1 / LVL) + (10 / (LVL / 2)) *
                    // deltaTime, so the first term is added per frame and only the second scales
                    // with time. At LVL 2 and a frame time of 0.02, EXP rises by 0.5 + 0.2 = 0.7
                    // in that frame.
                    PlayerPrefs.SetFloat("EXP", PlayerPrefs.GetFloat("EXP") + 1f / PlayerPrefs.GetInt("LVL") + 10f / (PlayerPrefs.GetInt("LVL") / 2f) * Time.deltaTime);
                    // The Hearts object is looked up by name each frame; this is the only place
                    // its particles are turned on.
                    GameObject.Find("Hearts").GetComponent<ParticleSystem>().enableEmission = true;
                    expBarParticles.GetComponent<ParticleSystem>().enableEmission = true;
                    expBarParticles2.GetComponent<ParticleSystem>().enableEmission = false;
                }
                else if (!restartNotification.activeSelf)
                {
                    // The drain is 10 / (LVL / 2) per second: 20 at level 1, 5 at level 4. The
                    // floor check below stops EXP going under 0.1.
                    PlayerPrefs.SetFloat("EXP", PlayerPrefs.GetFloat("EXP") - 10f / (PlayerPrefs.GetInt("LVL") / 2f) * Time.deltaTime);
                    GameObject.Find("Hearts").GetComponent<ParticleSystem>().enableEmission = false;
                    expBarParticles2.GetComponent<ParticleSystem>().enableEmission = true;
                    expBarParticles.GetComponent<ParticleSystem>().enableEmission = false;
                }
            }
            // Both experience particle streams stop once the round-end notice shows, since neither
            // branch above runs then.
            if (restartNotification.activeSelf)
            {
                expBarParticles2.GetComponent<ParticleSystem>().enableEmission = false;
                expBarParticles.GetComponent<ParticleSystem>().enableEmission = false;
            }
            #endregion

            // Refreshes the ammo counter here and again after the Ammo fallback below, so the
            // label matches the ammo actually selected.
            CountAmmo();

            #region Camera
            // The enemy camera target is found by the name "E_Torso" every frame, so the active
            // enemy must have a child with that name.
            EnemyFollowPart = GameObject.Find("E_Torso");
            // The camera follow is skipped on background 2; the height and depth are still pinned
            // below.
            if (!Backgrounds[2].gameObject.activeSelf)
            {
                // "Solo" follows whichever side is alive toward the dead one's target: the enemy
                // torso if only the enemy died, the player target if only the player died. If both
                // died, it moves toward their midpoint. "Both" heads for the midpoint as soon as
                // either dies.
                if (PlayerPrefs.GetString("Camera") == "Solo")
                {
                    if (!Player.Dead && Enemy.Dead)
                    {
                        CameraObj.transform.position = Vector3.Lerp(CameraObj.transform.position, EnemyFollowPart.transform.position, 5f * Time.deltaTime);
                    }
                    if (Player.Dead && !Enemy.Dead)
                    {
                        CameraObj.transform.position = Vector3.Lerp(CameraObj.transform.position, PlayerFollowPart.transform.position, 5f * Time.deltaTime);
                    }
                    if (Player.Dead && Enemy.Dead)
                    {
                        if (CameraObj.transform.position.x != 0)
                        {
                            // The midpoint move is skipped while the camera's x is exactly 0.
                            CameraObj.transform.position = Vector3.Lerp(CameraObj.transform.position, Vector3.Lerp(EnemyFollowPart.transform.position, PlayerFollowPart.transform.position, 0.5f), 5f * Time.deltaTime);
                        }
                    }
                }
                else if (PlayerPrefs.GetString("Camera") == "Both")
                {
                    if (Player.Dead || Enemy.Dead)
                    {
                        CameraObj.transform.position = Vector3.Lerp(CameraObj.transform.position, Vector3.Lerp(EnemyFollowPart.transform.position, PlayerFollowPart.transform.position, 0.5f), 5f * Time.deltaTime);
                    }
                }
            }
            // Only x follows the targets; y is fixed at 5 and z at -10 so the view never tilts or
            // zooms.
            CameraObj.transform.position = new Vector3(CameraObj.transform.position.x, 5f, -10f);
            #endregion

            // The 200-point loss on death and other costs can push Fame below 0; in the Game scene
            // it is clamped back to 0 each frame.
            if (PlayerPrefs.GetInt("Fame") < 0)
            {
                PlayerPrefs.SetInt("Fame", 0);
            }

            #region Win rewards
            // Each reward pays once per scene through its CalculatedWin flag, and each is divided
            // by LVL / 2. For example, killing a hostile enemy gives 200 EXP at level 1 but 50 at
            // level 4.
            if (Enemy.Dead && !Enemy.Innocent && !CalculatedWin1)
            {
                PlayerPrefs.SetFloat("EXP", PlayerPrefs.GetFloat("EXP") + 100f / (PlayerPrefs.GetInt("LVL") / 2f));
                CalculatedWin1 = true;
            }
            // Disarming an enemy who is still alive pays half the kill reward.
            if (!Enemy.Dead && Enemy.GunLost && !CalculatedWin2)
            {
                PlayerPrefs.SetFloat("EXP", PlayerPrefs.GetFloat("EXP") + 50f / (PlayerPrefs.GetInt("LVL") / 2f));
                CalculatedWin2 = true;
            }
            // Two bullets meeting pays the most: 150 / (LVL / 2) EXP, 200 Fame, 3 Score and a
            // popup at bulletLastPosition.
            if (BulletsCollideHappened && !CalculatedWin3)
            {
                PlayerPrefs.SetFloat("EXP", PlayerPrefs.GetFloat("EXP") + 150f / (PlayerPrefs.GetInt("LVL") / 2f));
                PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") + 200);
                FameGainLoss(bulletLastPosition, "+ 200", "w");
                Fame.GetComponent<Animator>().Play("GotFame");
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 3);
                CalculatedWin3 = true;
            }
            #endregion

            #region Level up
            // The bar fills as EXP climbs from 0 to 1000; a value past 1000 briefly overfills it
            // until the level-up below resets EXP.
            ExpBar.GetComponent<RectTransform>().localScale = new Vector3(PlayerPrefs.GetFloat("EXP") / 1000f, 1f, 1f);
            // Keeps EXP at or above 0.1, which also keeps the drain condition (EXP >= 0) true.
            if (PlayerPrefs.GetFloat("EXP") <= 0.1f)
            {
                PlayerPrefs.SetFloat("EXP", 0.1f);
            }
            // Worked example: EXP 990 plus a 200 kill reward makes 1190. LVL goes up by one and
            // EXP restarts at 1; the extra 190 is not carried over.
            if (PlayerPrefs.GetFloat("EXP") >= 1000f)
            {
                if (playingOnline)
                {
                    heroicLabs.session.Gamer((Gamer success) =>
                    {
                        string eventName = "Level Up";
                        var descriptionDict = new Dictionary<string, object>();
                        // Unlike the purchase events, this key has a numeric value: the level
                        // before the increment below, because the callback reads LVL when it runs,
                        // which may be after the increment.
                        descriptionDict.Add("Player " + success.Nickname + " just level up. Level: ", PlayerPrefs.GetInt("LVL"));
                        Analytics.CustomEvent(eventName, descriptionDict);
                    }, heroicLabs.error);
                }
                // Nearly freezes the game until a skill is chosen; IncreaseBulletSpeed or
                // IncreaseLuckSkill sets it back to 1.
                Time.timeScale = 1e-08f;
                PlayerPrefs.SetFloat("EXP", 1f);
                PlayerPrefs.SetInt("LVL", PlayerPrefs.GetInt("LVL") + 1);
                // Levels 2, 5, 10 and 12 match the shop locks in OpenBulletShop, and levels 4 and
                // 7 match the enemy ranges in Awake. The English message is set here and later
                // swapped by the translation pass if another language is selected.
                if (PlayerPrefs.GetInt("LVL") == 2)
                {
                    UnlockText.text = "RAZOR BULLETS UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") == 4)
                {
                    UnlockText.text = "ENEMY FRANK UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") == 5)
                {
                    UnlockText.text = "ABSORBING BULLETS UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") == 7)
                {
                    UnlockText.text = "ENEMY GILZA UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") == 10)
                {
                    UnlockText.text = "INSTANT BULLETS UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LVL") == 12)
                {
                    UnlockText.text = "ANTIGRAVI BULLETS UNLOCKED";
                    UnlockBack.SetActive(true);
                }
                else
                {
                    UnlockText.text = "";
                }
                LevelUpScreen.SetActive(true);
                LevelUpScreen.GetComponent<Animator>().Play("LvlUP");
                // Any language other than the three listed leaves LvlNum's previous text.
                if (PlayerPrefs.GetString("Language") == "English")
                {
                    LvlNum.text = "YOU'RE NOW LEVEL " + PlayerPrefs.GetInt("LVL") + "!";
                }
                else if (PlayerPrefs.GetString("Language") == "Russian")
                {
                    LvlNum.fontSize = 80;
                    LvlNum.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(LvlNum.gameObject.GetComponent<RectTransform>().localPosition.x, 15f, LvlNum.gameObject.GetComponent<RectTransform>().localPosition.z);
                    LvlNum.text = "ПОЛУЧЕН УРОВЕНЬ " + PlayerPrefs.GetInt("LVL") + "!";
                }
                else if (PlayerPrefs.GetString("Language") == "Portuguese")
                {
                    LvlNum.fontSize = 80;
                    LvlNum.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(LvlNum.gameObject.GetComponent<RectTransform>().localPosition.x, 15f, LvlNum.gameObject.GetComponent<RectTransform>().localPosition.z);
                    LvlNum.text = "Você estáagora nonível " + PlayerPrefs.GetInt("LVL") + "!";
                }
                // Pause also stops sound effects in LateUpdate and blocks slow-motion changes; the
                // canvas stays hidden until a skill button restores it.
                Pause = true;
                Canvas.SetActive(false);
            }
            #endregion

            #region Death
            // Death handling runs every frame the player is dead, but its one-time parts are
            // guarded by CalculatedDeathFame and CalculatedDeath.
            if (Player.Dead)
            {
                if (!CalculatedDeathFame)
                {
                    if (Application.loadedLevelName == "Game")
                    {
                        // Costs 200 Fame once per death; the Game-scene test repeats the block's
                        // own guard.
                        PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 200);
                    }
                    FameGainLoss(Player.Body.transform.position, "- 200", "l");
                    Fame.GetComponent<Animator>().Play("LostFame");
                    CalculatedDeathFame = true;
                }
                // Pinning these timers to 1 while the player is dead stops the round-end blocks
                // below from showing the restart notice, including when both sides died, so the
                // death screen is the only way forward.
                InnocentTimer = 1f;
                DrawTimer = 1f;
                ResetTimer = 1f;
                // DeathScreenTimer must be given a positive value from outside; it counts down in
                // scaled time, so slow motion stretches the wait.
                DeathScreenTimer -= Time.deltaTime;
                if (DeathScreenTimer <= 0 && !CalculatedDeath)
                {
                    // A Chartboost interstitial is shown at most once per death, and only when no
                    // achievement is in progress.
                    if (!heroicLabs.achievementUnlocked)
                    {
                        Chartboost.showInterstitial(CBLocation.Default);
                    }
                    if (!playingOnline)
                    {
                        videoAdButton.SetActive(false);
                    }
                    DeathFade.SetActive(true);
                    DeathScreen.SetActive(true);
                    Canvas.SetActive(false);
                    // Difficulty and Wave are saved before the death values are written, so
                    // Continue can restore them. The new Difficulty of 0.95 becomes 1.00 after the
                    // next Awake.
                    difficultyToRestore = PlayerPrefs.GetFloat("Difficulty");
                    waveToRestore = PlayerPrefs.GetInt("Wave");
                    PlayerPrefs.SetFloat("Difficulty", 0.95f);
                    PlayerPrefs.SetInt("Deaths", PlayerPrefs.GetInt("Deaths") + 1);
                    // The monthly board gets every final score; the lifetime board only gets new
                    // hi-scores.
                    if (heroicLabs.session != null && playingOnline)
                    {
                        heroicLabs.session.UpdateLeaderboard(heroicLabs.monthlyLeaderboard, PlayerPrefs.GetInt("Score"), (Rank success) => { }, heroicLabs.error);
                    }
                    // A new hi-score also needs Score / 6, in integer division, to be no more than
                    // the wave reached. For example, with wave 4 a score of 24 counts (24 / 6 = 4)
                    // but 30 does not (30 / 6 = 5).
                    if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HiScore") && PlayerPrefs.GetInt("Score") / 6 <= waveToRestore)
                    {
                        PlayerPrefs.SetInt("HiScore", PlayerPrefs.GetInt("Score"));
                        if (heroicLabs.session != null && playingOnline)
                        {
                            heroicLabs.session.UpdateLeaderboard(heroicLabs.lifetimeLeaderboard, PlayerPrefs.GetInt("HiScore"), (Rank success) => { }, heroicLabs.error);
                        }
                        NewHiScore = true;
                    }
                    // The final score moves to LastScore for the death screen and for Continue,
                    // then Score and Wave go back to 0 for a fresh run.
                    PlayerPrefs.SetInt("LastScore", PlayerPrefs.GetInt("Score"));
                    PlayerPrefs.SetInt("Score", 0);
                    PlayerPrefs.SetInt("Wave", 0);
                    CalculatedDeath = true;
                }
            }
            #endregion

            #region Score
            // After a new hi-score, the death-screen line shows HiScore in the chosen language;
            // otherwise it shows LastScore. Portuguese hi-score text also gets a smaller font.
            if (NewHiScore)
            {
                if (PlayerPrefs.GetString("Language") == "English")
                {
                    DeathScreenScore.text = "NEW HI-SCORE: " + PlayerPrefs.GetInt("HiScore").ToString();
                }
                else if (PlayerPrefs.GetString("Language") == "Russian")
                {
                    DeathScreenScore.text = "НОВЫЙ РЕКОРД: " + PlayerPrefs.GetInt("HiScore").ToString();
                }
                else if (PlayerPrefs.GetString("Language") == "Portuguese")
                {
                    DeathScreenScore.fontSize = 40;
                    DeathScreenScore.text = "NOVA PONTUAÇÃO MÁXIMA: " + PlayerPrefs.GetInt("HiScore").ToString();
                }
            }
            else if (PlayerPrefs.GetString("Language") == "English")
            {
                DeathScreenScore.text = "SCORE: " + PlayerPrefs.GetInt("LastScore").ToString();
            }
            else if (PlayerPrefs.GetString("Language") == "Russian")
            {
                DeathScreenScore.text = "ВАШ СЧЕТ: " + PlayerPrefs.GetInt("LastScore").ToString();
            }
            else if (PlayerPrefs.GetString("Language") == "Portuguese")
            {
                DeathScreenScore.text = "SUA PONTUAÇÃO: " + PlayerPrefs.GetInt("LastScore").ToString();
            }

            // White at 0 or below the hi-score, orange above it. When Score equals a non-zero
            // hi-score, neither branch runs and the last colour stays.
            if (PlayerPrefs.GetInt("Score") == 0 || PlayerPrefs.GetInt("Score") < PlayerPrefs.GetInt("HiScore"))
            {
                Score.color = Color.white;
            }
            if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HiScore"))
            {
                Score.color = new Color(1f, 0.569f, 0.157f, 1f);
            }
            Score.text = PlayerPrefs.GetInt("Score").ToString();
            Fame.text = PlayerPrefs.GetInt("Fame").ToString();
            #endregion

            #region Reaction
            // Counts the time from the enemy's decision until either side fires. Once the player
            // fires without misfiring, it is shown with three decimals, for example 0.4321 as
            // "0.432s".
            if (!Player.ShotMade && Enemy.DecisionMade && !Enemy.ShotMade)
            {
                ReactionTimer += Time.deltaTime;
            }
            else if (!Player.Misfired && Player.ShotMade && Enemy.DecisionMade)
            {
                Reaction.text = ReactionTimer.ToString("0.000s");
            }
            #endregion

            #region Bullets collide
            // Bullets are found by tag every frame, so spawned bullets must carry exactly
            // "P_Bullet" or "E_Bullet".
            P_Bullets = GameObject.FindGameObjectsWithTag("P_Bullet");
            E_Bullets = GameObject.FindGameObjectsWithTag("E_Bullet");
            // The slow motion set below ends here too when no pair is left to test.
            if (!Pause && Time.timeScale == 0.05f)
            {
                Time.timeScale = 1;
            }
            foreach (GameObject playerBulletObj in P_Bullets)
            {
                foreach (GameObject enemyBulletObj in E_Bullets)
                {
                    // Every player and enemy bullet pair is tested. Any pair within 4 world units,
                    // before a meeting has been recorded, slows time to 0.05 unless paused.
                    if (!BulletsCollideHappened && Vector3.Distance(playerBulletObj.transform.position, enemyBulletObj.transform.position) <= 4f)
                    {
                        if (!Pause)
                        {
                            Time.timeScale = 0.05f;
                        }
                        // The meeting only counts when each bullet's own script says the other
                        // kind was the first thing it hit. Being close alone gives the slowdown
                        // but no reward.
                        if (playerBulletObj.GetComponent<P_Bullet>().FirstHitTag == "E_Bullet" && enemyBulletObj.GetComponent<E_Bullet>().FirstHitTag == "P_Bullet")
                        {
                            BulletsCollideHappened = true;
                            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
                            {
                                Ricochet.Play();
                            }
                        }
                    }
                    else if (!Pause && Time.timeScale < 1 && Time.timeScale != 0.05f)
                    {
                        Time.timeScale = 1;
                    }
                }
            }
            // After a meeting, collisions between all current bullet pairs are turned off, so the
            // two bullets pass through each other instead of colliding again.
            if (BulletsCollideHappened)
            {
                foreach (GameObject playerBulletObj in P_Bullets)
                {
                    foreach (GameObject enemyBulletObj in E_Bullets)
                    {
                        if (playerBulletObj != null && enemyBulletObj != null)
                        {
                            Physics2D.IgnoreCollision(playerBulletObj.GetComponent<Collider2D>(), enemyBulletObj.GetComponent<Collider2D>());
                        }
                    }
                }
            }
            #endregion

            #region Round end
            // A hostile enemy fired while the player neither fired nor died: after
            // EnemyMissedTimer runs out, the round ends with both alive. That timer is not reset
            // here, so its start value must come from outside.
            if (!Enemy.Dead && Enemy.ShotMade && !Enemy.Innocent && !Player.ShotMade && !Player.Dead)
            {
                EnemyMissedTimer -= Time.deltaTime;
                if (EnemyMissedTimer <= 0 && !Player.Dead && !Enemy.Dead)
                {
                    RestartLevel();
                }
            }
            if (Player.ShotMade || !Player.ShotMade || Player.Misfired)
            {
                // An innocent enemy firing ends the round after InnocentTimer runs out, if no one
                // died. The "No" flag then gives +1 Score and +50 Fame in the next scene's Start.
                if (Enemy.ShotMade && Enemy.Innocent)
                {
                    InnocentTimer -= Time.deltaTime;
                    if (InnocentTimer <= 0 && !Player.Dead && !Enemy.Dead)
                    {
                        PlayerPrefs.SetString("InnocentDiedBefore", "No");
                        RestartLevel();
                    }
                }
            }
            // Stalemates share DrawTimer: both fired at a hostile enemy, both misfired, either
            // side lost the gun, or the enemy misfired before the player fired.
            if ((Player.ShotMade && Enemy.ShotMade && !Enemy.Innocent) || (Player.Misfired && Enemy.Misfired) || Player.GunLost || Enemy.GunLost || (!Player.ShotMade && Enemy.Misfired))
            {
                DrawTimer -= Time.deltaTime;
                if (DrawTimer <= 0 && !Player.Dead && !Enemy.Dead)
                {
                    RestartLevel();
                }
            }
            // A dead enemy shows the restart notice after ResetTimer runs out. If the player also
            // died, the death block keeps this timer at 1.
            if (Application.loadedLevelName == "Game" && Enemy.Dead)
            {
                ResetTimer -= Time.deltaTime;
                if (ResetTimer <= 0)
                {
                    RestartLevel();
                }
            }
            #endregion

            // Escape, which Android maps to the back button, leaves to the Menu scene from the
            // Game scene, showing the loading screen first if one exists.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (GameObject.Find("LoadingScreen") != null)
                {
                    GameObject.Find("LoadingScreen").SendMessage("ShowLS");
                }
                Application.LoadLevel("Menu");
            }
        }

        #region Ammo
        // Any special ammo type whose count has reached 0 falls back to DefaultAmmo, so the shop
        // and counter never keep an empty type selected.
        CountAmmo();
        if (PlayerPrefs.GetString("CurrentAmmo") == "ExplosiveAmmo" && PlayerPrefs.GetInt("ExplosiveAmmo") == 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        }
        if (PlayerPrefs.GetString("CurrentAmmo") == "AbsorbingAmmo" && PlayerPrefs.GetInt("AbsorbingAmmo") == 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        }
        if (PlayerPrefs.GetString("CurrentAmmo") == "InstantAmmo" && PlayerPrefs.GetInt("InstantAmmo") == 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        }
        if (PlayerPrefs.GetString("CurrentAmmo") == "AntigravAmmo" && PlayerPrefs.GetInt("AntigravAmmo") == 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        }
        // The shop's Fame and ammo counts only exist in the Game scene and are rewritten each
        // frame from prefs.
        if (Application.loadedLevelName == "Game")
        {
            FamePoints.text = PlayerPrefs.GetInt("Fame").ToString();
            ExplosiveAmmo.text = "X " + PlayerPrefs.GetInt("ExplosiveAmmo");
            AbsorbingAmmo.text = "X " + PlayerPrefs.GetInt("AbsorbingAmmo");
            InstantAmmo.text = "X " + PlayerPrefs.GetInt("InstantAmmo");
            AntigravAmmo.text = "X " + PlayerPrefs.GetInt("AntigravAmmo");
        }
        #endregion

        #region Lives
        // With no lives, online players see the button relabelled "BUY LIVES" and offline players
        // lose the button text entirely; with lives, it reads "CONTINUE" with the count. These
        // English words are then swapped by the translation pass below if another language is
        // selected.
        if (Application.loadedLevelName == "Game")
        {
            if (PlayerPrefs.GetInt("Lives") <= 0)
            {
                if (playingOnline)
                {
                    BuyLifeText.text = "BUY LIVES";
                    BuyLifeTextShadow.text = "BUY LIVES";
                    Lifes.gameObject.SetActive(false);
                    LifesShadow.gameObject.SetActive(false);
                }
                else
                {
                    BuyLifeText.gameObject.SetActive(false);
                    BuyLifeTextShadow.gameObject.SetActive(false);
                    Lifes.gameObject.SetActive(false);
                    LifesShadow.gameObject.SetActive(false);
                }
            }
            else
            {
                BuyLifeText.text = "CONTINUE";
                BuyLifeTextShadow.text = "CONTINUE";
                Lifes.gameObject.SetActive(true);
                LifesShadow.gameObject.SetActive(true);
                Lifes.text = "x" + PlayerPrefs.GetInt("Lives").ToString();
                LifesShadow.text = "x" + PlayerPrefs.GetInt("Lives").ToString();
            }
        }
        #endregion

        // Translation runs after every label above is written, so English text set this frame is
        // translated before it is drawn.
        if (PlayerPrefs.GetString("Language") == "Russian")
        {
            TranslateToRussian();
        }
        if (PlayerPrefs.GetString("Language") == "Portuguese")
        {
            TranslateToPortuguese();
        }

        // In the bottles scene a dead player gets a slower camera follow with the same fixed
        // height and depth, and the ammo choice saved by Awake is restored every frame.
        if (Application.loadedLevelName == "Bottles" && Player.Dead)
        {
            CameraObj.transform.position = Vector3.Lerp(CameraObj.transform.position, PlayerFollowPart.transform.position, 0.5f * Time.deltaTime);
            CameraObj.transform.position = new Vector3(CameraObj.transform.position.x, 5f, -10f);
            PlayerPrefs.SetString("CurrentAmmo", PlayerPrefs.GetString("RememberAmmoType"));
        }
    }

    /// <summary>
    /// Ends a round with both duellists alive, or when PlayAgain is pressed. It does not reload
    /// anything; it only shows the notice and hides the ammo display. The next duel loads from that
    /// notice through a swipe or NextDuelButton.
    /// </summary>
    public void RestartLevel()
    {
        restartNotification.SetActive(true);
        CurrentAmmoCounter.gameObject.SetActive(false);
        CurrentAmmoName.gameObject.SetActive(false);
    }

    public void NextDuelButton() // Button binds to this function. Else.
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        // Random.Range(0, 20) gives 0 to 19, so one duel in twenty is replaced by the Bottles
        // scene.
        if (Random.Range(0, 20) == 19)
        {
            if (GameObject.Find("LoadingScreen") != null)
            {
                GameObject.Find("LoadingScreen").SendMessage("ShowLS");
            }

            Application.LoadLevel("Bottles");
        }
        else
        {
            if (GameObject.Find("LoadingScreen") != null)
            {
                GameObject.Find("LoadingScreen").SendMessage("ShowLS");
            }
            Application.LoadLevel("Game");
        }
    }

    /// <summary>
    /// Opens the ammo shop over a hidden main canvas and unlocks ammo slots by level. Locks are
    /// only removed here, never added back.
    /// </summary>
    public void OpenBulletShop()
    {
        BulletShop.SetActive(true);
        Canvas.SetActive(false);
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        if (PlayerPrefs.GetInt("LVL") >= 2)
        {
            Lock02.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LVL") >= 5)
        {
            Lock05.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LVL") >= 10)
        {
            Lock10.SetActive(false);
        }
        if (PlayerPrefs.GetInt("LVL") >= 12)
        {
            Lock12.SetActive(false);
        }
    }

    /// <summary>
    /// Picking default ammo needs no stock and closes the shop at once.
    /// </summary>
    public void ChooseDefaultAmmo()
    {
        PlayerPrefs.SetString("CurrentAmmo", "DefaultAmmo");
        CloseBulletShop();
    }

    /// <summary>
    /// Razor rounds (stored as ExplosiveAmmo) cost 100 Fame each. With too little Fame nothing
    /// happens, and each press buys exactly one round.
    /// </summary>
    public void BuyExplosiveBullet()
    {
        if (PlayerPrefs.GetInt("Fame") >= 100)
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }
            PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 100);
            PlayerPrefs.SetInt("ExplosiveAmmo", PlayerPrefs.GetInt("ExplosiveAmmo") + 1);
        }
    }

    /// <summary>
    /// Selecting a type needs at least one round; with none, the press does nothing and the shop
    /// stays open.
    /// </summary>
    public void ChooseExplosiveAmmo()
    {
        if (PlayerPrefs.GetInt("ExplosiveAmmo") > 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "ExplosiveAmmo");
            CloseBulletShop();
        }
    }

    /// <summary>
    /// Absorbing rounds cost 200 Fame each.
    /// </summary>
    public void BuyAbsorbingBullet()
    {
        if (PlayerPrefs.GetInt("Fame") >= 200)
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }
            PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 200);
            PlayerPrefs.SetInt("AbsorbingAmmo", PlayerPrefs.GetInt("AbsorbingAmmo") + 1);
        }
    }

    public void ChooseAbsorbingAmmo()
    {
        if (PlayerPrefs.GetInt("AbsorbingAmmo") > 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "AbsorbingAmmo");
            CloseBulletShop();
        }
    }

    /// <summary>
    /// Instant rounds cost 500 Fame each, the most of the four types.
    /// </summary>
    public void BuyInstantBullet()
    {
        if (PlayerPrefs.GetInt("Fame") >= 500)
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }
            PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 500);
            PlayerPrefs.SetInt("InstantAmmo", PlayerPrefs.GetInt("InstantAmmo") + 1);
        }
    }

    public void ChooseInstantAmmo()
    {
        if (PlayerPrefs.GetInt("InstantAmmo") > 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "InstantAmmo");
            CloseBulletShop();
        }
    }

    /// <summary>
    /// Antigravity rounds cost 150 Fame each.
    /// </summary>
    public void BuyAntigravAmmo()
    {
        if (PlayerPrefs.GetInt("Fame") >= 150)
        {
            if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
            {
                click.Play();
            }
            PlayerPrefs.SetInt("Fame", PlayerPrefs.GetInt("Fame") - 150);
            PlayerPrefs.SetInt("AntigravAmmo", PlayerPrefs.GetInt("AntigravAmmo") + 1);
        }
    }

    public void ChooseAntigravAmmo()
    {
        if (PlayerPrefs.GetInt("AntigravAmmo") > 0)
        {
            PlayerPrefs.SetString("CurrentAmmo", "AntigravAmmo");
            CloseBulletShop();
        }
    }

    /// <summary>
    /// Every choose method closes the shop through here, which plays the purchase sound, shows the
    /// canvas again and redraws the ammo counter for the new choice.
    /// </summary>
    public void CloseBulletShop()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            purchaseSound.Play();
        }
        BulletShop.SetActive(false);
        Canvas.SetActive(true);
        CountAmmo();

    }

    /// <summary>
    /// One of the two level-up choices: it adds a point to Speed and undoes the pause set at
    /// level-up by hiding the screen, showing the canvas, clearing Pause and restoring normal time.
    /// </summary>
    public void IncreaseBulletSpeed()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        PlayerPrefs.SetInt("Speed", PlayerPrefs.GetInt("Speed") + 1);
        LevelUpScreen.SetActive(false);
        Canvas.SetActive(true);
        Pause = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// The other level-up choice: it adds a point to Luck and restores play the same way as
    /// IncreaseBulletSpeed.
    /// </summary>
    public void IncreaseLuckSkill()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        PlayerPrefs.SetInt("Luck", PlayerPrefs.GetInt("Luck") + 1);
        LevelUpScreen.SetActive(false);
        Canvas.SetActive(true);
        Pause = false;
        Time.timeScale = 1;

    }

    /// <summary>
    /// Ends the round through the same notice as a timed round end, adding a click first.
    /// </summary>
    public void PlayAgain()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        RestartLevel();
    }

    /// <summary>
    /// Leaves to the Menu scene, showing the loading screen if one exists.
    /// </summary>
    public void Quit()
    {
        if (PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            click.Play();
        }
        if (GameObject.Find("LoadingScreen") != null)
        {
            GameObject.Find("LoadingScreen").SendMessage("ShowLS");
        }
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Rebuilds both ammo labels from prefs. It does nothing when either label is unassigned, which
    /// allows scenes without the counter.
    /// </summary>
    public void CountAmmo()
    {
        if (CurrentAmmoCounter != null && CurrentAmmoName != null)
        {
            // The counter is cleared first, so default ammo or an unknown CurrentAmmo value leaves
            // it empty.
            CurrentAmmoCounter.text = "";
            if (PlayerPrefs.GetString("CurrentAmmo") == "ExplosiveAmmo")
            {
                CurrentAmmoName.text = "RAZOR AMMO";
                // The loop appends "|" until the text is one longer than i, so a count of 3 gives
                // "|||" and a count of 0 leaves it empty.
                for (int i = 0; i < PlayerPrefs.GetInt("ExplosiveAmmo"); i++)
                {
                    while (CurrentAmmoCounter.text.Length <= i)
                    {
                        CurrentAmmoCounter.text += "|";
                    }
                }
            }
            if (PlayerPrefs.GetString("CurrentAmmo") == "AbsorbingAmmo")
            {
                CurrentAmmoName.text = "ABSORBING AMMO";
                for (int i = 0; i < PlayerPrefs.GetInt("AbsorbingAmmo"); i++)
                {
                    while (CurrentAmmoCounter.text.Length <= i)
                    {
                        CurrentAmmoCounter.text += "|";
                    }
                }
            }
            if (PlayerPrefs.GetString("CurrentAmmo") == "InstantAmmo")
            {
                CurrentAmmoName.text = "INSTANT AMMO";
                for (int i = 0; i < PlayerPrefs.GetInt("InstantAmmo"); i++)
                {
                    while (CurrentAmmoCounter.text.Length <= i)
                    {
                        CurrentAmmoCounter.text += "|";
                    }
                }
            }
            if (PlayerPrefs.GetString("CurrentAmmo") == "AntigravAmmo")
            {
                CurrentAmmoName.text = "ANTIGRAV AMMO";
                for (int i = 0; i < PlayerPrefs.GetInt("AntigravAmmo"); i++)
                {
                    while (CurrentAmmoCounter.text.Length <= i)
                    {
                        CurrentAmmoCounter.text += "|";
                    }
                }
            }
            // Only DefaultAmmo clears the name; an unknown CurrentAmmo value keeps whatever name
            // was last set.
            if (PlayerPrefs.GetString("CurrentAmmo") == "DefaultAmmo")
            {
                CurrentAmmoName.text = "";
            }
        }
    }

    /// <summary>
    /// Spawns a Fame popup from the GainLoss template at a world position. "w" colours it orange
    /// and "l" red, keeping the template's alpha; any other colour code keeps the template's
    /// colour.
    /// </summary>
    public void FameGainLoss(Vector2 position, string text, string color)
    {
        GameObject clone = Instantiate(GainLoss, position, GainLoss.transform.rotation) as GameObject;
        // Parenting to the Fame label puts the clone in the UI hierarchy; resetting the scale
        // afterwards undoes any scale change from the reparenting.
        clone.transform.SetParent(Fame.gameObject.transform);
        clone.transform.localScale = new Vector3(1f, 1f, 1f);
        clone.SetActive(true);
        clone.GetComponent<Text>().text = text;
        if (color == "w")
        {
            clone.GetComponent<Text>().color = new Color(1f, 0.569f, 0.157f, clone.GetComponent<Text>().color.a);
        }
        else if (color == "l")
        {
            clone.GetComponent<Text>().color = new Color(1f, 0f, 0f, clone.GetComponent<Text>().color.a);
        }
    }
}
