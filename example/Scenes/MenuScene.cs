// Scene builder for Menu (build index 1): Setup with its screens, labels and settings, the mascot (Pooli's head and the
// carrot), the animated backgrounds with their tiles, the online session (HeroicLabs) with its achievement popup,
// Translator, the FPS counter and the links of the credits.
using UnityEngine;
using UnityEngine.UI;
using static Example.IntroScene;

namespace Example
{
	public static class MenuScene
	{
		public static void Build()
		{
			MainCamera();
			Overlay();
			Transform ui = Obj("UI").transform;

			// Translator wakes before Setup, so a first launch straight into the menu takes the device language.
			Translator tr = Obj("Translator").AddComponent<Translator>();
			Sprite[] flags = { Sprite.Blank("USA"), Sprite.Blank("Russia"), Sprite.Blank("Brazil"), Sprite.Blank("China") };
			Set(tr, "countryFlags", flags);

			HeroicLabs hl = Obj("HeroicLabs").AddComponent<HeroicLabs>();
			hl.checkingDataText = Txt("CheckingData", ui, "LOADING").gameObject;
			hl.achievement = Obj("Achievement", ui);
			Animator popup = hl.achievement.AddComponent<Animator>();
			popup.AddClip("Idle", 0);
			popup.AddClip("AchievementTop", 3);
			Txt("AchievementUnlocked", hl.achievement.transform, "ACHIEVEMENT UNLOCKED!");
			hl.achievementName = Txt("AchievementName", hl.achievement.transform);
			hl.achievementDescription = Txt("AchievementDescription", hl.achievement.transform);

			Setup s = Obj("Setup").AddComponent<Setup>();
			s.heroicLabs = hl;
			s.USA = flags[0]; s.Russia = flags[1]; s.Brazil = flags[2];
			s.Click = Obj("Click").AddComponent<AudioSource>().gameObject;
			s.MenuMusic = Obj("MenuMusic").AddComponent<AudioSource>();
			s.Fade = Obj("Fade", ui, false);
			s.Fade.AddComponent<Animator>().AddClip("Fade_Menu", 1);
			s.frontground = Obj("Frontground", ui, false);
			s.FPS = Obj("FPS", ui, false);
			s.FPS.AddComponent<ShowFPS>().FPS = s.FPS.AddComponent<Text>();

			// Backgrounds: one animates at a time and calls for the next at its end; each tiles its sprite, darkly tinted.
			s.Sprites = new[] { Sprite.Blank("Background0", 20, 10), Sprite.Blank("Background1", 20, 10), Sprite.Blank("Background2", 20, 10) };
			s.Background = Obj("Background");
			s.Background.AddComponent<SpriteRenderer>().sprite = s.Sprites[0];
			GameObject backs = Obj("Backgrounds");
			backs.AddComponent<ChooseNextBackground>().setup = s;
			s.Backs = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject back = s.Backs[i] = Obj("Back" + i, backs.transform);
				back.AddComponent<CallForChange>().Setup = s;
				back.AddComponent<Animator>().AddClip("Back", 10, (10f, "ChangeBackground"));
				GameObject tile = Obj("Tile", back.transform);
				tile.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("Tile" + i, 2, 2);
				CloneSpriteToSides tiles = back.AddComponent<CloneSpriteToSides>();
				tiles.WhatToClone = tiles.ColorIt = tile;
				tiles.MyParent = back;
				tiles.HowManyR = 6;
				tiles.HowManyL = -6;
			}

			// The mascot: Pooli's head dances toward the carrot, which bounces between x = -5 and 5; it can be dragged; linear drag slows it down.
			GameObject head = Obj("Head");
			head.transform.position = new Vector3(0, -2, 0);
			Rigidbody2D headBody = head.AddComponent<Rigidbody2D>();
			headBody.gravityScale = 0;
			headBody.drag = 10;
			Obj("Carrot").transform.position = new Vector3(-5, -4, 0);
			s.DanceTimerReset = 4; s.Repeats = 0.5f; s.Posi = -1; s.Min = 1; s.Max = 3;

			GameObject main = s.Main = Obj("Main", ui);
			Labels(main, "PLAY", "SETTINGS", "STATISTICS", "CUSTOMIZE", "CREDITS", "EXIT");
			s.MOTD = Txt("MOTD", main.transform);
			Labels(s.modeSelect = Obj("ModeSelect", ui, false), "CLASSIC", "BOTTLES", "VERSUS", "BACK");

			GameObject settings = s.Settings = Obj("Settings", ui, false);
			Labels(settings, "LANGUAGE", "CAMERA", "BLOOD", "AUDIO", "BACK");
			Set(tr, "languageIcon", Obj("LanguageIcon", settings.transform).AddComponent<Image>().gameObject);
			s.Language = Txt("Language", settings.transform, "ENGLISH").gameObject;
			s.CameraObj = Txt("Camera", settings.transform, "SOLO").gameObject;
			s.Blood = Txt("Blood", settings.transform, "SHOW").gameObject;
			s.Muted = Txt("Muted", settings.transform, "ENABLED").gameObject;

			GameObject stats = s.Statistics = Obj("Statistics", ui, false);
			Labels(stats, "HI-SCORE", "SHOTS", "INNOCENTS", "DEATHS", "LEVEL", "WAVE", "BACK");
			s.HiScore = Txt("HiScore", stats.transform, "0").gameObject;
			s.Shots = Txt("Shots", stats.transform, "0").gameObject;
			s.Innocetnts = Txt("Innocents", stats.transform, "0").gameObject;
			s.Deaths = Txt("Deaths", stats.transform, "0").gameObject;
			s.LevelNum = Txt("LevelNum", stats.transform, "0");
			s.WaveNum = Txt("WaveNum", stats.transform, "0");
			s.achButton = Txt("AchButton", stats.transform, "ACHIEVEMENTS").gameObject;
			s.leadButton = Txt("LeadButton", stats.transform, "LEADERBOARDS").gameObject;

			GameObject boards = s.Leaderboards = Obj("Leaderboards", ui, false);
			Labels(boards, "HI-SCORES", "MONTHLY", "TOP WAVES", "BACK");
			s.leadScroll1 = Obj("LeadScroll1", boards.transform, false);
			s.Leaderboard = Txt("Leaderboard", s.leadScroll1.transform);
			s.leadScroll2 = Obj("LeadScroll2", boards.transform, false);
			s.LeaderboardMonth = Txt("LeaderboardMonth", s.leadScroll2.transform);
			s.leadScroll3 = Obj("LeadScroll3", boards.transform, false);
			s.LeaderboardWaves = Txt("LeaderboardWaves", s.leadScroll3.transform);

			s.Achievements = Obj("Achievements", ui, false);
			Labels(s.Achievements, "BACK");
			s.achScroll = Obj("AchScroll", s.Achievements.transform, false);
			s.AchList = Txt("AchList", s.achScroll.transform);

			s.Credits = Obj("Credits", ui, false);
			Labels(s.Credits, "PUBLISHED BY", "DEVELOPED BY", "SPECIAL THANKS", "BACK");
			s.Credits.AddComponent<OpenWWW>();
			s.Customize = Obj("Customize", ui, false);
			Labels(s.Customize, "BACK");
		}

		// Static labels, each named by its English text, for Setup and Translator to translate.
		static void Labels(GameObject panel, params string[] texts)
		{
			foreach (string t in texts) Txt(t, panel.transform, t);
		}
	}
}
