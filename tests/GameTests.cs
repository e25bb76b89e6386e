/*
 * Plays seeded duels of the Game scene through the host's text commands and frame steps, then
 * checks shown text, stored prefs and the game service's records. A duel's draws depend on its
 * seed, so a test picks the seed that gives the enemy it needs, and reseeds with Engine.Seed
 * before a reload to get the same enemy again. Next loads a scene and returns the new Rules after
 * one frame. ShootEnemy waits for the enemy to draw before clicking, since an earlier click
 * misfires. Prefs such as EXP, Lives or Fame are set mid-duel to reach a state without playing up
 * to it.
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Play;

// The classic duel, level up, the death screen and in-duel achievements, then the rules they rest on.
public class GameTests
{
	// A command that loads the next duel, and that duel's first frame.
	static Rules Next(string command)
	{
		// The frame runs the loaded scene, so the Rules found belongs to the new duel.
		Host.Run(command);
		Engine.Frame();
		return UnityEngine.Object.FindObjectOfType<Rules>();
	}

	// Waits until the enemy draws and clicks on its chest; returns the speed of Pooli's bullet.
	static float ShootEnemy(Rules r)
	{
		// A click before this point is a misfire that blocks firing for the whole round, as
		// Misfire_ClickBeforeTheEnemyDraws_FiresNothingThisRound shows, so the wait must come
		// first.
		Until(() => r.Enemy.DecisionMade);
		Host.Run("click 8 2.2");
		// This looks the bullet up anew on each call, because the clone exists only after the shot
		// and may be gone after the hit.
		Func<Rigidbody2D> bullet = () => GameObject.Find("P_Bullet(Clone)")?.GetComponent<Rigidbody2D>();
		// This waits for a nonzero velocity as well, so the speed is read only once the bullet
		// moves.
		Until(() => bullet() != null && bullet().velocity.sqrMagnitude > 0, 1);
		float speed = bullet().velocity.magnitude;
		Until(() => r.Enemy.Dead, 1);
		return speed;
	}

	[Fact]
	public void DuelRound_EnemyDraws_ClickShootsIt_ThenNextDuel()
	{
		Rules r = Duel(4);
		ShootEnemy(r);
		Engine.Frame();
		Assert.Equal("1", Text("Score"));
		Assert.Equal("100", Text("Fame"));
		Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
		Assert.EndsWith("s", Text("Reaction"));
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.name == "GainLoss(Clone)" && t.text == "+ 100");
		Engine.Seconds(1);
		// A second after the kill, the enemy's torso has dropped below the clicked height.
		Assert.True(GameObject.Find("E_Torso").transform.position.y < 2.2f);
		// A bullet pair within 4 units keeps time slow, though a far pair comes after it in the list.
		var bullets = new[] { new GameObject("p") { tag = "P_Bullet" }, new GameObject("e") { tag = "E_Bullet" }, new GameObject("far") { tag = "E_Bullet" } };
		// With their scripts disabled, the fake bullets neither move nor hit anything. Only their
		// tags and positions count for the slow-motion check.
		bullets[0].AddComponent<P_Bullet>().enabled = bullets[1].AddComponent<E_Bullet>().enabled = bullets[2].AddComponent<E_Bullet>().enabled = false;
		bullets[2].transform.position = new Vector3(50, 0, 0);
		Engine.Frame();
		Assert.Equal(0.05f, Time.timeScale);
		foreach (GameObject b in bullets) UnityEngine.Object.Destroy(b);

		Until(() => Shown("restartNotification"));
		Assert.True(Shown("restartNotification"));
		Next("button Rules.NextDuelButton");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("2", Text("DeulNum"));
		Assert.Equal("1", Text("Score"));
		Assert.Empty(Engine.Errors);
	}

	// A hit spurts blood drops, unless the menu's BLOOD setting is HIDE.
	[Fact]
	public void Blood_AHitSpurtsDrops_NoneWhileHidden()
	{
		// A new duel is started for each setting. Blood is set only after the duel starts, so the
		// stored value is the one in force when the hit lands.
		foreach (string setting in new[] { "Show", "Hide" })
		{
			Rules r = Duel(4);
			PlayerPrefs.SetString("Blood", setting);
			ShootEnemy(r);
			Engine.Seconds(1);
			Assert.Equal(setting == "Show", Engine.SceneObjects.Any(o => o.name == "drop(Clone)"));
		}
	}

	[Fact]
	public void LevelUp_ShowsUnlock_BulletSpeedMakesTheNextBulletFaster()
	{
		Rules r = Duel(4);
		Until(() => r.Enemy.DecisionMade);
		// 990 EXP is just short of level 2, and this kill's reward takes it over, so the level-up
		// screen opens.
		PlayerPrefs.SetFloat("EXP", 990);
		float speed = ShootEnemy(r);
		Engine.Frame();
		Assert.True(Shown("LevelUpScreen"));
		Assert.Equal("YOU'RE NOW LEVEL 2!", Text("LvlNum"));
		Assert.Equal("RAZOR BULLETS UNLOCKED", Text("UnlockText"));

		Host.Run("button Rules.IncreaseBulletSpeed");
		Assert.False(Shown("LevelUpScreen"));
		Assert.Equal(1f, Time.timeScale);
		r = Next("load Game");
		// The point spent on IncreaseBulletSpeed makes the next duel's bullet 2 units per second
		// faster, compared to 3 decimals.
		Assert.Equal(speed + 2, ShootEnemy(r), 3);
	}

	[Fact]
	public void DeathScreen_NewHiScore_ContinueWithALife()
	{
		Rules r = Duel(4);
		ShootEnemy(r);
		Until(() => Shown("restartNotification"));
		Next("button Rules.NextDuelButton");
		// Two stored lives make the death screen offer CONTINUE with x2. Continue then spends one,
		// leaving 1.
		PlayerPrefs.SetInt("Lives", 2);
		Until(() => Shown("DeathScreen"), 15);
		Engine.Frame();
		Assert.Equal("NEW HI-SCORE: 1", Text("DeathScreenScore"));
		Assert.Equal("x2", Text("Lifes"));
		Assert.Equal("CONTINUE", Text("BuyLifeText"));
		Assert.Equal(1, PlayerPrefs.GetInt("HiScore"));
		// The hi-score of 1 also reaches the lifetime board under this device's id.
		Assert.Equal(1L, GameUp.Service.Score("lifetime", SystemInfo.deviceUniqueIdentifier));

		Next("button Rules.Continue");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("1", Text("Score"));
		Assert.Equal("3", Text("DeulNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("Lives"));
	}

	[Fact]
	public void Achievements_ShowTheirPopupOnlineAndAreNotReportedTwice()
	{
		Rules r = Duel(8);
		Until(() => PlayerPrefs.GetString("PlayingOnline") == "True");
		Engine.Seed(8);
		r = Next("load Game");
		ShootEnemy(r);
		Until(() => r.heroicLabs.achievementUnlocked, 1);
		Assert.Equal("YOUR DAD WOULD BE PROUD OF YOU", Text("AchievementName"));
		Assert.Equal("Killed a bad guy.", Text("AchievementDescription"));

		// Reseeding with 8 brings back the same enemy. The second kill must send no new ach3
		// request, so exactly one request is counted and no popup text appears.
		Engine.Seed(8);
		r = Next("load Game");
		ShootEnemy(r);
		Engine.Frames(30);
		Assert.Equal("", Text("AchievementName"));
		Assert.Equal(1, GameUp.Service.Requests.Count(q => q.StartsWith("Achievement ach3 ")));
	}

	// Bullets that collided earlier in the round let Pooli fire on, but not once she is dead.
	[Fact]
	public void DeadPlayer_FiresNoMore_AfterBulletsCollided()
	{
		Rules r = Duel(4);
		Until(() => r.Player.Dead, 15);
		// This marks the round as if bullets had collided, which normally lets Pooli fire again.
		// Shots staying 0 shows that a dead Pooli still cannot.
		r.BulletsCollideHappened = true;
		Host.Run("click 8 2.2");
		Engine.Seconds(1);
		Host.Run("click 8 2.2");
		Assert.Equal(0, PlayerPrefs.GetInt("Shots"));
	}

	[Fact]
	public void Misfire_ClickBeforeTheEnemyDraws_FiresNothingThisRound()
	{
		Rules r = Duel(4);
		Host.Run("click 8 2.2");
		Until(() => r.Enemy.DecisionMade);
		Host.Run("click 8 2.2");
		Engine.Frames(30);
		// Both clicks fire nothing: no bullet clone exists and Shots stays 0.
		Assert.False(Shown("P_Bullet(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("Shots"));
		// The enemy still fires: here it shoots the gun out of her hand and the round ends without a kill.
		Until(() => Shown("restartNotification"));
		Assert.True(Shown("restartNotification"));
		Assert.Equal("0", Text("Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("Kills"));
	}

	[Fact]
	public void Innocent_KillingCostsFame_SparingPaysInTheNextDuel()
	{
		Rules r = Duel(2);
		PlayerPrefs.SetInt("Fame", 500);
		ShootEnemy(r);
		Engine.Frame();
		// Traced: 500 Fame minus 150 for the innocent gives 350, and the score stays 0.
		Assert.Equal("350", Text("Fame"));
		Assert.Equal("0", Text("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Innocents"));
		Assert.True(r.Fade.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Innocent_Died"));

		r = Duel(11);
		Until(() => Shown("restartNotification"));
		Assert.Equal(0, PlayerPrefs.GetInt("Kills"));
		// Seed 10 makes the next-duel draw go to Bottles.
		Engine.Seed(10); // the next-duel draw sends her to Bottles first: the bonus waits for the duel after it
		Next("button Rules.NextDuelButton");
		Assert.Equal("Bottles", Application.loadedLevelName);
		Assert.Equal("0", Text("Score"));
		Next("load Game");
		Next("load Game");
		// Once Game has loaded twice after Bottles, the spared innocent pays out as score 1 and 50
		// Fame.
		Assert.Equal("1", Text("Score"));
		Assert.Equal("50", Text("Fame"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelUnlocks_OpenTheBulletShopLocksOfTheLevelReached()
	{
		Duel(4);
		PlayerPrefs.SetInt("LVL", 4);
		PlayerPrefs.SetFloat("EXP", 1100);
		// LVL 4 with 1100 EXP levels up on this frame.
		Engine.Frame();
		Assert.Equal("ABSORBING BULLETS UNLOCKED", Text("UnlockText"));
		Host.Run("button Rules.IncreaseLuckSkill");
		Host.Run("button Rules.OpenBulletShop");
		// Locks numbered up to the level reached (02, 05) are open, while those above it (10, 12)
		// are still shown.
		Assert.False(Shown("Lock02"));
		Assert.False(Shown("Lock05"));
		Assert.True(Shown("Lock10"));
		Assert.True(Shown("Lock12"));
	}

	[Fact]
	public void Luck_OnePointMakesTheBorderlineEnemyInnocent()
	{
		// Seed 29 rolls exactly 10 for innocence (innocent below 10 + Luck): armed without Luck, innocent with one point.
		Rules r = Duel(29);
		Until(() => r.Enemy.DecisionMade);
		Assert.EndsWith("sprite=enemy arm 0", Host.Run("find E_Arm3"));
		PlayerPrefs.SetFloat("EXP", 1100);
		Engine.Frame();
		Assert.True(Shown("LevelUpScreen"));
		Host.Run("button Rules.IncreaseLuckSkill");
		Engine.Seed(29);
		r = Next("load Game");
		Until(() => r.Enemy.DecisionMade);
		// With one point of Luck, the same roll of 10 falls under 10 + 1, so the arm now shows one
		// of the innocent sprites instead of arm 0.
		Assert.Matches("sprite=enemy arm [345]$", Host.Run("find E_Arm3"));
	}

	[Fact]
	public void Continue_WithoutLives_OpensTheShop_PlayAgainStartsOver()
	{
		Duel(4);
		Until(() => Shown("DeathScreen"), 15);
		Engine.Frame();
		Assert.Equal("SCORE: 0", Text("DeathScreenScore"));
		// With no lives the life counter is hidden, and Continue opens the shop instead of loading
		// a duel.
		Assert.False(Shown("Lifes"));
		Host.Run("button Rules.Continue");
		Assert.True(Shown("shop"));
		Assert.Equal("Game", Application.loadedLevelName);

		Host.Run("button Rules.PlayAgain");
		Assert.True(Shown("restartNotification"));
		Next("button Rules.NextDuelButton");
		Assert.Equal("1", Text("DeulNum"));
		// PlayAgain starts over from duel 1 at difficulty 1.00.
		Assert.Equal("1.00", Text("Difficulty"));
	}
}
