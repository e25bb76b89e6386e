// Scene builder for Game (build index 2), the classic duel: Pooli on the left, one of three enemies on the right.
// Duel() builds what Game and Bottles share (camera, Rules, the online session, Pooli and her prefabs).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class GameScene
	{
		// P_Bullet reads layers 11 (hand), 19 (leg) and 21 (head) of what it hits; the others keep shooters apart.
		internal const int PlayerLayer = 8, PBulletLayer = 9, EBulletLayer = 10, HandLayer = 11, EnemyLayer = 12, DebrisLayer = 13, LegLayer = 19, HeadLayer = 21;

		public static void Build()
		{
			foreach (int l in new[] { HandLayer, EnemyLayer, LegLayer, HeadLayer, DebrisLayer }) Physics2D.IgnoreLayerCollision(EBulletLayer, l);
			Rules r = Duel(6);
			Player p = r.Player;
			Transform world = p.transform.parent, audio = r.Shot.transform.parent, ui = r.Fade.transform.parent, hud = r.Score.transform.parent;
			r.click = Sound("click", audio); r.purchaseSound = Sound("purchaseSound", audio); r.Ricochet = Sound("Ricochet", audio);
			r.Flesh = Sound("Flesh", audio); r.Pistol = Sound("Pistol", audio);
			// One track per background, each named "Music": Rules plays one and fades it when Pooli dies.
			r.RoomBottles = Sound("Music", audio); r.Redeemer = Sound("Music", audio); r.ChinaWall = Sound("Music", audio);
			r.Russia = Sound("Music", audio); r.London = Sound("Music", audio);
			r.DeathScreenTimer = 2; r.EnemyMissedTimer = r.InnocentTimer = r.DrawTimer = r.ResetTimer = 1.5f;
			r.SlomoTimer = r.SlomoTimerReset = 0.5f;

			// Blood spurts and trails of Pooli's bullets.
			P_Bullet pb = p.Bullet.GetComponent<P_Bullet>();
			pb.Blood = Engine.Prefab("Blood");
			Blood blood = pb.Blood.AddComponent<Blood>();
			blood.enabled = false;
			blood.drop = Engine.Prefab("drop");
			blood.drop.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("drop", 0.1f, 0.1f);
			pb.rainbowParticles = Obj("rainbowParticles", p.Bullet.transform, active: false);
			pb.heartParticles = Obj("heartParticles", p.Bullet.transform, active: false);
			pb.shadowParticles = Obj("shadowParticles", p.Bullet.transform, active: false);

			// The enemy's script stays active; Rules.Awake activates one of its three bodies, each named "Enemy".
			Enemy e = Obj("Enemies", world, x: 8).AddComponent<Enemy>();
			e.Rules = r; e.Player = p;
			e.PlayerTop = 0.2f; e.AimingSpeed = 3; e.FirstPauseFrom = 1; e.FirstPauseTo = 3; e.SecondPause = 1.5f;
			e.Sprites = Sprites("enemy arm", 18);
			e.Heads = Sprites("enemy head", 1);
			e.Shell = Shell("E_Shell", p.Shell.GetComponent<SoundOnCollide>().Sound);
			e.Bullet = Bullet("E_Bullet", EBulletLayer);
			E_Bullet eb = e.Bullet.AddComponent<E_Bullet>();
			eb.enabled = false; eb.Rules = r; eb.Player = p; eb.Speed = 40; eb.Blood = pb.Blood; eb.Holes = pb.Holes;
			r.Enemy = p.Enemy = pb.Enemy = e;
			r.Enemies = new GameObject[3];
			for (int i = 0; i < 3; i++) r.Enemies[i] = EnemyBody(e, i, r);
			Obj("Hearts", world, x: 8, y: 5).AddComponent<ParticleSystem>();
			DebugMode cheats = Obj("DebugMode", world).AddComponent<DebugMode>();
			cheats.Player = p; cheats.Enemy = e; cheats.Debug = Scenes.Debug;

			// Windows at both sides break when a bullet, a gun or an enemy flies out.
			GameObject shard = Shard();
			foreach (string w in new[] { "windowL", "windowR" })
			{
				GameObject pane = Obj(w, world, x: w == "windowL" ? -14 : 14, y: 4);
				Box(pane, 0.5f, 8).isTrigger = true;
				glassBreak g = pane.AddComponent<glassBreak>();
				g.hl = r.heroicLabs; g.plr = p; g.shard = shard;
			}

			// The duel's HUD, then the screens over it: round end, level up, bullet shop, death, lives shop, customize.
			r.Canvas = hud.gameObject;
			r.Reaction = Txt("Reaction", hud);
			r.DeulNum = Txt("DeulNum", hud); r.DeulNumSh = Txt("DeulNumSh", hud);
			r.CurrentAmmoCounter = Txt("CurrentAmmoCounter", hud); r.CurrentAmmoName = Txt("CurrentAmmoName", hud);
			r.ExpBar = Obj("ExpBar", hud);
			r.ExpBar.AddComponent<RectTransform>();
			r.expBarParticles = Obj("expBarParticles", r.ExpBar.transform); r.expBarParticles.AddComponent<ParticleSystem>();
			r.expBarParticles2 = Obj("expBarParticles2", r.ExpBar.transform); r.expBarParticles2.AddComponent<ParticleSystem>();
			Obj("Pause", hud).AddComponent<PauseContinue>().rules = r;
			r.FPS = Obj("FPS", ui, active: false);
			r.FPS.AddComponent<ShowFPS>().FPS = r.FPS.AddComponent<Text>();
			r.restartNotification = Obj("restartNotification", ui, active: false);

			r.LevelUpScreen = Obj("LevelUpScreen", ui, active: false);
			Anim(r.LevelUpScreen, "LvlUP", 1);
			r.LvlNum = Txt("LvlNum", r.LevelUpScreen.transform);
			r.LvlNum.gameObject.AddComponent<RectTransform>();
			r.UnlockBack = Obj("UnlockBack", r.LevelUpScreen.transform, active: false);
			r.UnlockText = Txt("UnlockText", r.UnlockBack.transform);

			Transform shop = (r.BulletShop = Obj("BulletShop", ui, active: false)).transform;
			r.FamePoints = Txt("FamePoints", shop);
			r.ExplosiveAmmo = Txt("ExplosiveAmmo", shop); r.AbsorbingAmmo = Txt("AbsorbingAmmo", shop);
			r.InstantAmmo = Txt("InstantAmmo", shop); r.AntigravAmmo = Txt("AntigravAmmo", shop);
			r.Lock02 = Obj("Lock02", shop); r.Lock05 = Obj("Lock05", shop); r.Lock10 = Obj("Lock10", shop); r.Lock12 = Obj("Lock12", shop);

			Transform death = (r.DeathScreen = Obj("DeathScreen", ui, active: false)).transform;
			r.DeathFade = Obj("DeathFade", ui, active: false);
			r.DeathScreenScore = Txt("DeathScreenScore", death);
			r.BuyLifeText = Txt("BuyLifeText", death); r.BuyLifeTextShadow = Txt("BuyLifeTextShadow", death);
			r.Lifes = Txt("Lifes", death); r.LifesShadow = Txt("LifesShadow", death);
			r.videoAdButton = Obj("videoAdButton", death);
			r.videoAdButton.AddComponent<VideoAdButton>().hl = r.heroicLabs;
			Obj("watchsh", r.videoAdButton.transform);
			r.shop = Obj("shop", ui, active: false);
			r.gameObject.AddComponent<Shop>();

			r.buylivescont = Obj("buylivescont", ui);
			r.Hide = Obj("Hide", ui);
			Transform custom = (r.Customize = Obj("Customize", ui, active: false)).transform;
			Fill(r, custom, "elfEars ears pruzin santahat diadema horsemask witchhat goldfp1 goldfp2 totemmask aquamsk horns robot snakes", go => go.AddComponent<SpriteRenderer>());
			Fill(r, custom, "rainbowbul heartbul shadowbul", go => go.AddComponent<ParticleSystem>());
			Fill(r, custom, "elftext earstext pruzintext santatext diatext hortext witchtext goldfptext totemtext aquatext hornstext robotext snakestext rainbtext hearttext shadowtext", go => go);
			r.CustomizeSpritesEnabled = Sprites("customize on", 14);
			r.CustomizeSpritesDisabled = Sprites("customize off", 14);
			// Each cosmetic is worn twice: on Pooli's head and in her drawing animation.
			Fill(r, p.transform.Find("Head"), "elfelf earsears pruzinpruzin santasanta diadia horhor witchwitch gol1 gol2 totmsk aquams horn robo snake", go => go);
			Fill(r, p.PlayerAnimation.transform, "elfelf2 earsears2 pruzinpruzin2 santasanta2 diadia2 horhor2 witchwitch2 gol12 gol22 totmsk2 aquams2 horn2 robo2 snake2", go => go);
		}

		// One of the three enemies: its parts are found by name; tags and layers tell P_Bullet what was hit.
		static GameObject EnemyBody(Enemy e, int type, Rules r)
		{
			Transform body = Obj("Enemy", e.transform, active: false).transform;
			Rigidbody2D leg = Part("E_Leg", body, "Enemy", LegLayer, 0, 0.5f, 0.8f, 1, null);
			Rigidbody2D pelvis = Part("E_Pelvis", body, "Enemy", EnemyLayer, 0, 1.25f, 0.9f, 0.5f, leg);
			Rigidbody2D torso = Part("E_Torso", body, "Enemy", EnemyLayer, 0, 2.2f, 1, 1.6f, pelvis);
			Rigidbody2D head = Part("E_Head", body, "Enemy", HeadLayer, 0, 3.6f, 1.2f, 1.2f, torso);
			// Razor bullets also unhinge the part the pelvis hangs on.
			leg.gameObject.AddComponent<HingeJoint2D>().connectedBody = pelvis;
			NuttcrackAchiev nut = pelvis.gameObject.AddComponent<NuttcrackAchiev>();
			nut.hl = r.heroicLabs; nut.enemy = e;
			if (type == 0)
			{
				e.FallOffPart = Part("E_Glasses", head.transform, "Enemy", HeadLayer, -0.3f, 0.1f, 0.6f, 0.3f, null).gameObject;
				e.FallOffPart.AddComponent<isGlassesHitFloor>().hl = r.heroicLabs;
			}
			Transform shoulder = Obj("E_Shoulder", body, x: -0.3f, y: 2.8f).transform;
			Rigidbody2D arm1 = Part("E_Arm1", shoulder, "E_Arm", HandLayer, -0.4f, 0, 0.8f, 0.3f, torso);
			Rigidbody2D arm2 = Part("E_Arm2", shoulder, "E_Arm", HandLayer, -1.1f, 0, 0.6f, 0.3f, arm1);
			Rigidbody2D arm3 = Part("E_Arm3", shoulder, "E_Arm", HandLayer, -1.7f, 0, 0.6f, 0.4f, arm2);
			arm3.GetComponent<SpriteRenderer>().sprite = e.Sprites[type * 6];
			// Its clone is the dropped pistol.
			arm3.gameObject.AddComponent<isGunHitFloor>().hl = r.heroicLabs;
			arm3.gameObject.AddComponent<SoundOnCollide>().Sound = r.Pistol;
			Anim(Obj("E_Muzzle", arm3.transform, x: -0.5f, y: 0.1f), "Muzzle", 0.1f);
			Obj("E_Spawner", arm3.transform, x: -0.9f, y: 0.1f);
			Obj("E_Chamber", arm3.transform, x: -0.2f, y: 0.2f);
			return body.gameObject;
		}

		// Camera, Rules with what both scenes dereference, the online session, Pooli and her bullets and shells.
		internal static Rules Duel(int backgrounds)
		{
			Physics2D.IgnoreLayerCollision(PBulletLayer, PlayerLayer);
			Physics2D.IgnoreLayerCollision(PBulletLayer, DebrisLayer);
			GameObject cam = Obj("Main Camera", null, "MainCamera");
			cam.transform.position = new Vector3(0, 5, -10);
			cam.AddComponent<Camera>().orthographicSize = 7;
			Rules r = Obj("Rules").AddComponent<Rules>();
			r.CameraObj = cam;

			Transform audio = Obj("Audio").transform;
			r.Shot = Sound("Shot", audio); r.Misfire = Sound("Misfire", audio); r.Reload = Sound("Reload", audio); r.FloorHit = Sound("FloorHit", audio);
			AudioSource shellSound = Sound("Shell", audio);
			Sound("Break", audio);

			// The session and its achievement popup; the HUD; the fade, mood tint and floating fame text.
			Transform ui = Obj("UI").transform;
			HeroicLabs hl = r.heroicLabs = Obj("HeroicLabs").AddComponent<HeroicLabs>();
			hl.achievement = Obj("Achievement", ui);
			Anim(hl.achievement, "Idle", 0).AddClip("AchievementTop", 3);
			hl.achievementName = Txt("AchievementName", hl.achievement.transform);
			hl.achievementDescription = Txt("AchievementDescription", hl.achievement.transform);
			Transform hud = Obj("Canvas", ui).transform;
			r.Score = Txt("Score", hud);
			r.Fame = Txt("Fame", hud);
			Anim(r.Fame.gameObject, "GotFame", 0.5f).AddClip("LostFame", 0.5f);
			r.Level = Txt("Level", hud);
			r.Difficulty = Txt("Difficulty", hud);
			r.Fade = Obj("Fade", ui);
			Anim(r.Fade, "Fade_Outro", 1).AddClip("Innocent_Died", 1);
			r.Mood = Obj("Mood", ui);
			r.Mood.AddComponent<SpriteRenderer>();
			r.GainLoss = Engine.Prefab("GainLoss");
			r.GainLoss.AddComponent<Text>();
			r.GainLoss.AddComponent<GoToFamePoints>().rules = r;

			Transform world = Obj("World").transform;
			Box(Obj("Floor", world, "Floor", y: -1), 200, 2);
			r.Backgrounds = new GameObject[backgrounds];
			for (int i = 0; i < backgrounds; i++) r.Backgrounds[i] = Obj("Background " + i, world, active: false);

			// Pooli: body parts tagged Player, the arm P_Arm; the shoulder shows once her drawing animation has ended.
			Transform body = Obj("Player", world, x: -8).transform;
			Player p = r.Player = body.gameObject.AddComponent<Player>();
			p.heroicLabs = r.heroicLabs; p.Rules = r; p.Body = body.gameObject;
			Part("Head", body, "Player", PlayerLayer, 0, 3.6f, 1.2f, 1.2f, null);
			r.PlayerFollowPart = Part("Torso", body, "Player", PlayerLayer, 0, 2.2f, 1, 1.6f, null).gameObject;
			Part("Head (6)", body, "Player", PlayerLayer, 0, 0.7f, 0.8f, 1.4f, null);
			p.Shoulder = Obj("Shoulder", body, active: false, x: 0.3f, y: 2.8f);
			Transform shoulder = p.Shoulder.transform;
			p.Arm1 = Part("Arm1", shoulder, "P_Arm", PlayerLayer, 0.4f, 0, 0.8f, 0.3f, null).gameObject;
			Rigidbody2D arm2 = Part("Arm2", shoulder, "P_Arm", PlayerLayer, 1.1f, 0, 0.6f, 0.3f, null);
			p.Arm2 = arm2.gameObject;
			// Its clone is the dropped pistol: Sprites are the armed arm, the empty arm and the pistol.
			p.Arm3 = p.Arm = Part("Arm3", shoulder, "P_Arm", PlayerLayer, 1.7f, 0, 0.6f, 0.4f, arm2).gameObject;
			p.Sprites = Sprites("pooli arm", 3);
			p.Arm.GetComponent<SpriteRenderer>().sprite = p.Sprites[0];
			p.Muzzle = Obj("Muzzle", p.Arm.transform, x: 0.5f, y: 0.1f);
			Anim(p.Muzzle, "Muzzle", 0.1f);
			p.BulletSpawner = Obj("BulletSpawner", p.Arm.transform, x: 0.9f, y: 0.1f);
			p.Chamber = Obj("Chamber", p.Arm.transform, x: 0.2f, y: 0.2f);
			p.PlayerAnimation = Obj("PlayerAnimation", world, x: -8);
			Anim(p.PlayerAnimation, "Idle", 0).AddClip("Player", 0.25f);
			p.FireRateReset = 0.15f; p.ContinueShootingTimer = 0.3f;

			p.Shell = Shell("P_Shell", shellSound);
			p.Bullet = Bullet("P_Bullet", PBulletLayer);
			P_Bullet pb = p.Bullet.AddComponent<P_Bullet>();
			pb.enabled = false; pb.Rules = r; pb.Speed = 40;
			pb.Holes = Sprites("hole", 3);
			return r;
		}

		// Helpers: a named object at a local position, a box collider, a body part, a sound, a text, an animator, sprites.
		internal static GameObject Obj(string name, Transform parent = null, string tag = null, int layer = 0, float x = 0, float y = 0, bool active = true)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			if (tag != null) go.tag = tag;
			go.layer = layer;
			go.SetActive(active);
			return go;
		}

		internal static BoxCollider2D Box(GameObject go, float w, float h)
		{
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(w, h);
			return box;
		}

		// A kinematic sprite with a box, hinged to `joint` when given.
		static Rigidbody2D Part(string name, Transform parent, string tag, int layer, float x, float y, float w, float h, Rigidbody2D joint)
		{
			GameObject go = Obj(name, parent, tag, layer, x, y);
			go.AddComponent<SpriteRenderer>().sprite = Sprite.Blank(name, w, h);
			Box(go, w, h);
			Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
			rb.isKinematic = true;
			if (joint != null) go.AddComponent<HingeJoint2D>().connectedBody = joint;
			return rb;
		}

		internal static AudioSource Sound(string name, Transform parent) { return Obj(name, parent).AddComponent<AudioSource>(); }

		static Text Txt(string name, Transform parent) { return Obj(name, parent).AddComponent<Text>(); }

		// An animator whose default state is `state`; more states are added to what it returns.
		static Animator Anim(GameObject go, string state, float length)
		{
			Animator a = go.AddComponent<Animator>();
			a.AddClip(state, length);
			return a;
		}

		static Sprite[] Sprites(string name, int n)
		{
			var s = new Sprite[n];
			for (int i = 0; i < n; i++) s[i] = Sprite.Blank(name + " " + i);
			return s;
		}

		// Sets each named GameObject field of `target` to a new object of that name under `parent`.
		static void Fill(object target, Transform parent, string fields, Func<GameObject, object> make)
		{
			foreach (string f in fields.Split(' '))
			{
				GameObject go = Obj(f, parent);
				make(go);
				target.GetType().GetField(f).SetValue(target, go);
			}
		}

		static GameObject Bullet(string tag, int layer)
		{
			GameObject b = Engine.Prefab(tag);
			b.tag = tag; b.layer = layer;
			b.AddComponent<SpriteRenderer>().sprite = Sprite.Blank(tag, 0.4f, 0.15f);
			Box(b, 0.4f, 0.15f);
			Rigidbody2D rb = b.AddComponent<Rigidbody2D>();
			rb.isKinematic = true; rb.gravityScale = 0;
			b.AddComponent<TrailRenderer>();
			return b;
		}

		static GameObject Shell(string tag, AudioSource sound)
		{
			GameObject s = Engine.Prefab(tag);
			s.tag = tag; s.layer = DebrisLayer;
			Box(s, 0.2f, 0.1f);
			s.AddComponent<Rigidbody2D>().isKinematic = true;
			s.AddComponent<SoundOnCollide>().Sound = sound;
			return s;
		}

		// Glass shards of windows and bottles: glassBreak skips "shard(Clone)", Break the tag Shard.
		internal static GameObject Shard()
		{
			GameObject s = Engine.Prefab("shard");
			s.tag = "Shard"; s.layer = DebrisLayer;
			s.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("shard", 0.3f, 0.3f);
			Box(s, 0.3f, 0.3f);
			s.AddComponent<Rigidbody2D>().isKinematic = true;
			return s;
		}
	}
}
