/*
 * Runs a main-menu scene. Awake starts three message-of-the-day downloads, records the device kind
 * and writes default settings on first launch, and Start grants one-time free lives and starts the
 * fade and the menu music. Each frame, Update reads settings back from PlayerPrefs to set the mute
 * state and the localized setting labels, shows online or offline stats, and drives a physics toy:
 * a head object bobs toward a moving carrot and can be dragged by touch or mouse. LateUpdate
 * reruns Translation, which swaps English UI strings for Russian or Portuguese ones. Public button
 * handlers switch panels, cycle settings, load game scenes and fill leaderboard and achievement
 * lists through heroicLabs and GameUp.Client callbacks, with PlayerPrefs string keys as the state
 * shared by all of them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security;
using System.Net.Mail;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.EventSystems;
using ChartboostSDK;
using GameUp;


/// <summary>
/// Its fields are wired in the Inspector. Most GameObject fields are panels toggled with SetActive,
/// or labels whose Text component is rewritten.
/// </summary>
public class Setup : MonoBehaviour {

	/// <summary>
	/// Supplies the online session, the leaderboard identifiers and the error callback passed to
	/// every network call. It also holds checkingDataText, whose active state blocks quitting and
	/// loading game modes.
	/// </summary>
	public HeroicLabs heroicLabs;

	public GameObject backsParent;
	public GameObject frontground;
	public GameObject FPS;
	public GameObject Fade;
	public GameObject Background;
	public GameObject Backgrounds;
	public GameObject Main;
	public GameObject Settings;
	public GameObject Statistics;
	public GameObject Leaderboards;
	public GameObject Achievements;
	public GameObject Credits;
	public GameObject Language;
	public GameObject CameraObj;
	public GameObject Blood;
	public GameObject Muted;
	public GameObject HiScore;
	public GameObject Shots;
	public GameObject Innocetnts;
	public GameObject Deaths;
	public GameObject Click;
	public GameObject Music;
	public GameObject achButton;
	public GameObject leadButton;
	public GameObject leadScroll1;
	public GameObject leadScroll2;
	public GameObject leadScroll3;
	public GameObject achScroll;
	public GameObject Customize;
	public GameObject horseHeadObj;
	public GameObject rainbowBulletObj;
	public GameObject rainbowBulletObj2;
	public GameObject exitButton;
	public GameObject modeSelect;

	/// <summary>
	/// Pool that ChangeBackgroundSprite picks from at random on each call.
	/// </summary>
	public Sprite[] Sprites;
	/// <summary>
	/// Candidate animated backgrounds. ChooseNextBackgroundToAnimate leaves exactly one of them
	/// active, so the array must hold at least one element.
	/// </summary>
	public GameObject[] Backs;

	Dictionary<string,string> languageDictionary;

	/// <summary>
	/// Carrot direction flags. They are set only when the carrot reaches x ≤ -5 or x ≥ 5, and while
	/// both are false the carrot stays where it is.
	/// </summary>
	public bool MoveLeft;
	public bool MoveRight;
	/// <summary>
	/// True while the pointer holds the head. It is cleared on touch end or mouse-button release,
	/// and on each frame it stays true the head is pulled toward the pointer.
	/// </summary>
	public bool Grab;
	/// <summary>
	/// Mirrors whether the FPS object is shown; ShowFPS flips the flag and the object together.
	/// </summary>
	public bool FpsOn;
	/// <summary>
	/// Set when the first online high-score request is sent, so the request goes out once per scene
	/// load rather than every frame.
	/// </summary>
	public bool StatsChecked;
	public bool MOTDset;
	public Text Leaderboard;
	public Text LeaderboardMonth;
	public Text LeaderboardWaves;
	public Text AchList;
	public Text LevelNum;
	public Text WaveNum;
	public Text MOTD;
	Text[] Texts;
	Text[] engStrings;
	AudioSource[] AllAudioSources;
	public AudioSource MenuMusic;

	/// <summary>
	/// Counts down by Time.deltaTime. While it lies in (0, Repeats] the head gets kicks, and at or
	/// below zero it is reset to DanceTimerReset. Example: with DanceTimerReset 5 and Repeats 1,
	/// kicks happen only in the last second of each 5-second cycle.
	/// </summary>
	public float DanceTimer;
	/// <summary>
	/// Height threshold: kicks apply only while the head's y is below this value.
	/// </summary>
	public float Posi;
	public float Repeats;
	public float DanceTimerReset;
	/// <summary>
	/// Bounds for the random vertical part of each kick.
	/// </summary>
	public float Min;
	public float Max;

	public Sprite USA;
	public Sprite Russia;
	public Sprite Brazil;
	public Sprite China;

	/// <summary>
	/// Message-of-the-day requests started in Awake and polled in Update. Their text is used only
	/// after all three have finished.
	/// </summary>
	WWW wwwEng;
	WWW wwwRus;
	WWW wwwPor;

	/// <summary>
	/// Deactivates every background, then activates one index from the int overload of
	/// Random.Range, whose upper bound is exclusive; with 4 backs the index is 0 to 3.
	/// </summary>
	public void ChooseNextBackgroundToAnimate()
	{
		foreach (GameObject back in Backs)
		{
			back.transform.gameObject.SetActive(false);
		}
		Backs[UnityEngine.Random.Range(0, Backs.Length)].SetActive(true);
	}
	public void ShowFPS(){
		if (!FpsOn){FPS.SetActive(true);FpsOn=true;}
		else if(FpsOn){FPS.SetActive(false);FpsOn=false;}
	}
	/// <summary>
	/// The requests start here, so Update can poll them from its first frame.
	/// </summary>
	void Awake(){
		wwwEng = new WWW("http://motd.example/motd_eng.txt");
		wwwRus = new WWW("http://motd.example/motd_rus.txt");
		wwwPor = new WWW("http://motd.example/motd_por.txt");

		ChooseNextBackgroundToAnimate();
		// Restores normal time speed, so Time.deltaTime-based motion and physics in this scene run
		// even if timeScale was left at another value before the load.
		Time.timeScale = 1;

		// Every listed mobile platform, iPhone and WP8 included, is stored under the single value
		// "Android"; all other platforms are stored as "PC".
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
		{
			PlayerPrefs.SetString("Device","Android");
		}
		else
		{
			PlayerPrefs.SetString("Device","PC");
		}

		// Runs while FirstLaunch is anything but "No", an unset key included, then writes "No" so
		// it runs only once. A language already chosen is kept, and the other three settings get
		// the starting values that the cycles in ChangeCamera, ChangeBlood and ChangeMuted expect.
		if (PlayerPrefs.GetString("FirstLaunch") !="No") 
		{
			if (PlayerPrefs.GetString("Language")==string.Empty)
				PlayerPrefs.SetString("Language", "English");

			PlayerPrefs.SetString("Camera", "Solo");
			PlayerPrefs.SetString("Blood", "Show");
			PlayerPrefs.SetString("Muted", "None");
			PlayerPrefs.SetString("FirstLaunch", "No");
		}
	}
	void Start () 
	{
		OneSignal.EnableInAppAlertNotification(true);

		// Pre-caches an interstitial and a rewarded video at the default location.
		ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.Default);
		ChartboostSDK.Chartboost.cacheRewardedVideo(CBLocation.Default);

		// AudioListener.pause is static, so this undoes any global audio pause carried over from a
		// previous scene.
		AudioListener.pause = false;
		
		// One-time grant guarded by the RecievedFreeLives flag. For example, Lives 3 becomes 8,
		// and later launches skip the grant because the flag then reads "True".
		if (PlayerPrefs.GetString("RecievedFreeLives")!="True")
		{
			PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives")+5);
			PlayerPrefs.SetString("RecievedFreeLives", "True");
		}

		// Fade is activated first, so its Animator can play the menu fade state.
		Fade.SetActive(true);
		Fade.GetComponent<Animator>().Play("Fade_Menu");
		MenuMusic.Play();
	}

	/// <summary>
	/// Reapplies all PlayerPrefs-driven state every frame rather than on change, so a key written
	/// elsewhere takes effect within one frame.
	/// </summary>
	void Update(){
		// Waits for all three downloads before touching MOTD, then re-applies the text every
		// frame. A stored language outside the three leaves MOTD unchanged.
		if (wwwEng.isDone && wwwRus.isDone && wwwPor.isDone)
		{
			if(PlayerPrefs.GetString("Language")=="English")
			{
				MOTD.text = wwwEng.text;
			}
			if(PlayerPrefs.GetString("Language")=="Russian"){
				MOTD.text = wwwRus.text;
			}else if(PlayerPrefs.GetString("Language")=="Portuguese"){
				MOTD.text = wwwPor.text;
			}
		}
		// ChangeLanguage sets this flag when it reloads the scene. On the first frame of the
		// reloaded scene with Main showing, this reopens Settings, so the player lands back on the
		// panel they switched from, and then clears the flag.
		if (PlayerPrefs.GetString("SwitchedLanguage")=="True")
			if (Main.activeSelf)
			{
				Main.SetActive(false);
				Settings.SetActive(true);
				PlayerPrefs.SetString("SwitchedLanguage", "False");
			}

	// Music is paused under "Music" and "Everything" and unpaused under any other value, so
	// "Sounds" keeps the music playing.
	if (PlayerPrefs.GetString("Muted")=="Music" || PlayerPrefs.GetString("Muted")=="Everything")
		{MenuMusic.Pause();}
	if (!(PlayerPrefs.GetString("Muted")=="Music" || PlayerPrefs.GetString("Muted")=="Everything"))
		{MenuMusic.UnPause();}

		// "Everything" mutes every active AudioSource, the menu music and the click included. Any
		// other value unmutes all of them each frame, which also undoes a mute set on a source
		// elsewhere.
		if (PlayerPrefs.GetString("Muted")=="Everything")
		{
			AllAudioSources = FindObjectsOfType<AudioSource>();
			foreach(AudioSource a in AllAudioSources){
				a.mute = true;
			}
		}
		else
		{
			AllAudioSources = FindObjectsOfType<AudioSource>();
			foreach(AudioSource a in AllAudioSources){
				a.mute = false;
			}
		}

		// Rewrites the setting labels in the current language each frame. ChangeCamera,
		// ChangeBlood and ChangeMuted write English labels, and this block overrides them on the
		// next frame.
		if (PlayerPrefs.GetString("Language")=="English")
		{
			Language.GetComponent<Text>().text = "ENGLISH";
			if (PlayerPrefs.GetString("Camera")=="Both"){CameraObj.GetComponent<Text>().text = "BOTH";}
			if (PlayerPrefs.GetString("Camera")=="Solo"){CameraObj.GetComponent<Text>().text = "SOLO";}
			if (PlayerPrefs.GetString("Blood")=="Show"){Blood.GetComponent<Text>().text = "SHOW";}
			if (PlayerPrefs.GetString("Blood")=="Hide"){Blood.GetComponent<Text>().text = "HIDE";}
			if (PlayerPrefs.GetString("Muted")=="None"){Muted.GetComponent<Text>().text = "ENABLED";}
			if (PlayerPrefs.GetString("Muted")=="Music"){Muted.GetComponent<Text>().text = "NO MUSIC";}
			if (PlayerPrefs.GetString("Muted")=="Sounds"){Muted.GetComponent<Text>().text = "NO SOUNDS";}
			if (PlayerPrefs.GetString("Muted")=="Everything"){Muted.GetComponent<Text>().text = "DISABLED";}
		}
		if (PlayerPrefs.GetString("Language")=="Russian"){
			Language.GetComponent<Text>().text = "РУССКИЙ";
			if (PlayerPrefs.GetString("Camera")=="Both"){CameraObj.GetComponent<Text>().text = "ОБА";}
			if (PlayerPrefs.GetString("Camera")=="Solo"){CameraObj.GetComponent<Text>().text = "ОДИН";}
			if (PlayerPrefs.GetString("Blood")=="Show"){Blood.GetComponent<Text>().text = "ПОКАЗЫВАТЬ";}
			if (PlayerPrefs.GetString("Blood")=="Hide"){Blood.GetComponent<Text>().text = "СКРЫТЬ";}
			if (PlayerPrefs.GetString("Muted")=="None"){Muted.GetComponent<Text>().text = "ВКЛЮЧЕНО";}
			if (PlayerPrefs.GetString("Muted")=="Music"){Muted.GetComponent<Text>().text = "БЕЗ МУЗЫКИ";}
			if (PlayerPrefs.GetString("Muted")=="Sounds"){Muted.GetComponent<Text>().text = "БЕЗ ЗВУКОВ";}
			if (PlayerPrefs.GetString("Muted")=="Everything"){Muted.GetComponent<Text>().text = "ВЫКЛЮЧЕНО";}
		}
		if (PlayerPrefs.GetString("Language")=="Portuguese")
		{
			Language.GetComponent<Text>().text = "PORTUGUÊS";
			if (PlayerPrefs.GetString("Camera")=="Both"){CameraObj.GetComponent<Text>().text = "AMBOS";}
			if (PlayerPrefs.GetString("Camera")=="Solo"){CameraObj.GetComponent<Text>().text = "SOLO";}
			if (PlayerPrefs.GetString("Blood")=="Show"){Blood.GetComponent<Text>().text = "MOSTRAR";}
			if (PlayerPrefs.GetString("Blood")=="Hide"){Blood.GetComponent<Text>().text = "ESCONDER";}
			if (PlayerPrefs.GetString("Muted")=="None"){Muted.GetComponent<Text>().text = "ATIVADO";}
			if (PlayerPrefs.GetString("Muted")=="Music"){Muted.GetComponent<Text>().text = "SEM MÚSICA";}
			if (PlayerPrefs.GetString("Muted")=="Sounds"){Muted.GetComponent<Text>().text = "SEM SOM";}
			if (PlayerPrefs.GetString("Muted")=="Everything"){Muted.GetComponent<Text>().text = "DESATIVADO";}
		}

		// Online, the rank is requested once. Offline ("False"), the stored local value is shown
		// each frame. Any other value, such as an unset key, leaves HiScore as it is.
		if (PlayerPrefs.GetString("PlayingOnline")=="True")
		{		
			if (heroicLabs.session != null && StatsChecked==false)
			{
				// The callback runs later, and HiScore is checked there because the object may
				// have been destroyed by the time the reply arrives.
				heroicLabs.session.LeaderboardAndRank(heroicLabs.lifetimeLeaderboard, success => {
					if (HiScore != null)
					{
						HiScore.GetComponent<Text>().text = success.Rank.Score.ToString();
					}
					int i;
					// The score goes through its string form. If that string is not a valid int,
					// TryParse leaves i at 0, and 0 is stored as HiScore.
					int.TryParse(success.Rank.Score.ToString(), out i);
					PlayerPrefs.SetInt("HiScore", i);
				}, heroicLabs.error);
				// Set right after sending and before the reply, so frames that pass while the
				// request is pending do not send duplicates.
				StatsChecked=true;
			}
		}
		else if (PlayerPrefs.GetString("PlayingOnline")=="False")
		{
			HiScore.GetComponent<Text>().text = PlayerPrefs.GetInt("HiScore").ToString();
		}
		Shots.GetComponent<Text>().text = PlayerPrefs.GetInt("Shots").ToString();
		Innocetnts.GetComponent<Text>().text = PlayerPrefs.GetInt("Innocents").ToString();
		Deaths.GetComponent<Text>().text = PlayerPrefs.GetInt("Deaths").ToString();

		DanceTimer = DanceTimer - Time.deltaTime;

		if(DanceTimer>0 && DanceTimer<=Repeats){
			if(GameObject.Find("Head").transform.position.y<Posi){
				// Kick example: head x 1, carrot x 3, Min 2, Max 4 and deltaTime 1/60 add a
				// velocity of (2, a value between 2 and 4), since 60 * deltaTime is 1 at 60 fps.
				// The x part steers the head toward the carrot.
				GameObject.Find("Head").GetComponent<Rigidbody2D>().velocity += new Vector2(GameObject.Find("Carrot").transform.position.x-GameObject.Find("Head").transform.position.x,UnityEngine.Random.Range(Min,Max))*60*Time.deltaTime;
			}
		}
		if(DanceTimer<=0){DanceTimer=DanceTimerReset;}

		// The carrot bounces between x -5 and 5 at 0.5 units per second, so one crossing takes 20
		// seconds.
		if(GameObject.Find("Carrot").transform.position.x<=-5){MoveRight=true;MoveLeft=false;}
		else if(GameObject.Find("Carrot").transform.position.x>=5){MoveRight=false;MoveLeft=true;}

		if(MoveRight==true){GameObject.Find("Carrot").transform.position += new Vector3(0.5f*Time.deltaTime,0,0);}
		else if(MoveLeft==true){GameObject.Find("Carrot").transform.position -= new Vector3(0.5f*Time.deltaTime,0,0);}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player){
			if(Input.touchCount>0){
				// A touch grabs the head when it lands within one world unit of it and is not over
				// a UI element. ScreenToWorldPoint returns a Vector3 that is converted to Vector2
				// here, so depth is ignored.
				if (Vector2.Distance(GameObject.Find("Head").transform.position,Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position)) < 1
					&& (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved) 
					&& EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) == false)
				{
					Grab=true;
					// While online, achievement 0 is requested on every frame the grab condition
					// holds, not only on the first.
					if (PlayerPrefs.GetString("PlayingOnline")=="True"){
						heroicLabs.UnlockAchievement(0);
					}
				}
				else if (Input.GetTouch(0).phase == TouchPhase.Ended){
					Grab=false;
				}
				if(Grab==true){
					DanceTimer=DanceTimerReset;
					// The pull is proportional to the pointer offset: an offset of (0.5, -0.2) at
					// deltaTime 0.02 adds (10, -4) to the velocity. Resetting DanceTimer restarts
					// the dance countdown on every frame of the drag.
					GameObject.Find("Head").GetComponent<Rigidbody2D>().velocity += new Vector2((Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x-GameObject.Find("Head").transform.position.x),(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y-GameObject.Find("Head").transform.position.y))*1000*Time.deltaTime;
				}
			}
		}
		else{
			// Mouse path: a grab needs the left button held within one unit of the head and off
			// any UI element, and releasing the button ends it.
			if (Vector2.Distance(GameObject.Find("Head").transform.position,Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 1 && Input.GetMouseButton(0) && EventSystem.current.IsPointerOverGameObject() == false)
			{
				Grab=true;
				if (PlayerPrefs.GetString("PlayingOnline")=="True"){
					heroicLabs.UnlockAchievement(0);
				}
			}else if(Input.GetMouseButtonUp(0)){
				Grab=false;
			}
			if(Grab==true){
				DanceTimer=DanceTimerReset;
				GameObject.Find("Head").GetComponent<Rigidbody2D>().velocity += new Vector2((Camera.main.ScreenToWorldPoint(Input.mousePosition).x-GameObject.Find("Head").transform.position.x),(Camera.main.ScreenToWorldPoint(Input.mousePosition).y-GameObject.Find("Head").transform.position.y))*1000*Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Clears both players' versus scores before loading the Versus scene. LoadingScreen is
	/// messaged only if it exists in the scene.
	/// </summary>
	public void PlayVersus() 
	{
		PlayButtonClickSound();
		PlayerPrefs.SetInt("p1_versus_score", 0);
		PlayerPrefs.SetInt("p2_versus_score", 0);
		if(GameObject.Find("LoadingScreen")!=null)
		{
			GameObject.Find("LoadingScreen").SendMessage("ShowLS");
		}
		Application.LoadLevel("Versus");
	}

	/// <summary>
	/// Starts Translation every frame after Update has written the labels, so English strings set
	/// there are translated in the same frame.
	/// </summary>
	void LateUpdate(){
		StartCoroutine(Translation());

		// Escape, which Unity also raises for the Android back button, quits unless
		// checkingDataText is showing.
		if(Input.GetKeyDown (KeyCode.Escape) && !heroicLabs.checkingDataText.activeSelf){
			PlayButtonClickSound();
			Application.Quit();
		}
	}

	/// <summary>
	/// Cycles English → Russian → Portuguese → English, then reloads the current scene so
	/// Translation starts again from the English texts. A stored language outside the three changes
	/// nothing but still triggers the reload.
	/// </summary>
	public void ChangeLanguage(){
		PlayButtonClickSound();
		heroicLabs.playerNicknameIsSet = false;
		frontground.SetActive(true);
		if(PlayerPrefs.GetString("Language")=="English"){
			PlayerPrefs.SetString("Language", "Russian");
			Language.GetComponent<Text>().text = "РУССКИЙ";
		}else if(PlayerPrefs.GetString("Language")=="Russian"){
			PlayerPrefs.SetString("Language", "Portuguese");
			Language.GetComponent<Text>().text = "Português".ToUpper();
		}else if(PlayerPrefs.GetString("Language")=="Portuguese"){
			PlayerPrefs.SetString("Language", "English");
			Language.GetComponent<Text>().text = "ENGLISH";
		}
		Settings.SetActive(false);
		if(GameObject.Find("LoadingScreen")!=null){
			GameObject.Find("LoadingScreen").SendMessage("ShowLS");
		}
		Application.LoadLevel(Application.loadedLevel);
		// Written after the reload call; Update in the reloaded scene reads this flag to reopen
		// Settings.
		PlayerPrefs.SetString("SwitchedLanguage", "True");
	}
	/// <summary>
	/// Toggles between Both and Solo; any other stored value is left unchanged and the label is not
	/// touched.
	/// </summary>
	public void ChangeCamera(){
		PlayButtonClickSound();
		if(PlayerPrefs.GetString("Camera")=="Both"){PlayerPrefs.SetString("Camera", "Solo"); CameraObj.GetComponent<Text>().text = "SOLO";
		}else if(PlayerPrefs.GetString("Camera")=="Solo"){PlayerPrefs.SetString("Camera", "Both"); CameraObj.GetComponent<Text>().text = "BOTH";
		}
	}
	public void ChangeBlood(){
		PlayButtonClickSound();
		if(PlayerPrefs.GetString("Blood")=="Show"){PlayerPrefs.SetString("Blood", "Hide"); Blood.GetComponent<Text>().text = "HIDE";
		}else if(PlayerPrefs.GetString("Blood")=="Hide"){PlayerPrefs.SetString("Blood", "Show"); Blood.GetComponent<Text>().text = "SHOW";
		}
	}
	/// <summary>
	/// Cycles None → Music → Sounds → Everything → None. Update applies the audio effect of the new
	/// value on the next frame.
	/// </summary>
	public void ChangeMuted(){
		PlayButtonClickSound();
		if(PlayerPrefs.GetString("Muted")=="None"){PlayerPrefs.SetString("Muted", "Music"); Muted.GetComponent<Text>().text = "NO MUSIC";
		}else if(PlayerPrefs.GetString("Muted")=="Music"){PlayerPrefs.SetString("Muted", "Sounds"); Muted.GetComponent<Text>().text = "NO SOUNDS";
		}else if(PlayerPrefs.GetString("Muted")=="Sounds"){PlayerPrefs.SetString("Muted", "Everything"); Muted.GetComponent<Text>().text = "DISABLED";
		}else if(PlayerPrefs.GetString("Muted")=="Everything"){PlayerPrefs.SetString("Muted", "None"); Muted.GetComponent<Text>().text = "ENABLED";
		}
	}
	public void Play(){
		PlayButtonClickSound();
		Main.SetActive(false);
		modeSelect.SetActive(true);
	}

	/// <summary>
	/// Loads the Game scene unless checkingDataText is active; in that case nothing happens, not
	/// even the click sound.
	/// </summary>
	public void PlayDeul() 
		{
		if (!heroicLabs.checkingDataText.activeSelf)
		{
			PlayButtonClickSound();
		
			if(GameObject.Find("LoadingScreen")!=null){
			GameObject.Find("LoadingScreen").SendMessage("ShowLS");
		}
		Application.LoadLevel("Game");
	}
	}
	public void PlayBottles() 
	{
		if (!heroicLabs.checkingDataText.activeSelf)
		{
			// Records that Bottles was entered from this menu before the scene loads.
			PlayerPrefs.SetString("BottlesFromMenu", "True");
			PlayButtonClickSound();
		
			if(GameObject.Find("LoadingScreen")!=null){
				GameObject.Find("LoadingScreen").SendMessage("ShowLS");
			}
			Application.LoadLevel("Bottles");
		}
	}

	/// <summary>
	/// Each panel-switch handler plays the click, then hides one panel and shows another.
	/// </summary>
	public void Back_From_SelectMode(){
		PlayButtonClickSound();
		modeSelect.SetActive(false);
		Main.SetActive(true);
	}

	public void Show_Settings(){
		PlayButtonClickSound();
		Main.SetActive(false);
		Settings.SetActive(true);
	}
	public void Back_From_Settings(){
		PlayButtonClickSound();
		Settings.SetActive(false);
		Main.SetActive(true);
	}
	public void Back_From_Customize(){
		PlayButtonClickSound();
		Customize.SetActive(false);
		Main.SetActive(true);
	}

	/// <summary>
	/// Shows the stored level and maximum wave. Offline, it greys the achievement and leaderboard
	/// labels, whose handlers do nothing offline.
	/// </summary>
	public void Show_Statistics(){
		PlayButtonClickSound();
		Main.SetActive(false);
		Statistics.SetActive(true);
		LevelNum.text = PlayerPrefs.GetInt("LVL").ToString();
		WaveNum.text = PlayerPrefs.GetInt("MaxWave").ToString();
		
		if (PlayerPrefs.GetString("PlayingOnline")=="False")
		{
			achButton.GetComponent<Text>().color = Color.grey;
			leadButton.GetComponent<Text>().color = Color.grey;
		}
	}
	public void Back_From_Statistics(){
		PlayButtonClickSound();
		Statistics.SetActive(false);
		Main.SetActive(true);
	}

	/// <summary>
	/// Works online only. It clears the three lists, then requests three boards at once. Each board
	/// comes in four pages of 50, at offsets 0, 50, 100 and 150, and each page is requested from
	/// the previous page's callback so rows append in rank order, up to 200 per board. The boards
	/// fill independently of each other.
	/// </summary>
	public void Show_Leaderboards()
	{
		if (PlayerPrefs.GetString("PlayingOnline")=="True"){
		Leaderboard.GetComponent<Text>().text=null;
		LeaderboardMonth.GetComponent<Text>().text=null;
		LeaderboardWaves.GetComponent<Text>().text=null;
		PlayButtonClickSound();
		Statistics.SetActive(false);
		Leaderboards.SetActive(true);

		GameUp.Client.Leaderboard(heroicLabs.lifetimeLeaderboard, 50, 0, false, l => {
			// The scroll view appears when the first page arrives.
			leadScroll1.SetActive(true);
			// The enumerator advances in step with the index, so the loop reads exactly
			// Entries.Length items.
			using(var entries = l.GetEnumerator())
			for (var i=0; i<l.Entries.Length; i++)
			{
					entries.MoveNext();
					// Each row is the score padded to at least three digits plus the name: 7
					// becomes "007  name", while 1234 stays "1234".
					Leaderboard.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
			GameUp.Client.Leaderboard(heroicLabs.lifetimeLeaderboard, 50, 50, false, l2 => {
				using(var entries = l2.GetEnumerator())
				for (var i=0; i<l2.Entries.Length; i++)
				{
						entries.MoveNext();
						Leaderboard.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
				GameUp.Client.Leaderboard(heroicLabs.lifetimeLeaderboard, 50, 100, false, l3 => {
					using(var entries = l3.GetEnumerator())
					for (var i=0; i<l3.Entries.Length; i++)
					{
							entries.MoveNext();
							Leaderboard.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
					GameUp.Client.Leaderboard(heroicLabs.lifetimeLeaderboard, 50, 150, false, l4 => {
						using(var entries = l4.GetEnumerator())
						for (var i=0; i<l4.Entries.Length; i++)
						{
								entries.MoveNext();
								Leaderboard.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
						}, heroicLabs.error);
				}, heroicLabs.error);
			}, heroicLabs.error);
		}, heroicLabs.error);

		// Monthly board, built the same way into LeaderboardMonth.
		GameUp.Client.Leaderboard(heroicLabs.monthlyLeaderboard, 50, 0, false, l => {
			leadScroll2.SetActive(true);
			using(var entries = l.GetEnumerator())
			for (var i=0; i<l.Entries.Length; i++)
			{
					entries.MoveNext();
				LeaderboardMonth.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
			GameUp.Client.Leaderboard(heroicLabs.monthlyLeaderboard, 50, 50, false, l2 => {
				using(var entries = l2.GetEnumerator())
				for (var i=0; i<l2.Entries.Length; i++)
				{
						entries.MoveNext();
					LeaderboardMonth.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
				GameUp.Client.Leaderboard(heroicLabs.monthlyLeaderboard, 50, 100, false, l3 => {
					using(var entries = l3.GetEnumerator())
					for (var i=0; i<l3.Entries.Length; i++)
					{
							entries.MoveNext();
						LeaderboardMonth.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
					GameUp.Client.Leaderboard(heroicLabs.monthlyLeaderboard, 50, 150, false, l4 => {
						using(var entries = l4.GetEnumerator())
						for (var i=0; i<l4.Entries.Length; i++)
						{
								entries.MoveNext();
							LeaderboardMonth.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
						}, heroicLabs.error);
				}, heroicLabs.error);
			}, heroicLabs.error);
		}, heroicLabs.error);

		// Waves board, built the same way into LeaderboardWaves.
		GameUp.Client.Leaderboard(heroicLabs.waves, 50, 0, false, l => {
			leadScroll3.SetActive(true);
			using(var entries = l.GetEnumerator())
			for (var i=0; i<l.Entries.Length; i++)
			{
					entries.MoveNext();
				LeaderboardWaves.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
			GameUp.Client.Leaderboard(heroicLabs.waves, 50, 50, false, l2 => {
				using(var entries = l2.GetEnumerator())
				for (var i=0; i<l2.Entries.Length; i++)
				{
						entries.MoveNext();
					LeaderboardWaves.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
				GameUp.Client.Leaderboard(heroicLabs.waves, 50, 100, false, l3 => {
					using(var entries = l3.GetEnumerator())
					for (var i=0; i<l3.Entries.Length; i++)
					{
							entries.MoveNext();
						LeaderboardWaves.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
					GameUp.Client.Leaderboard(heroicLabs.waves, 50, 150, false, l4 => {
						using(var entries = l4.GetEnumerator())
						for (var i=0; i<l4.Entries.Length; i++)
						{
								entries.MoveNext();
							LeaderboardWaves.GetComponent<Text>().text += entries.Current.Score.ToString("000") + "  " + entries.Current.Name + "\n"; }
						}, heroicLabs.error);
				}, heroicLabs.error);
			}, heroicLabs.error);
		}, heroicLabs.error);
	}}
	public void Back_From_Leaderboards(){
		PlayButtonClickSound();
		Leaderboards.SetActive(false);
		Statistics.SetActive(true);
	}

	/// <summary>
	/// Works online only. It clears the list and asks the session for achievements, appending only
	/// completed ones as a name, a description and a blank line.
	/// </summary>
	public void Show_Achievements()
	{
		if (PlayerPrefs.GetString("PlayingOnline")=="True"){
			PlayButtonClickSound();
			Statistics.SetActive(false);
			AchList.text = string.Empty;
			Achievements.SetActive(true);

			heroicLabs.session.Achievements(al => {
				achScroll.SetActive(true);
				using(var achievements = al.GetEnumerator())
				for (var i=0; i<al.Achievements.Length; i++)
				{
					achievements.MoveNext();
					if (achievements.Current.IsCompleted()) 
					{AchList.text += achievements.Current.Name + "\n" + achievements.Current.Description + "\n\n"; }
				}
				}, heroicLabs.error);
		}
	}
	public void Back_From_Achievements(){
		PlayButtonClickSound();
		Achievements.SetActive(false);
		Statistics.SetActive(true);
	}

	public void Show_Credits(){
		PlayButtonClickSound();
		Credits.SetActive(true);
		Main.SetActive(false);
	}
	public void Back_From_Credits(){
		PlayButtonClickSound();
		Credits.SetActive(false);
		Main.SetActive(true);
	}
	/// <summary>
	/// Quits only when checkingDataText is not showing.
	/// </summary>
	public void Exit(){
		if (!heroicLabs.checkingDataText.activeSelf)
		{
			PlayButtonClickSound();
			Application.Quit();
		}
	}

	/// <summary>
	/// The click plays unless Muted is "Sounds" or "Everything"; under "Music" it still plays.
	/// </summary>
	public void PlayButtonClickSound(){
		if (PlayerPrefs.GetString("Muted")!="Sounds" && PlayerPrefs.GetString("Muted")!="Everything")
		{Click.GetComponent<AudioSource>().Play();}
	}

	public void ChangeBackgroundSprite(){
		Background.GetComponent<SpriteRenderer>().sprite = Sprites[UnityEngine.Random.Range(0,Sprites.Length)];
	}

	/// <summary>
	/// Matches the exact current text of every Text component. A matched English label is replaced,
	/// and since the replacement no longer matches any case, later passes leave it alone. A label
	/// must therefore be written in English to be translated, and under English this pass changes
	/// only the icon. Everything runs synchronously inside StartCoroutine up to the single yield.
	/// </summary>
	IEnumerator Translation(){
		// The language icon is set whenever a LanguageIcon object is found and the language is one
		// of the three.
		if(GameObject.Find("LanguageIcon")!=null && PlayerPrefs.GetString("Language")=="English")
		{
			GameObject.Find("LanguageIcon").GetComponent<Image>().sprite=USA;
		}
		if(GameObject.Find("LanguageIcon")!=null && PlayerPrefs.GetString("Language")=="Russian")
		{
			GameObject.Find("LanguageIcon").GetComponent<Image>().sprite=Russia;
		}
		if(GameObject.Find("LanguageIcon")!=null && PlayerPrefs.GetString("Language")=="Portuguese")
		{
			GameObject.Find("LanguageIcon").GetComponent<Image>().sprite=Brazil;
		}

		// FindObjectsOfType returns only active objects, so a panel that is hidden now gets
		// translated on a later frame, once it is shown.
		Texts = FindObjectsOfType<Text>();
		foreach (Text text in Texts)
		{
			if (PlayerPrefs.GetString("Language")=="Russian")
			{
				switch (text.text)
				{
					case "CLASSIC":
						text.text = "ИГРА НА РЕКОРД";
						break;
					case "BOTTLES":
						text.text = "БУТЫЛКИ";
						break;
					case "HI-SCORES":
						text.text = "ТОП ЗА ВСЕ ВРЕМЯ";
						break;
					case "TOP WAVES":
						text.text = "ТОП ВОЛН";
						break;
					case "MONTHLY":
						text.text = "ТОП ЗА МЕСЯЦ";
						break;
					case "LEVEL":
						text.text = "УРОВЕНЬ";
						break;
					case "WAVE":
						text.text = "ВОЛНА";
						break;
					case "PLAY":
						text.text = "ИГРАТЬ";
						break;
					case "VERSUS":
						text.text = "ПОЕДИНОК";
						break;
					case "SETTINGS":
						text.text = "НАСТРОЙКИ";
						break;
					case "STATISTICS":
						text.text = "СТАТИСТИКА";
						break;
					case "LEADERBOARDS":
						text.text = "ТАБЛИЦЫ РЕКОРДОВ";
						break;
					case "ACHIEVEMENTS":
						text.text = "ДОСТИЖЕНИЯ";
						break;
					case "CREDITS":
						text.text = "АВТОРЫ";
						break;
					case "EXIT":
						text.text = "ВЫХОД";
						break;
					case "LANGUAGE":
						text.text = "ЯЗЫК";
						break;
					// "ENGLISH" here is the language label, which is replaced by the chosen
					// language's own name.
					case "ENGLISH":
						text.text = "РУССКИЙ";
						break;
					case "CAMERA":
						text.text = "КАМЕРА";
						break;
					case "BOTH":
						text.text = "ОБА";
						break;
					case "SOLO":
						text.text = "ОДИН";
						break;
					case "BLOOD":
						text.text = "КРОВЬ";
						break;
					case "SHOW":
						text.text = "ПОКАЗЫВАТЬ";
						break;
					case "HIDE":
						text.text = "СКРЫТЬ";
						break;
					case "AUDIO":
						text.text = "АУДИО";
						break;
					case "ENABLED":
						text.text = "ВКЛЮЧЕНО";
						break;
					case "NO MUSIC":
						text.text = "БЕЗ МУЗЫКИ";
						break;
					case "NO SOUNDS":
						text.text = "БЕЗ ЗВУКОВ";
						break;
					case "DISABLED":
						text.text = "ВЫКЛЮЧЕНО";
						break;
					case "HI-SCORE":
						text.text = "РЕКОРД";
						break;
					case "SHOTS":
						text.text = "ВЫСТРЕЛОВ";
						break;
					case "INNOCENTS":
						text.text = "НЕВИННЫХ";
						break;
					case "DEATHS":
						text.text = "СМЕРТЕЙ";
						break;
					case "PUBLISHED BY":
						text.text = "ИЗДАТЕЛЬ";
						break;
					case "DEVELOPED BY":
						text.text = "РАЗРАБОТЧИК";
						break;
					case "IVAN PETROV":
						text.text = "ИВАН ПЕТРОВ";
						break;
					case "SPECIAL THANKS":
						text.text = "ОСОБАЯ БЛАГОДАРНОСТЬ";
						break;
					case "MOM,  FRIENDS,  JOHN DOE,  PAUL SMITH,  TEA\nHEROIC LABS TEAM,  MARK BROWN,  FREESOUND.ORG":
						text.text = "МАМЕ,  ДРУЗЬЯМ,  ДЖОНУ ДОУ,  ПОЛУ СМИТУ,  ЧАЮ\nКОМАНДЕ HEROIC LABS,  МАРКУ БРАУНУ,  FREESOUND.ORG";
						break;
					case "BACK":
						text.text = "НАЗАД";
						break;
					case "GAME ACCOUNT REGISTRATION":
						text.text = "РЕГИСТРАЦИЯ ИГРОВОГО АККАУНТА";
						break;
					case "NAME":
						text.text = "ИМЯ";
						break;
					case "NICKNAME":
						text.text = "ПСЕВДОНИМ";
						break;
					case "EMAIL":
						text.text = "ЭЛЕКТРОННАЯ ПОЧТА";
						break;
					case "PASSWORD":
						text.text = "ПАРОЛЬ";
						break;
					case "REGISTER":
						text.text = "РЕГИСТРАЦИЯ";
						break;
					case "LOGIN":
						text.text = "ВОЙТИ";
						break;
					case "PLAY AS GUEST":
						text.text = "ВОЙТИ КАК ГОСТЬ";
						break;
					case "MESSAGE SENT":
						text.text = "СООБЩЕНИЕ ОТПРАВЛЕНО";
						break;
					case "REGISTERED":
						text.text = "УЖЕ СУЩЕСТВУЕТ";
						break;
					case "VERIFY FIRST":
						text.text = "ПОДТВЕРДИТЕ ПОЧТУ";
						break;
					// Matches only a label that is exactly "Guest's".
					case "Guest's":
						text.text = "Гостевая";
						break;
					case "LOGOUT":
						text.text = "ОТКЛЮЧИТЬСЯ";
						break;
					case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
						text.text = "ПРОВЕРЬТЕ ВАШУ ЭЛЕКТРОННУЮ ПОЧТУ И ПОДТВЕРДИТЕ АККАУНТ";
						break;
					case "ENTER YOUR PASSWORD":
						text.text = "ВВЕДИТЕ ВАШ ПАРОЛЬ";
						break;
					case "ENTER A VALID EMAIL ADDRESS":
						text.text = "НЕВЕРНО УКАЗАНА ЭЛЕКТРОННАЯ ПОЧТА";
						break;
					case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
						text.text = "ОШИБКА ПРИ ЗАГРУЗКЕ ПРОФИЛЯ ИЛИ ТАКОГО АККАУНТА НЕ СУЩЕСТВУЕТ";
						break;
					case "THE EMAIL ALREADY HAS BEEN REGISTERED":
						text.text = "ДАННАЯ ЭЛЕКТРОННАЯ ПОЧТА УЖЕ БЫЛА ЗАРЕГИСТРИРОВАНА";
						break;
					case "ENTER A PASSWORD":
						text.text = "ВВЕДИТЕ ПАРОЛЬ";
						break;
					case "ENTER YOUR NAME":
						text.text = "ВВЕДИТЕ ВАШЕ ИМЯ";
						break;
					case "ENTER YOUR NICKNAME":
						text.text = "ВВЕДИТЕ ВАШ ПСЕВДОНИМ";
						break;
					case "WRONG PASSWORD":
						text.text = "НЕВЕРНЫЙ ПАРОЛЬ";
						break;
					case "NICKNAME MUST BE 3-32 CHARACTERS AND CAN'T CONTAIN ANY SPECIAL SYMBOLS OR SPACES":
						text.text = "ПСЕВДОНИМ ДОЛЖЕН СОДЕРЖАТЬ ОТ 3 ДО 32 СИМВОЛОВ (ОСОБЫЕ СИМВОЛЫ ЗАПРЕЩЕНЫ)";
						break;
					case "THE NICKNAME IS ALREADY IN USE":
						text.text = "ТАКОЙ ПСЕВДОНИМ УЖЕ СУЩЕСТВУЕТ, ВВЕДИТЕ ДРУГОЙ";
						break;
					case "LOADING":
						text.text = "ЗАГРУЗКА";
						break;
					case "SAVING":
						text.text = "СОХРАНЕНИЕ";
						break;
					case "CUSTOMIZE":
						text.text = "УКРАШЕНИЯ";
						break;
					case "ACHIEVEMENT UNLOCKED!":
						text.text = "ОТКРЫТО ДОСТИЖЕНИЕ!";
						break;
					case "PUPPET MASTER":
						text.text = "КУКЛОВОД";
						break;
					case "Grab Pooli in the main menu.":
						text.text = "Схватить Пули в главном меню.";
						break;
					case "WELCOME TO DEUL":
						text.text = "ДОБРО ПОЖАЛОВАТЬ";
						break;
					case "WHAT WOULD BE YOUR NEXT STEP?":
						text.text = "КАКОВ БУДЕТ ВАШ СЛЕДУЮЩИЙ ШАГ?";
						break;
					case "ARE YOU SURE?":
						text.text = "ВЫ УВЕРЕНЫ?";
						break;
					case "PLAYING AS GUEST WON'T ALLOW\nYOU TO SAVE YOUR ACCOUNT DATA\nBETWEEN DEVICES":
						text.text = "ПРИ ВХОДЕ В КАЧЕСТВЕ ГОСТЯ\nВАШИ ДАННЫЕ НЕ БУДУТ\nСВЯЗАНЫ МЕЖДУ УСТРОЙСТВАМИ";
						break;
					case "I'VE CHANGED MY MIND":
						text.text = "ВЕРНУТЬСЯ";
						break;
					case "YES":
						text.text = "ДА";
						break;
				}			
			}
			else if (PlayerPrefs.GetString("Language")=="Portuguese")
			{
				switch (text.text)
				{
					case "CLASSIC":
						text.text = "CLÁSSICO";
						break;
					case "BOTTLES":
						text.text = "GARRAFAS";
						break;
					case "HI-SCORES":
						text.text = "TOP PONTUAÇÃO MÁXIMA";
						break;
					case "TOP WAVES":
						text.text = "TOP ONDAS";
						break;
					case "MONTHLY":
						text.text = "MENSAL";
						break;
					case "LEVEL":
						text.text = "NÍVEL";
						break;
					case "WAVE":
						text.text = "ONDA";
						break;
					case "PLAY":
						text.text = "JOGAR";
						break;
					case "VERSUS":
						text.text = "CONTRA";
						break;
					case "SETTINGS":
						text.text = "CONFIGURAÇÕES";
						break;
					case "STATISTICS":
						text.text = "ESTATÍSTICAS";
						break;
					case "LEADERBOARDS":
						text.text = "LÍDERES";
						break;
					case "ACHIEVEMENTS":
						text.text = "CONQUISTAS";
						break;
					case "CREDITS":
						text.text = "CRÉDITOS";
						break;
					case "EXIT":
						text.text = "SAIR";
						break;
					case "LANGUAGE":
						text.text = "IDIOMA";
						break;
					case "ENGLISH":
						text.text = "PORTUGUÊS";
						break;
					case "CAMERA":
						text.text = "CAMERA";
						break;
					case "BOTH":
						text.text = "AMBOS";
						break;
					case "SOLO":
						text.text = "SOLO";
						break;
					case "BLOOD":
						text.text = "SANGUE";
						break;
					case "SHOW":
						text.text = "MOSTRAR";
						break;
					case "HIDE":
						text.text = "ESCONDER";
						break;
					case "AUDIO":
						text.text = "AUDIO";
						break;
					case "ENABLED":
						text.text = "ATIVADO";
						break;
					case "NO MUSIC":
						text.text = "SEM MÚSICA";
						break;
					case "NO SOUNDS":
						text.text = "SEM SOM";
						break;
					case "DISABLED":
						text.text = "DESATIVADO";
						break;
					// This label also gets a fixed font size of 40, which stays on that Text after
					// the translation.
					case "HI-SCORE":
						text.fontSize = 40;
						text.text = "PONTUAÇÃO MÁX.";
						break;
					case "SHOTS":
						text.text = "TIROS";
						break;
					case "INNOCENTS":
						text.text = "INOCENTES";
						break;
					case "DEATHS":
						text.text = "MORTES";
						break;
					case "PUBLISHED BY":
						text.text = "PUBLICADO POR";
						break;
					case "DEVELOPED BY":
						text.text = "DESENVOLVIDO POR";
						break;
					case "SPECIAL THANKS":
						text.text = "AGRADECIMENTOS ESPECIAIS";
						break;
					case "MOM,  FRIENDS,  JOHN DOE,  PAUL SMITH,  TEA\nHEROIC LABS TEAM,  MARK BROWN,  FREESOUND.ORG":
						text.text = "MAMÃE,  AMIGOS,  JOHN DOE,  PAUL SMITH,  TEA\nHEROIC LABS TEAM,  MARK BROWN,  FREESOUND.ORG";
						break;
					case "BACK":
						text.text = "VOLTAR";
						break;
					case "GAME ACCOUNT REGISTRATION":
						text.text = "REGISTRO DA CONTA DO JOGO";
						break;
					case "NAME":
						text.text = "NOME";
						break;
					case "NICKNAME":
						text.text = "APELIDO";
						break;
					case "EMAIL":
						text.text = "EMAIL";
						break;
					case "PASSWORD":
						text.text = "SENHA";
						break;
					case "REGISTER":
						text.text = "CADASTRAR";
						break;
					case "LOGIN":
						text.text = "LOGIN";
						break;
					case "PLAY AS GUEST":
						text.text = "JOGAR COMO CONVIDADO";
						break;
					case "MESSAGE SENT":
						text.text = "MENSAGEM ENVIADA";
						break;
					case "REGISTERED":
						text.text = "JÁ REGISTRADO";
						break;
					case "VERIFY FIRST":
						text.text = "VERIFIQUE PRIMEIRO EMAIL";
						break;
					case "Guest's":
						text.text = "Clientes do";
						break;
					case "LOGOUT":
						text.text = "LOGOUT";
						break;
					case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
						text.text = "CONFIRA SEU EMAIL, CONFIRA SUA CONTA";
						break;
					case "ENTER YOUR PASSWORD":
						text.text = "INSIRA SUA SENHA";
						break;
					case "ENTER A VALID EMAIL ADDRESS":
						text.text = "INSIRA UM EMAIL VÁLIDO";
						break;
					case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
						text.text = "ERRO AO CARREGAR PERFIL DO JOGADOR OU PERFIL INEXISTENTE";
						break;
					case "THE EMAIL ALREADY HAS BEEN REGISTERED":
						text.text = "ESTE EMAIL JÁ FOI CADASTRADO";
						break;
					case "ENTER A PASSWORD":
						text.text = "INSIRA A SENHA";
						break;
					case "ENTER YOUR NAME":
						text.text = "INSIRA SEU NOME";
						break;
					case "ENTER YOUR NICKNAME":
						text.text = "INSIRA SEU APELIDO";
						break;
					case "WRONG PASSWORD":
						text.text = "SENHA INCORRETA";
						break;
					case "NICKNAME MUST BE 3-32 CHARACTERS AND CAN'T CONTAIN ANY SPECIAL SYMBOLS OR SPACES":
						text.text = "APELIDO PRECISA TER ENTRE 3\u00AD32 CARACTERES E NÃO PODE CONTER SIMBOLOS OU ESPAÇOS EM BRANCO";
						break;
					case "THE NICKNAME IS ALREADY IN USE":
						text.text = "O APELIDO É JÁ EM USO";
						break;
					case "LOADING":
						text.text = "CARREGANDO";
						break;
					case "SAVING":
						text.text = "SALVAMENTO";
						break;
					case "CUSTOMIZE":
						text.text = "CUSTOMIZAR";
						break;
					case "ACHIEVEMENT UNLOCKED!":
						text.text = "CONQUISTA DESBLOQUEADA!";
						break;
					case "PUPPET MASTER":
						// Non-breaking spaces keep this text from wrapping between its words.
						text.text = "MESTRE\u00A0DOS\u00A0BONECOS";
						break;
					case "Grab Pooli in the main menu.":
						text.text = "Pegue\u00A0Pooli\u00A0no\u00A0menu\u00A0principal.";
						break;
					case "WELCOME TO DEUL":
						text.text = "BEM-VINDO AO DEUL";
						break;
					case "WHAT WOULD BE YOUR NEXT STEP?":
						text.text = "QUAL SERIA O SEU PRÓXIMO PASSO?";
						break;
					case "ARE YOU SURE?":
						text.text = "VOCÊ TEM CERTEZA?";
						break;
					case "PLAYING AS GUEST WON'T ALLOW\nYOU TO SAVE YOUR ACCOUNT DATA\nBETWEEN DEVICES":
						text.text = "JOGANDO AS VISITAS NÃO VAI PERMITIR\nQUE VOCÊ SALVE SUA CONTA\nDE DADOS ENTRE DISPOSITIVOS";
						break;
					case "I'VE CHANGED MY MIND":
						text.text = "VOLTAR";
						break;
					case "YES":
						text.text = "SIM";
						break;
				}			
			}
		}
		
		// The single yield ends the coroutine after one pass.
		yield return null;
	}
}
