/*
 * Exercises the duel scene's shop, customizing, paid lives, video ads and debug keys through the
 * Play helpers. Each fact boots a duel seeded with 4, writes PlayerPrefs such as LVL, Fame or an
 * ammo count directly, then drives the scene with Host.Run commands (button, click, key). It then
 * checks PlayerPrefs, which objects are shown and the text on screen. OnlineDuel, Shoot and Die
 * are shared steps: the first reloads the Game scene once PlayingOnline is set, the second fires
 * Pooli's shot after the enemy draws, and the third waits for the death screen. Every fact builds
 * on state set earlier in the same fact, so the order of its steps matters.
 */
using System;
using System.Linq;
using ChartboostSDK;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

// The bullet shop, customizing, buying lives, video ads and analytics, the debug cheats and
// the small helpers of the duel, then the rules they rest on.
public class ShopTests
{
	// The next duel, seeded as the first, once the player is signed in: Rules reads PlayingOnline when it starts.
	static void OnlineDuel()
	{
		Duel(4);
		// The first Duel's Rules has already started with PlayingOnline unset, so the scene must
		// be loaded again after sign-in for the flag to take effect.
		Until(() => PlayerPrefs.GetString("PlayingOnline") == "True");
		// Reseeding with 4 before the reload gives the second duel the same random sequence as the
		// first, so the enemy's timing in later steps stays the same.
		Engine.Seed(4);
		Host.Run("load Game");
		// One frame lets the reloaded Rules start, matching Duel, which returns after its first
		// frame.
		Engine.Frame();
	}

	// Waits until the enemy draws and clicks on its chest; returns Pooli's bullet once it flies.
	static GameObject Shoot(Rules r)
	{
		// The click at (8, 2.2) is sent only after the enemy has decided, and the bullet is then
		// awaited for one second, which is at most 60 frames.
		Until(() => r.Enemy.DecisionMade);
		Host.Run("click 8 2.2");
		Until(() => Shown("P_Bullet(Clone)"), 1);
		Engine.Frame();
		return GameObject.Find("P_Bullet(Clone)");
	}

	// Waits for the enemy to shoot Pooli and for the death screen.
	static void Die()
	{
		// Fifteen seconds allows at most 900 frames; Until does not throw on timeout, so a missing
		// death screen shows up only as a failing assertion afterwards.
		Until(() => Shown("DeathScreen"), 15);
		Engine.Frame();
	}

	[Fact]
	public void BulletShop_BuysSpecialAmmo_TheChosenOneIsCountedAndSpentByAShot()
	{
		Rules r = Duel(4);
		// Level 12 is set before the shop opens, which the shop shows by hiding Lock12.
		PlayerPrefs.SetInt("LVL", 12);
		PlayerPrefs.SetInt("Fame", 2000);
		Host.Run("button Rules.OpenBulletShop");
		Assert.True(Shown("BulletShop"));
		Assert.False(Shown("Canvas"));
		Assert.False(Shown("Lock12"));
		Host.Run("button Rules.BuyExplosiveBullet");
		Host.Run("button Rules.BuyExplosiveBullet");
		Host.Run("button Rules.BuyAbsorbingBullet");
		Host.Run("button Rules.BuyInstantBullet");
		Host.Run("button Rules.BuyAntigravAmmo");
		// Five purchases cost 1050 in total: 2000 - 1050 = 950.
		Assert.Equal("950", Text("FamePoints"));
		Assert.Equal("X 2", Text("ExplosiveAmmo"));
		Assert.Equal("X 1", Text("AbsorbingAmmo"));
		Assert.Equal("X 1", Text("InstantAmmo"));
		Assert.Equal("X 1", Text("AntigravAmmo"));

		// Choosing an ammo type closes the shop; explosive ammo is labeled RAZOR AMMO, and the
		// counter draws one bar per round, so two rounds show "||".
		Host.Run("button Rules.ChooseExplosiveAmmo");
		Assert.False(Shown("BulletShop"));
		Assert.Equal("RAZOR AMMO", Text("CurrentAmmoName"));
		Assert.Equal("||", Text("CurrentAmmoCounter"));

		// A single shot both tags the bullet with the chosen type and spends one round, leaving 1
		// in PlayerPrefs and one bar on the counter.
		GameObject bullet = Shoot(r);
		Assert.Equal("ExplosiveAmmo", bullet.GetComponent<P_Bullet>().WhatAmmoTypeAmI);
		Assert.Equal("|", Text("CurrentAmmoCounter"));
		Assert.Equal(1, PlayerPrefs.GetInt("ExplosiveAmmo"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Ammo_TheLastRoundFallsBackToDefault_AnEmptyTypeCantBeChosen()
	{
		Rules r = Duel(4);
		PlayerPrefs.SetInt("LVL", 12);
		// Only antigrav ammo has a round here; instant ammo has none, so choosing it leaves the
		// shop open and CurrentAmmo unset.
		PlayerPrefs.SetInt("AntigravAmmo", 1);
		Host.Run("button Rules.OpenBulletShop");
		Host.Run("button Rules.ChooseInstantAmmo");
		Assert.True(Shown("BulletShop"));
		Assert.Equal("", PlayerPrefs.GetString("CurrentAmmo"));
		Host.Run("button Rules.ChooseAntigravAmmo");
		Assert.Equal("ANTIGRAV AMMO", Text("CurrentAmmoName"));

		GameObject bullet = Shoot(r);
		Engine.Frame(); // the counter shows the fallback a frame after it
		Assert.Equal("AntigravAmmo", bullet.GetComponent<P_Bullet>().WhatAmmoTypeAmI);
		Assert.Equal(0, PlayerPrefs.GetInt("AntigravAmmo"));
		// Once the last round is spent, CurrentAmmo switches to DefaultAmmo and both ammo labels
		// are cleared.
		Assert.Equal("DefaultAmmo", PlayerPrefs.GetString("CurrentAmmo"));
		Assert.Equal("", Text("CurrentAmmoName"));
		Assert.Equal("", Text("CurrentAmmoCounter"));
	}

	[Fact]
	public void AbsorbingAmmo_TakesTheEnemyBulletAway_ThenTimeRunsAtFullSpeed()
	{
		Rules r = Duel(4);
		PlayerPrefs.SetInt("LVL", 12);
		PlayerPrefs.SetInt("AbsorbingAmmo", 1);
		Host.Run("button Rules.OpenBulletShop");
		Host.Run("button Rules.ChooseAbsorbingAmmo");
		// Pooli fires only once the enemy's bullet exists; absorbed must become true within one
		// second, and time runs at full speed one second later.
		Until(() => Shown("E_Bullet(Clone)"));
		Host.Run("click 8 2.2");
		Until(() => r.absorbed, 1);
		Assert.True(r.absorbed);
		Engine.Seconds(1);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Customize_BoughtCosmeticAndTrail_AreWornInTheDuel()
	{
		Rules r = Duel(4);
		// The first press of a cosmetic buys it and the second wears it. Buying and wearing horns
		// and the rainbow trail spends exactly 25000, leaving 0.
		PlayerPrefs.SetInt("Fame", 25000);
		Host.Run("button Rules.ShowHideCustomize");
		Assert.True(Shown("Customize"));
		Assert.False(Shown("buylivescont"));
		Assert.True(Shown("hornstext"));
		Host.Run("button Rules.cHorns");
		Host.Run("button Rules.cHorns");
		Host.Run("button Rules.cRainbowBullet");
		Host.Run("button Rules.cRainbowBullet");
		Assert.Equal(0, PlayerPrefs.GetInt("Fame"));
		Assert.False(Shown("hornstext"));
		Assert.EndsWith("sprite=customize on 11", Host.Run("find horns"));
		// Wearing the rainbow trail makes its particle color fully opaque, and the duel's bullet
		// then carries rainbow particles rather than heart particles.
		Assert.Equal(1f, r.rainbowbul.GetComponent<ParticleSystem>().startColor.a);
		Host.Run("button Rules.ShowHideCustomize");
		Assert.False(Shown("Customize"));

		Assert.True(Shown("horn"));
		Assert.True(r.horn2.activeSelf);
		Assert.False(Shown("earsears"));
		GameObject bullet = Shoot(r);
		Assert.True(bullet.transform.Find("rainbowParticles").gameObject.activeSelf);
		Assert.False(bullet.transform.Find("heartParticles").gameObject.activeSelf);
	}

	[Fact]
	public void Customize_BuyThenToggle_NotEnoughFameRefuses_OneCosmeticAtATime()
	{
		Rules r = Duel(4);
		// With 1400 Fame the ears, which cost 1500 further on, are refused with nothing spent. Elf
		// ears cost 1000, leaving 400, and the first press buys them without wearing them.
		PlayerPrefs.SetInt("Fame", 1400);
		Host.Run("button Rules.ShowHideCustomize");
		Host.Run("button Rules.cEars");
		Assert.Equal(1400, PlayerPrefs.GetInt("Fame"));
		Assert.Equal("", PlayerPrefs.GetString("BoughtEars"));
		Assert.True(Shown("earstext"));

		Host.Run("button Rules.cElfEars");
		Assert.Equal(400, PlayerPrefs.GetInt("Fame"));
		Assert.Equal("", PlayerPrefs.GetString("ElfEarsEnabled"));
		Assert.False(r.elfelf.activeSelf);
		Host.Run("button Rules.cElfEars");
		Assert.True(r.elfelf.activeSelf);

		PlayerPrefs.SetInt("Fame", 1500);
		// Buying and wearing ears with exactly 1500 takes off the elf ears, so only one of the two
		// is worn at a time.
		Host.Run("button Rules.cEars");
		Host.Run("button Rules.cEars");
		Assert.Equal(0, PlayerPrefs.GetInt("Fame"));
		Assert.True(r.earsears.activeSelf);
		Assert.False(r.elfelf.activeSelf);
		Assert.EndsWith("sprite=customize off 0", Host.Run("find elfEars"));

		// A further press toggles the worn ears off and stores "No" rather than clearing the pref.
		Host.Run("button Rules.cEars");
		Assert.False(r.earsears.activeSelf);
		Assert.Equal("No", PlayerPrefs.GetString("EarsEnabled"));
	}

	[Fact]
	public void BuyLives_BillingAnswersUnpaid_OnlyATestPurchaseGivesLives()
	{
		OnlineDuel();
		Die();
		Assert.Equal("BUY LIVES", Text("BuyLifeText"));
		Host.Run("button Rules.Continue");
		Assert.True(Shown("shop"));
		// Billing answers unpaid, so no lives are given, the payment flag is released and the
		// button still reads BUY LIVES.
		Host.Run("button Rules.buy5lives");
		Assert.False(Rules._processingPayment);
		Assert.Equal(0, PlayerPrefs.GetInt("Lives"));
		Assert.Equal("BUY LIVES", Text("BuyLifeText"));

		int fame = PlayerPrefs.GetInt("Fame");
		// Only a completed test purchase pays out; two frames later it has given 5 lives, 1200
		// Fame and one analytics event whose single key ends in the pack text.
		OnePF.OpenIAB.CompletePurchaseForTest("5_lives");
		Engine.Frames(2);
		Assert.Equal(5, PlayerPrefs.GetInt("Lives"));
		Assert.Equal(fame + 1200, PlayerPrefs.GetInt("Fame"));
		Assert.Equal("CONTINUE", Text("BuyLifeText"));
		Assert.Equal("x5", Text("Lifes"));
		Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.Key == "Buying Lives" && e.Value.Keys.Single().EndsWith(" bought 5 lives pack."));
		Host.Run("button Rules.hideShop");
		Assert.False(Shown("shop"));
		Assert.True(Shown("buylivescont"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VideoAd_InterstitialOnDeath_ChartboostVideoGivesLives_WithAnalytics()
	{
		// An offline duel shows a Chartboost interstitial at the default location on death and no
		// video button; only an online duel offers the button.
		Duel(4);
		Die();
		Assert.Equal(new[] { CBLocation.Default }, Chartboost.ShownInterstitials);
		Assert.False(Shown("videoAdButton"));

		OnlineDuel();
		Die();
		Assert.True(Shown("videoAdButton"));
		// A filled Chartboost video gives 5 lives, hides watchsh and leaves audio unpaused.
		Host.Run("button VideoAdButton.ShowRewardedAd");
		Engine.Frame();
		Assert.False(Shown("watchsh"));
		Assert.False(AudioListener.pause);
		Assert.Equal(5, PlayerPrefs.GetInt("Lives"));
		Assert.Equal("x5", Text("Lifes"));
		Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.Key == "Video Ad");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void VideoAd_WithoutChartboostFill_UnityAdsFallbackGivesOneLife_OnlyWhenReady()
	{
		OnlineDuel();
		Die();
		// Without a Chartboost fill and before Unity Ads is initialized, the button shows watchsh
		// and gives nothing.
		Chartboost.Fill = false;
		Host.Run("button VideoAdButton.ShowRewardedAd");
		Engine.Frame();
		Assert.True(Shown("watchsh"));
		Assert.Equal(0, PlayerPrefs.GetInt("Lives"));

		// After initialization the Unity Ads placement fiveLivesVideoAd is shown, and the test
		// expects exactly one life from it.
		Advertisement.Initialize("game");
		Host.Run("button VideoAdButton.ShowRewardedAd");
		Engine.Frames(2);
		Assert.Equal(new[] { "fiveLivesVideoAd" }, Advertisement.Shown);
		Assert.False(Shown("watchsh"));
		Assert.Equal(1, PlayerPrefs.GetInt("Lives"));
		Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.Key == "Video Ad");
	}

	[Fact]
	public void DebugCheats_Pause_FpsCounter_FameText_CollisionSound()
	{
		Rules r = Duel(4);
		// Debug must be on before F is pressed; F then enables DebugMode and raises Fame from 100
		// to 200.
		UnityEngine.Object.FindObjectOfType<DebugMode>().Debug = true;
		PlayerPrefs.SetInt("Fame", 100);
		Host.Run("key F");
		Assert.Equal("Enabled", PlayerPrefs.GetString("DebugMode"));
		Assert.Equal("200", Text("Fame"));

		// Holding S slows time to 0.1 and releasing it restores 1.
		Engine.KeyDown(KeyCode.S);
		Engine.Frame();
		Assert.Equal(0.1f, Time.timeScale);
		Engine.KeyUp(KeyCode.S);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);

		// P disarms Pooli and costs 50 Fame (200 to 150), shown by a GainLoss text; L disarms the
		// enemy and gives 50 back.
		Host.Run("key P");
		Assert.True(r.Player.GunLost);
		Text gainLoss = UnityEngine.Object.FindObjectsOfType<Text>().Single(t => t.name == "GainLoss(Clone)");
		Assert.Equal("- 50", gainLoss.text);
		Assert.Equal("150", Text("Fame"));
		Host.Run("key L");
		Assert.True(r.Enemy.GunLost);
		Assert.Equal("200", Text("Fame"));
		Until(() => r.Pistol.isPlaying, 2);
		Assert.True(r.Pistol.isPlaying);

		// While paused, time scale is effectively zero and the GainLoss text does not move over 60
		// frames; after continuing it fades below half alpha and drifts toward the Fame display.
		Host.Run("button PauseContinue.Stop");
		Vector3 at = gainLoss.transform.position;
		Engine.Frames(60);
		Assert.True(Time.timeScale < 1e-6f);
		Assert.Equal(at, gainLoss.transform.position);
		Host.Run("button PauseContinue.Continue");
		Assert.Equal(1f, Time.timeScale);
		Engine.Frames(60);
		Assert.True(gainLoss.color.a < 0.5f);
		Assert.True(Vector3.Distance(gainLoss.transform.position, r.Fame.transform.position) < Vector3.Distance(at, r.Fame.transform.position));

		Host.Run("button Rules.ShowFPS");
		Engine.Frames(60);
		Assert.Equal("60 FPS", Text("FPS"));

		// R restarts the duel, and the duel number advances to 2.
		Host.Run("key R");
		Assert.Equal("2", Text("DeulNum"));
		Assert.Empty(Engine.Errors);
	}
}
