using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Play;

// The bottle-shooting break and Break's 100 bottles achievement, then the bottle combo.
public class BottlesTests
{
	// The break of a player on a PC, with Pooli's gun drawn (her first shot goes into the sky).
	static Player Bottles(int seed, bool offline = false)
	{
		Host.Boot("Bottles", seed: seed, offline: offline);
		PlayerPrefs.SetString("Device", "PC");
		Host.Run("click 0 12");
		Engine.Frames(30);
		return UnityEngine.Object.FindObjectOfType<Player>();
	}

	// Waits for a bottle flying over the room's right half and clicks where the bullet will meet it; true if it broke.
	static bool ShootBottle(Player p)
	{
		GameObject bottle = null;
		Until(() => (bottle = GameObject.FindGameObjectsWithTag("Bottle").FirstOrDefault(b => b.transform.position.x < 10 && b.transform.position.x > 2)) != null);
		Rigidbody2D body = bottle.GetComponent<Rigidbody2D>();
		Vector2 from = p.Shoulder.transform.position, at = bottle.transform.position;
		float reach = Vector2.Distance(from, p.BulletSpawner.transform.position), speed = p.Bullet.GetComponent<P_Bullet>().Speed;
		// The bullet leaves the gun a frame after the click.
		for (float t = 1 / 60f; speed * (t - 1 / 60f) + reach < Vector2.Distance(from, at); t += 0.002f)
			at = (Vector2)bottle.transform.position + body.velocity * t + Physics2D.gravity * body.gravityScale * t * t / 2;
		int combo = PlayerPrefs.GetInt("BottleCombo");
		Host.Run(FormattableString.Invariant($"click {at.x} {at.y}"));
		Until(() => bottle == null, 5);
		return PlayerPrefs.GetInt("BottleCombo") == combo + 1;
	}

	[Fact]
	public void Bottles_ThrownAndShot_UntilOneHitsPooli_ThenBackToTheDuel()
	{
		Player p = Bottles(1);
		Assert.True(ShootBottle(p));
		Assert.Equal("50", Text("Fame"));
		Assert.Contains(Engine.SceneObjects, o => o.name == "shard(Clone)");
		Engine.Seconds(1);
		Assert.Equal(1f, Time.timeScale);
		// A bullet near one bottle keeps time slow, though a far bottle comes after it in the list.
		var pair = new[] { new GameObject("bullet") { tag = "P_Bullet" }, new GameObject("near") { tag = "Bottle" }, new GameObject("far") { tag = "Bottle" } };
		pair[1].transform.position = new Vector3(1, 0, 0);
		pair[2].transform.position = new Vector3(50, 0, 0);
		Engine.Frame();
		Assert.Equal(0.05f, Time.timeScale);
		foreach (GameObject o in pair) UnityEngine.Object.Destroy(o);

		Until(() => p.Dead, 60);
		Assert.Equal(0, PlayerPrefs.GetInt("BottleCombo"));
		Until(() => Application.loadedLevelName != "Bottles");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HundredthBottle_UnlocksRecycling()
	{
		Player p = Bottles(1);
		HeroicLabs hl = p.heroicLabs;
		Until(() => hl.session != null && PlayerPrefs.GetString("PlayingOnline") == "True");
		hl.session.Achievement(hl.achievements[26], 99, () => { }, a => { }, hl.error);
		Engine.Frame();

		Assert.True(ShootBottle(p));
		Engine.Frame();
		Assert.Equal("RECYCLING", Text("AchievementName"));
		Assert.Equal("Shot 100 bottles.", Text("AchievementDescription"));
		Assert.Equal("True", PlayerPrefs.GetString("AchievementUnlocked_26"));
		Assert.Equal(100, GameUp.Service.Progress(SystemInfo.deviceUniqueIdentifier, hl.achievements[26]));
	}

	[Fact]
	public void Combo_EachBottleInARowPaysMore_AMissedOneResetsIt_ComingFromTheMenuReturnsThere()
	{
		Player p = Bottles(1);
		PlayerPrefs.SetString("BottlesFromMenu", "True");
		Assert.True(ShootBottle(p));
		Assert.True(ShootBottle(p));
		Assert.Equal("150", Text("Fame"));
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.text == "+ 100");

		Until(() => PlayerPrefs.GetInt("BottleCombo") == 0, 30);
		Assert.Equal("150", Text("Fame"));
		Until(() => Application.loadedLevelName != "Bottles", 60);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal("False", PlayerPrefs.GetString("BottlesFromMenu"));
	}

	// Offline there is no session: a shot bottle still scores, with no achievement to report.
	[Fact]
	public void Offline_AShotBottleStillScores()
	{
		Player p = Bottles(1, offline: true);
		Assert.True(ShootBottle(p));
		Assert.Equal("50", Text("Fame"));
		Assert.Empty(Engine.Errors);
	}
}
