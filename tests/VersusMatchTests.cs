/*
 * Drives the two-player Versus scene and the online Match scene through Host commands. Round boots
 * Versus with a seed, Lit waits for the bulb timer to reach zero, and Count and Alpha read scene
 * objects. Matchmaking boots Versus with a prefs file and a service file, then loads Match and
 * collects what it logs. Two gamers given separate prefs but the same service file meet in one
 * match. Scores persist in PlayerPrefs across rounds, so later rounds see what earlier ones wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Play;

// Versus and the online match, then the rules they rest on. Player 1 stands on the left and taps the
// right half, player 2 the other way round; (6, -1.2) is player 2's chest, (5.1, 0.5) his gun hand, (0.5, 3) the bulb.
public class VersusMatchTests
{
	static Versus Round(int seed, bool offline = false)
	{
		Host.Boot("Versus", seed: seed, offline: offline);
		return UnityEngine.Object.FindObjectOfType<Versus>();
	}

	// Waits for the bulb to light up.
	static void Lit(Versus v)
	{
		// The timer starts between 1 and 5 seconds, so a 6-second cap (360 frames) covers it; the
		// extra frame lets the bulb's alpha update.
		Until(() => v.timer <= 0, 6);
		Engine.Frame();
	}

	static int Count(string name) { return Engine.SceneObjects.Count(go => go.name == name); }

	static float Alpha(GameObject go) { return go.GetComponent<SpriteRenderer>().color.a; }

	[Fact]
	public void VersusRound_BulbLights_ShotScores_NextRoundKeepsScores()
	{
		Versus v = Round(3);
		Assert.InRange(v.timer, 1, 5);
		Assert.InRange(Alpha(v.bulb), 0, 0.5f);
		// The bulb and its light alphas add up to 1, compared to 3 decimals.
		Assert.Equal(1 - Alpha(v.bulb), Alpha(v.bulbLight), 3);
		Lit(v);
		Assert.Equal(1, Alpha(v.bulb));
		Assert.Equal(0, Alpha(v.bulbLight));

		// Tapping player 2's chest fires player 1, plays the shot and ejects one shell; the kill
		// scores 1 for player 1.
		Host.Run("click 6 -1.2");
		Assert.True(v.shot.isPlaying);
		Assert.Equal(1, Count("p1_Shell(Clone)"));
		Until(() => v.p2_Dead, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("p1_versus_score"));
		Assert.Equal("1", Text("Score"));
		Assert.True(v.p1_ShotFirst);

		// Three seconds after the kill a new Versus replaces the old one, and the Score text still
		// reads 1 because scores persist in PlayerPrefs.
		Host.Run("seconds 3");
		Versus next = UnityEngine.Object.FindObjectOfType<Versus>();
		Assert.NotSame(v, next);
		Assert.False(next.p2_Dead);
		Assert.Equal("1", Text("Score"));
		Lit(next);
		// (-6, -1.2) is player 1's chest, so player 2 scores this time while Score stays 1.
		Host.Run("click -6 -1.2");
		Until(() => next.p1_Dead, 1);
		Assert.Equal("1", Text("Score2"));
		Assert.Equal("1", Text("Score"));
	}

	// A gamer with his own prefs (his own device) signs in through the HeroicLabs of a Versus round, which saves the
	// session, then opens the Match scene; returns what MP_Match logged.
	static string Matchmaking(string prefs, string service)
	{
		Host.Boot("Versus", prefs: prefs, service: service);
		// Three frames let the Versus round sign in and save the session before Match loads.
		Engine.Frames(3);
		var log = new List<string>();
		// Only the Match scene's log is captured; the finally block restores Console.WriteLine
		// even if loading throws.
		Engine.Log = log.Add;
		try
		{
			Host.Run("load Match");
			Engine.Frames(3);
		}
		finally { Engine.Log = Console.WriteLine; }
		return string.Join("\n", log);
	}

	[Fact]
	public void Match_SecondGamerMakesTheMatch_ListsItsGamersAndTurns_P1Shoots()
	{
		// Both gamers share one service file, so the first is queued and the second finds him and
		// makes match1.
		string dir = Directory.CreateTempSubdirectory().FullName;
		try
		{
			string first = Matchmaking(Path.Combine(dir, "a"), Path.Combine(dir, "service"));
			Assert.Contains("user has been queued", first);
			Assert.DoesNotContain("The match has ID", first);

			string second = Matchmaking(Path.Combine(dir, "b"), Path.Combine(dir, "service"));
			Assert.Contains("Let the battle commence!", second);
			Assert.Contains("The match has ID: 'match1'.", second);
			Assert.Contains("The current match turn is '0'.", second);
			// Exactly two gamer lines are logged, one for each side.
			Assert.Equal(2, second.Split('\n').Count(l => l.EndsWith("is in the match.")));
			Assert.Contains("GetTurnData match1 2", GameUp.Service.Requests);
		}
		finally { Directory.Delete(dir, true); }

		// The Match scene stays loaded after the directory is deleted, so the second gamer, who is
		// player 1, can shoot.
		Host.Run("click 6 -1.2");
		Rigidbody2D bullet = GameObject.Find("p1_Bullet(Clone)").GetComponent<Rigidbody2D>();
		Assert.Equal(100, bullet.velocity.magnitude, 2);
		// The bullet flies at speed 100 at the angle of (12, -1.7), atan2(-1.7, 12), which is
		// about -0.1407 radians.
		Assert.Equal(Mathf.Atan2(-1.7f, 12), Mathf.Atan2(bullet.velocity.y, bullet.velocity.x), 3);
		Assert.Equal(1, Count("p1_Shell(Clone)"));
		Assert.True(GameObject.Find("Shot").GetComponent<AudioSource>().isPlaying);
		// A tap on player 1's own half adds no second p1 bullet.
		Host.Run("click -6 -1.2");
		Assert.Equal(1, Count("p1_Bullet(Clone)"));
	}

	[Fact]
	public void Match_P1FiresAgainOnceTheReloadTimeHasPassed()
	{
		Host.Boot("Match");
		// A second immediate tap is ignored, and the third fires only after 0.5 seconds have
		// passed.
		Host.Run("click 6 -1.2");
		Host.Run("click 6 -1.2");
		Assert.Equal(1, Count("p1_Bullet(Clone)"));
		Host.Run("seconds 0.5");
		Host.Run("click 6 -1.2");
		Assert.Equal(2, Count("p1_Bullet(Clone)"));
	}

	[Fact]
	public void Match_RequestsFailThroughTheErrorCallback_WithoutSessionOrService()
	{
		foreach (bool offline in new[] { false, true })
		{
			var log = new List<string>();
			Engine.Log = log.Add;
			try
			{
				Host.Boot("Match", offline: offline);
				Engine.Frames(2);
			}
			finally { Engine.Log = Console.WriteLine; }
			// Without a session the service answers 401, and with no service the status is 0;
			// either way exactly two requests fail.
			string failed = offline ? "The request failed with '0'" : "The request failed with '401'";
			Assert.Equal(2, log.Count(l => l.Contains(failed)));
		}
	}

	[Fact]
	public void VersusMisfire_EarlyTapLocksThatPlayer_OutOfArcIgnored_DoubleMisfireRestartsWithoutPoints()
	{
		Versus v = Round(5);
		// A tap at (1, 4.5) is outside the arc and is ignored, whereas tapping the chest before
		// the bulb lights is a misfire.
		Host.Run("click 1 4.5");
		Assert.False(v.p1_Misfire);
		Host.Run("click 6 -1.2");
		Assert.True(v.p1_Misfire);
		Assert.True(v.misfire.isPlaying);
		Lit(v);
		// A misfired player stays locked after the bulb lights, while the other player can still
		// fire.
		Host.Run("click 6 -1.2");
		Assert.Equal(0, Count("p1_Bullet(Clone)"));
		Host.Run("click -6 -1.2");
		Assert.Equal(1, Count("p2_Bullet(Clone)"));

		// When both players misfire, the round restarts after 3 seconds and neither score changes.
		v = Round(5);
		Host.Run("click 6 -1.2");
		Host.Run("click -6 -1.2");
		Assert.True(v.p1_Misfire && v.p2_Misfire);
		Host.Run("seconds 3");
		Assert.NotSame(v, UnityEngine.Object.FindObjectOfType<Versus>());
		Assert.Equal(0, PlayerPrefs.GetInt("p1_versus_score") + PlayerPrefs.GetInt("p2_versus_score"));
	}

	[Fact]
	public void VersusDisarm_DropsTheGunWithoutPoint_DisarmedCannotShoot_RoundGoesOnToAKill()
	{
		Versus v = Round(6);
		Lit(v);
		// Hitting the gun hand disarms player 2: the arm sprite is swapped, a tagged pistol drops
		// and the arm becomes physical, with no death and no point.
		Host.Run("click 5.1 0.5");
		Until(() => v.p2_GunLost, 1);
		Assert.Equal(v.p2_arm, GameObject.Find("E_Arm3").GetComponent<SpriteRenderer>().sprite);
		GameObject gun = GameObject.Find("p2_Pistol(Clone)");
		Assert.Equal("E_Pistol", gun.tag);
		Assert.Equal(v.p2_gun, gun.GetComponent<SpriteRenderer>().sprite);
		Assert.False(GameObject.Find("E_Arm1").GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(v.p2_Dead);
		Assert.Equal(0, PlayerPrefs.GetInt("p1_versus_score"));

		Host.Run("click -6 -1.2");
		Assert.Equal(0, Count("p2_Bullet(Clone)"));
		// A disarmed round does not restart after 4 seconds, so player 1 can still win it with a
		// chest shot.
		Host.Run("seconds 4");
		Assert.Same(v, UnityEngine.Object.FindObjectOfType<Versus>());
		Host.Run("click 6 -1.2");
		Until(() => v.p2_Dead, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("p1_versus_score"));
	}

	[Fact]
	public void VersusBulbShot_ShardsAndDarkness_SatisfactionOnlyWhenOnline()
	{
		// Both the offline and the online case get the shards, the break sound and the darkened
		// bulb light; only online requests achievement ach31 and shows SATISFACTION.
		foreach (bool offline in new[] { true, false })
		{
			Versus v = Round(7, offline);
			Lit(v);
			Host.Run("click 0.5 3");
			Until(() => v.bulbshot, 1);
			Engine.Frames(3);
			Assert.Equal(5, Count("shard(Clone)"));
			Assert.True(GameObject.Find("Break").GetComponent<AudioSource>().isPlaying);
			Assert.Equal(1, Alpha(v.bulbLight));
			Assert.Equal(!offline, GameUp.Service.Requests.Contains("Achievement ach31 1"));
			Assert.Equal(offline ? "" : "SATISFACTION", Text("AchievementName"));
		}
	}

	[Fact]
	public void VersusTutorialOncePerVisit_QuitByButtonOrEscapeGoesToMenuAndRearmsIt()
	{
		// The zones tutorial is playing while the VersusZones animator is in its own state.
		Func<bool> zones = () => GameObject.Find("VersusZones").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("VersusZones");
		Round(8);
		Assert.True(zones());
		// The flag keeps the tutorial from replaying when Versus is reloaded during the same
		// visit.
		Assert.Equal("True", PlayerPrefs.GetString("VersusTutorialShown"));
		Host.Run("load Versus");
		Engine.Frame();
		Assert.False(zones());

		foreach (string quit in new[] { "button Versus.Quit", "key Escape" })
		{
			// Both the quit button and Escape return to Menu and reset the flag, so the next
			// Versus shows the tutorial again.
			Host.Run(quit);
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal("False", PlayerPrefs.GetString("VersusTutorialShown"));
			Host.Run("load Versus");
			Engine.Frame();
			Assert.True(zones());
		}
	}

	[Fact]
	public void VersusTouch_ATapFiresOnlyThePlayerWhoseHalfItLandsOn()
	{
		Host.Boot("Versus", seed: 9, platform: "Android");
		Versus v = UnityEngine.Object.FindObjectOfType<Versus>();
		Lit(v);
		Assert.False(v.p1_Misfire || v.p2_Misfire);
		// The touch at (0.5, 3) lands on the right half, so only player 1 fires, and that shot
		// hits the bulb.
		Host.Run("touch 0.5 3");
		Assert.Equal(1, Count("p1_Bullet(Clone)"));
		Assert.Equal(0, Count("p2_Bullet(Clone)"));
		// The reload passes with no finger down: nobody fires again by himself.
		Host.Run("seconds 1");
		Assert.Equal(1, Count("p1_Shell(Clone)"));
		Assert.Equal(0, Count("p2_Shell(Clone)"));
		// A touch on the left half fires player 2, whose shot kills player 1.
		Host.Run("touch -6 -1.2");
		Assert.Equal(1, Count("p2_Bullet(Clone)"));
		Until(() => v.p1_Dead, 1);
		Assert.True(v.bulbshot);
		Assert.Empty(Engine.Errors);
	}
}
