// The intro, menu, settings, translation, message of the day, mascot, online session and statistics run through
// the Intro and Menu scenes of the example host, then the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Example;
using GameUp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class IntroMenuTests
{
	static string T(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// This looks the Setup up on every call, because a reload such as a language change or LoadNow
	/// replaces it, as the NotSame check in the settings test shows.
	/// </summary>
	static Setup Menu() { return UnityEngine.Object.FindObjectOfType<Setup>(); }
	static void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	/// <summary>
	/// Only exact matches are counted, so "Achievement ach0 1" does not count requests with other
	/// amounts.
	/// </summary>
	static int Requests(string r) { return Service.Requests.Count(x => x == r); }

	// The service answers next frame; a test's own gamer posts a score this way.
	static void Post(string device, string board, long score)
	{
		// This signs in a different device and posts from its session. Nothing lands on the board
		// until a frame has run and the service has answered.
		Client.LoginAnonymous(device, s => s.UpdateLeaderboard(board, score, null, null), null);
	}

	[Fact]
	public void IntroStartsSdksPlaysItsSoundAndAClickSkipsToTheMenuUnderTheOverlay()
	{
		// The id is cleared first, so the assert shows that the intro itself set it.
		OneSignal.AppId = null;
		Host.Boot("Intro");
		Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.AppId);
		Assert.True(UnityEngine.Advertisements.Advertisement.isInitialized);
		Assert.Contains("YOUR_UNITY_ANALYTICS_PROJECT_ID", UnityEngine.Cloud.Analytics.UnityAnalytics.Started);
		Assert.True(Shown("Canvas"));
		AudioSource sound = GameObject.Find("Logos").GetComponent<AudioSource>();
		Assert.False(sound.isPlaying);
		Run("seconds 0.6");
		// The logo sound is silent at boot and playing by 0.6 s, so it starts only after a delay.
		Assert.True(sound.isPlaying);
		GameObject overlay = GameObject.Find("LoadingScreen");
		// The overlay shows over the frame in which the menu loads, and hides once the menu runs.
		Run("press 0 0");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(overlay.GetComponentInChildren<Image>().enabled && GameObject.Find("LoadingText").GetComponent<Text>().enabled);
		Run("release");
		Assert.False(overlay.GetComponentInChildren<Image>().enabled || GameObject.Find("LoadingText").GetComponent<Text>().enabled);
		// The overlay outlives the load as the same object, and the menu does not add a second
		// one.
		Assert.Same(overlay, GameObject.Find("LoadingScreen"));
		Assert.Single(Engine.SceneObjects, o => o.name == "LoadingScreen");
		Assert.Equal("LOADING", T("LoadingText"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MenuScreensFpsBackgroundsAndLinks()
	{
		Host.Boot("Menu", seed: 4);
		// Buttons are pressed after a few frames, by which time the menu's start-up has finished;
		// CheckingData is hidden by frame 5 in the sign-in test.
		Run("frames 5", "button Setup.Play");
		Assert.True(Shown("ModeSelect") && !Shown("Main"));
		Run("button Setup.Back_From_SelectMode", "button Setup.Show_Settings");
		Assert.True(Shown("Settings") && !Shown("Main"));
		Run("button Setup.Back_From_Settings", "button Setup.Show_Credits", "button OpenWWW.OpenGGtwitter", "button OpenWWW.OpenMytwitter");
		// The two link buttons open their pages in the order they were pressed.
		Assert.Equal(new[] { "https://twitter.com/studio_handle", "https://twitter.com/developer_handle" }, Engine.OpenedUrls);
		Run("button Setup.Back_From_Credits");
		// Customize is opened by hand to check that its back button returns to Main.
		Menu().Customize.SetActive(true);
		Run("button Setup.Back_From_Customize");
		Assert.True(Shown("Main") && !Shown("Customize") && !Shown("Credits"));

		Run("button Setup.ShowFPS", "frames 2");
		// After two frames the counter reads a number followed by " FPS", and a second press of
		// ShowFPS hides it.
		Assert.EndsWith(" FPS", T("FPS"));
		Run("button Setup.ShowFPS");
		Assert.False(Shown("FPS"));

		// One background animates, tiled to both sides in dark tints; at its end the next one is chosen.
		GameObject[] backs = Menu().Backs;
		// Exactly one background is active at a time. After 10 seconds a different one is.
		GameObject first = Assert.Single(backs, b => b.activeSelf);
		SpriteRenderer[] tiles = first.GetComponentsInChildren<SpriteRenderer>();
		Assert.Equal(13, tiles.Length);
		Assert.All(tiles, t => Assert.True(t.color.r <= 0.1f && t.color.g <= 0.1f && t.color.b <= 0.1f));
		Run("seconds 10");
		Assert.NotSame(first, Assert.Single(backs, b => b.activeSelf));

		Run("button Setup.Exit");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsChangeCameraBloodAudioAndLanguageWithReload()
	{
		Host.Boot("Menu");
		Run("frames 5", "button Setup.Show_Settings", "button Setup.ChangeCamera", "button Setup.ChangeBlood", "button Setup.ChangeMuted");
		// Each button moves one step from its default, giving Both, Hide and Music. Muted set to
		// Music stops the menu music.
		Assert.Equal(("Both", "Hide", "Music"), (PlayerPrefs.GetString("Camera"), PlayerPrefs.GetString("Blood"), PlayerPrefs.GetString("Muted")));
		Assert.Equal(("BOTH", "HIDE", "NO MUSIC"), (T("Camera"), T("Blood"), T("Muted")));
		Assert.False(Menu().MenuMusic.isPlaying);

		Setup before = Menu();
		// ChangeLanguage reloads the menu. A new Setup comes up on Settings with the labels
		// translated, and SwitchedLanguage ends back at False.
		Run("button Setup.ChangeLanguage", "frames 2");
		Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
		Assert.NotSame(before, Menu());
		Assert.True(Shown("Settings") && !Shown("Main"));
		Assert.Equal("False", PlayerPrefs.GetString("SwitchedLanguage"));
		Assert.Equal(("РУССКИЙ", "ОБА", "СКРЫТЬ", "БЕЗ МУЗЫКИ"), (T("Language"), T("Camera"), T("Blood"), T("Muted")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARussianDeviceSeesIntroOverlayAndMenuInRussian()
	{
		Host.Boot("Intro", language: "Russian");
		Run("frames 2");
		Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
		Assert.Equal("ПОДДЕРЖКА СЕТЕВЫХ ФУНКЦИЙ ПРЕДОСТАВЛЕНА", T("Text"));
		Run("click 0 0");
		Assert.Equal("ЗАГРУЗКА", T("LoadingText"));
		Run("frames 2");
		Assert.Equal(("ИГРАТЬ", "НАСТРОЙКИ", "ВЫХОД"), (T("PLAY"), T("SETTINGS"), T("EXIT")));
		Run("button Setup.Show_Statistics", "frames 1");
		Assert.Equal(("РЕКОРД", "ВЫСТРЕЛОВ"), (T("HI-SCORE"), T("SHOTS")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheMessageOfTheDayIsDownloadedInTheChosenLanguage()
	{
		Host.Boot("Menu");
		// The download is real HTTP run on a background thread and served by Motd below. The loop
		// sleeps 10 ms and steps a frame until text arrives, for at most 500 rounds, about 5
		// seconds of sleeping.
		for (int i = 0; i < 500 && T("MOTD") == ""; i++) { Thread.Sleep(10); Engine.Frame(); }
		Assert.Equal(Motd.Files["/motd_eng.txt"], T("MOTD"));
		// Changing only the stored language is enough; by the next frame the Portuguese file's
		// text is shown.
		PlayerPrefs.SetString("Language", "Portuguese");
		Run("frames 1");
		Assert.Equal(Motd.Files["/motd_por.txt"], T("MOTD"));
	}

	[Fact]
	public void DraggingPooliUnlocksPuppetMasterOnceAndSheDancesTowardTheCarrot()
	{
		Host.Boot("Menu");
		Transform head = GameObject.Find("Head").transform, carrot = GameObject.Find("Carrot").transform;
		Run("seconds 3.4");
		// At 3.4 s the carrot has come in past x = -5 and Pooli's head is still at y = -2. Half a
		// second later she has risen and moved left, and after 30 s she is still inside the box
		// |x| < 8, |y| < 5.
		Assert.True(carrot.position.x > -5);
		Assert.Equal(-2f, head.position.y);
		Run("seconds 0.5");
		Assert.True(head.position.y > -2 && head.position.x < 0);
		Run("seconds 30");
		Assert.True(Mathf.Abs(head.position.x) < 8 && Mathf.Abs(head.position.y) < 5);

		Host.Boot("Menu");
		head = GameObject.Find("Head").transform;
		// A fresh boot. Pressing at her head, (0, -2), and moving to (2, -2) grabs her and drags
		// her right.
		Run("frames 5", "press 0 -2", "frames 3", "move 2 -2", "frames 5");
		Assert.True(Menu().Grab && head.position.x > 0);
		// ach0 reaches progress 1 for this device, and the request is sent once.
		Assert.Equal(1, Service.Progress("device-local", "ach0"));
		Assert.Equal(1, Requests("Achievement ach0 1"));
		Assert.Equal(("PUPPET MASTER", "Grab Pooli in the main menu."), (T("AchievementName"), T("AchievementDescription")));
		Assert.True(GameObject.Find("Achievement").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("AchievementTop"));
		Vector2 letGo = head.position;
		Run("release");
		Assert.False(Menu().Grab);
		Run("seconds 2");
		// After the release she stays within 1 unit of where she was let go for 2 s.
		Assert.True(Vector2.Distance(head.position, letGo) < 1);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheMenuSignsInOnlineKeepsTheSessionAndReadsHeldAchievements()
	{
		var log = new List<string>();
		// Engine.Log is swapped to capture the sign-in lines and restored in finally, so later
		// tests log to the console again.
		Engine.Log = log.Add;
		try
		{
			Host.Boot("Menu");
			Assert.True(Shown("CheckingData"));
			Run("frames 5");
			Assert.False(Shown("CheckingData"));
			Assert.Equal("True", PlayerPrefs.GetString("PlayingOnline"));
			Assert.Contains(log, l => l.StartsWith("Signed in as Gamer"));
			Assert.NotEqual("", PlayerPrefs.GetString("Session"));

			// ach3 is granted on the server through the stored session, then a new menu is loaded.
			// A single login request in all shows the stored session was reused, and the new menu
			// reads ach3 as held and ach4 as not.
			SessionClient.Deserialize(PlayerPrefs.GetString("Session")).Achievement("ach3", 1, null, null, null);
			Engine.LoadNow("Menu");
			Run("frames 5");
			Assert.Equal(1, Requests("LoginAnonymous device-local"));
			Assert.True(UnityEngine.Object.FindObjectOfType<HeroicLabs>().ach3);
			Assert.False(UnityEngine.Object.FindObjectOfType<HeroicLabs>().ach4);
			Assert.Empty(Engine.Errors);
		}
		finally { Engine.Log = Console.WriteLine; }
	}

	[Fact]
	public void StatisticsShowTheRecordsTheThreeBoardsAndTheAchievementsHeld()
	{
		Host.Boot("Menu");
		Run("frames 5");
		// Local records come from prefs. The stored session then posts 1234 to lifetime, and on
		// reload the menu takes that board score as HiScore.
		PlayerPrefs.SetInt("LVL", 4); PlayerPrefs.SetInt("MaxWave", 9); PlayerPrefs.SetInt("Shots", 31);
		SessionClient me = SessionClient.Deserialize(PlayerPrefs.GetString("Session"));
		me.UpdateLeaderboard("lifetime", 1234, null, null);
		me.Achievement("ach5", 1, null, null, null);
		// Sixty other devices post 1 to 60 on lifetime, so the board shows 61 lines: 1234 first,
		// then 060 down to 001, padded to three digits.
		for (int i = 1; i <= 60; i++) Post("other" + i, "lifetime", i);
		Post("other1", "monthly", 7);
		Post("other2", "waves", 12);
		Engine.LoadNow("Menu");
		Run("frames 5", "button Setup.Show_Statistics");
		Assert.Equal(("4", "9", "31", "1234"), (T("LevelNum"), T("WaveNum"), T("Shots"), T("HiScore")));
		Assert.Equal(1234, PlayerPrefs.GetInt("HiScore"));

		Run("button Setup.Show_Leaderboards", "frames 10");
		string[] lines = T("Leaderboard").TrimEnd('\n').Split('\n');
		Assert.Equal(61, lines.Length);
		Assert.StartsWith("1234  Gamer", lines[0]);
		Assert.StartsWith("060  Gamer", lines[1]);
		Assert.StartsWith("001  Gamer", lines[60]);
		Assert.StartsWith("007  Gamer", T("LeaderboardMonth"));
		Assert.StartsWith("012  Gamer", T("LeaderboardWaves"));

		Run("button Setup.Back_From_Leaderboards", "button Setup.Show_Achievements", "frames 2");
		// Only ach5 was granted, so the list holds just that one entry.
		Assert.Equal("THAT AWKWARD MOMENT\nPooli and a bad guy both misfired.\n\n", T("AchList"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntroEndsByItselfAndIsSkippedByATouchOnMobileButSilentWhenSoundsAreMuted()
	{
		Host.Boot("Intro");
		PlayerPrefs.SetString("Muted", "Sounds");
		// With Sounds muted the logo sound never plays. The intro ends by itself between 3.8 s and
		// 4.1 s.
		Run("seconds 3.8");
		Assert.False(GameObject.Find("Logos").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Intro", Application.loadedLevelName);
		Run("seconds 0.3");
		Assert.Equal("Menu", Application.loadedLevelName);

		Host.Boot("Intro", platform: "Android");
		// On Android a touch skips the intro, and Loader is not shown.
		Run("touch 0 0");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Shown("Loader"));
	}

	[Fact]
	public void LanguageCyclesEnglishRussianPortugueseAndTheDeviceLanguageIsTakenOnFirstLaunchOnly()
	{
		Host.Boot("Menu");
		var seen = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			Run("frames 3", "button Setup.Show_Settings", "button Setup.ChangeLanguage", "frames 1");
			seen.Add(PlayerPrefs.GetString("Language") + " " + T("Language"));
		}
		// Each press moves one step through English, Russian and Portuguese and wraps back to
		// English. Settings is reopened each round after the reload.
		Assert.Equal(new[] { "Russian РУССКИЙ", "Portuguese PORTUGUÊS", "English ENGLISH" }, seen);

		// Straight into the menu on a Portuguese device; labels opened later are translated too.
		Host.Boot("Menu", language: "Portuguese");
		// The Portuguese flag is set before the first frame runs.
		Assert.Equal("Brazil", Menu().Settings.transform.Find("LanguageIcon").GetComponent<Image>().sprite.name);
		Run("frames 1");
		Assert.Equal("JOGAR", T("PLAY"));
		Run("button Setup.Show_Statistics", "frames 1");
		// A translation can change the font size too: here HI-SCORE gets 40.
		Assert.Equal(("PONTUAÇÃO MÁX.", 40), (T("HI-SCORE"), GameObject.Find("HI-SCORE").GetComponent<Text>().fontSize));

		// A device language without translations is stored but the menu stays English.
		Host.Boot("Menu", language: "Chinese");
		Run("frames 2");
		// The device language is stored as it is, but with no translations for it the labels stay
		// English.
		Assert.Equal(("Chinese", "PLAY"), (PlayerPrefs.GetString("Language"), T("PLAY")));
	}

	[Fact]
	public void AudioCyclesNoneMusicSoundsEverythingAndEachStateSilencesItsPart()
	{
		Host.Boot("Menu");
		Run("frames 5", "button Setup.Show_Settings");
		AudioSource music = Menu().MenuMusic, click = Menu().Click.GetComponent<AudioSource>();
		var seen = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			// The click is stopped first, so isPlaying shows whether this press sounded. The
			// expected lines show the click follows the state before the press: it sounds when
			// leaving None or Music, and not when leaving Sounds or Everything.
			click.Stop();
			Run("button Setup.ChangeMuted");
			seen.Add(PlayerPrefs.GetString("Muted") + " " + T("Muted") + " music:" + music.isPlaying + " click:" + click.isPlaying + " mute:" + music.mute);
		}
		Assert.Equal(new[] {
			"Music NO MUSIC music:False click:True mute:False",
			"Sounds NO SOUNDS music:True click:True mute:False",
			"Everything DISABLED music:False click:False mute:True",
			"None ENABLED music:True click:False mute:False" }, seen);
	}

	[Fact]
	public void OfflineTheMenuStillWorksWithLocalRecordsAndNoServiceCalls()
	{
		Host.Boot("Menu", offline: true);
		PlayerPrefs.SetInt("HiScore", 77);
		Run("frames 5");
		// Offline there is no sign-in: PlayingOnline is False and CheckingData is hidden within
		// five frames.
		Assert.Equal("False", PlayerPrefs.GetString("PlayingOnline"));
		Assert.False(Shown("CheckingData"));
		Run("button Setup.Show_Statistics");
		Assert.Equal("77", T("HiScore"));
		Assert.Equal(Color.grey, GameObject.Find("LeadButton").GetComponent<Text>().color);
		Run("button Setup.Show_Leaderboards", "button Setup.Show_Achievements");
		// The grey leaderboard button and the achievements button open nothing, so Statistics
		// stays shown.
		Assert.True(Shown("Statistics") && !Shown("Leaderboards") && !Shown("Achievements"));
		Run("button Setup.Back_From_Statistics", "press 0 -2", "move 1 -2", "release");
		// Dragging Pooli offline sends no achievement request.
		Assert.DoesNotContain(Service.Requests, r => r.StartsWith("Achievement"));
		Run("button Setup.PlayDeul");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void AHeldAchievementIsNotReportedAgainAndTheMenuWaitsForTheServiceBeforeLeaving()
	{
		Host.Boot("Menu");
		Run("button Setup.PlayDeul", "button Setup.Exit");
		// Before the service has answered, PlayDeul and Exit do nothing: the scene stays Menu and
		// no quit is requested.
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Engine.QuitRequested);
		Run("frames 5", "press 0 -2", "frames 3", "release");
		// Grabbed again in a new menu before the held achievements are read: it waits, then is found held.
		Engine.LoadNow("Menu");
		Run("press 0 -2", "frames 8", "release");
		// ach0 is requested once in all. The second menu finds it already held and shows no
		// unlock.
		Assert.Equal(1, Requests("Achievement ach0 1"));
		Assert.False(UnityEngine.Object.FindObjectOfType<HeroicLabs>().achievementUnlocked);
	}
}

// The message of the day comes from this machine: a small HTTP server on 127.0.0.1 that the WWW downloads reach
// through http_proxy (the code's URLs are fixed). It starts before any test, as the proxy is read once a process.
static class Motd
{
	/// <summary>
	/// The keys are the request paths the server matches, and the tests read their expected text
	/// from here.
	/// </summary>
	public static readonly Dictionary<string, string> Files = new Dictionary<string, string> {
		{ "/motd_eng.txt", "NEW ENEMIES EVERY WEEK" }, { "/motd_rus.txt", "НОВЫЕ ВРАГИ КАЖДУЮ НЕДЕЛЮ" }, { "/motd_por.txt", "NOVOS INIMIGOS TODA SEMANA" } };

#pragma warning disable CA2255
	/// <summary>
	/// This runs when the test assembly loads, so http_proxy is set before WWW's HttpClient is
	/// first used.
	/// </summary>
	[ModuleInitializer]
	internal static void Serve()
	{
		// Port 0 lets the system pick a free port, which is read back to build the proxy address.
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		// A background thread serves one connection at a time and does not keep the process alive.
		new Thread(() => {
			while (true)
				using (TcpClient c = server.AcceptTcpClient())
				using (NetworkStream s = c.GetStream())
				{
					var reader = new StreamReader(s, Encoding.ASCII);
					// Through a proxy the request line carries the full URL, so a line such as GET
					// followed by that URL gives /motd_eng.txt as the path.
					string path = new Uri(reader.ReadLine().Split(' ')[1]).AbsolutePath;
					// The headers are read up to the blank line and ignored.
					while (reader.ReadLine() is string l && l != "") { }
					string body;
					// An unknown path gets an empty body. body stays null from TryGetValue, and
					// that null selects the 404 status.
					byte[] b = Encoding.UTF8.GetBytes(Files.TryGetValue(path, out body) ? body : "");
					// Content-Length counts UTF-8 bytes, not characters, because the Russian and
					// Portuguese texts contain multibyte characters.
					byte[] head = Encoding.ASCII.GetBytes((body != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
						"\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
					// Closing the connection after the body ends the response for the client.
					s.Write(head); s.Write(b);
				}
		}) { IsBackground = true }.Start();
	}
#pragma warning restore CA2255
}
