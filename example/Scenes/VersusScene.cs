// Scene builder for Versus (build index 4): two players on one screen, player 1 on the left taps the right half,
// player 2 on the right taps the left half; a bulb lights after a random wait and the first to hit scores.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class VersusScene
	{
		// Versus moves player 1's bullets to 9 or 25 and player 2's to 12 or 26. The matrix is global, as in Unity, so
		// these sit beside the Game scene's (8 is Pooli, 9 her bullets; 14, 15, 16 are free there).
		const int P1Body = 8, P1Bullet = 9, P2Bullet = 12, P1Shell = 14, P2Shell = 15, P2Body = 16, P1Late = 25, P2Late = 26;

		public static void Build()
		{
			foreach (int b in new[] { P1Bullet, P1Late, P2Bullet, P2Late })
				foreach (int l in new[] { P1Shell, P2Shell }) Physics2D.IgnoreLayerCollision(b, l);
			foreach (int l in new[] { P1Body, P1Late }) { Physics2D.IgnoreLayerCollision(P1Bullet, l); Physics2D.IgnoreLayerCollision(P1Late, l); }
			foreach (int l in new[] { P2Body, P2Late }) { Physics2D.IgnoreLayerCollision(P2Bullet, l); Physics2D.IgnoreLayerCollision(P2Late, l); }

			GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5;

			Versus v = Obj("Versus").AddComponent<Versus>();
			v.newDuelTimer = 3;
			v.click = Sound("Click"); v.reload = Sound("Reload"); v.misfire = Sound("Misfire"); v.shot = Sound("Shot");
			foreach (string s in new[] { "Music", "Flesh", "Pistol", "FloorHit", "Ricochet", "Break" }) Sound(s);

			// The online session, with the popup of a new achievement.
			HeroicLabs hl = v.hl = Obj("HeroicLabs").AddComponent<HeroicLabs>();
			Transform ui = Obj("UI").transform;
			hl.achievement = Obj("Achievement", ui);
			Anim(hl.achievement, "AchievementTop", 3);
			Txt("AchievementTitle", hl.achievement.transform, "ACHIEVEMENT UNLOCKED!");
			hl.achievementName = Txt("AchievementName", hl.achievement.transform, "");
			hl.achievementDescription = Txt("AchievementDescription", hl.achievement.transform, "");
			Txt("Score", ui, "0"); Txt("Score2", ui, "0"); Txt("Quit", ui, "QUIT");
			GameObject zones = Obj("VersusZones", ui);
			Anim(zones, "VersusZones", 3);
			zones.AddComponent<VersusTutorial>();
			v.fade = Obj("Fade", ui);
			v.fade.SetActive(false);
			Anim(v.fade, "Fade_Outro", 1);

			// The bulb hangs between the players, with the darkness over the room; it bursts into clones of "shard".
			v.bulbLight = Obj("BulbLight");
			v.bulbLight.AddComponent<SpriteRenderer>();
			v.bulb = Obj("Bulb", null, 0, 3);
			v.bulb.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("Bulb", 0.6f, 0.8f);
			v.bulb.AddComponent<BoxCollider2D>();
			v.bulb.AddComponent<BulbBreak>().versus = v;
			Obj("shard", null, 0, 20).AddComponent<Rigidbody2D>().isKinematic = true;
			Obj("Floor", null, 0, -3.5f, "Floor").AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

			GameObject blood = Engine.Prefab("Blood");
			Blood b2 = blood.AddComponent<Blood>();
			b2.enabled = false;
			b2.drop = Engine.Prefab("drop");
			b2.drop.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("drop", 0.1f, 0.1f);
			Sprite[] holes = { Sprite.Blank("hole", 0.2f, 0.2f) };
			Fighter(v, 1, blood, holes);
			Fighter(v, -1, blood, holes);
		}

		// A duellist: s = 1 is player 1 on the left, facing right; s = -1 is player 2 on the right, facing left.
		static void Fighter(Versus v, int s, GameObject blood, Sprite[] holes)
		{
			bool one = s == 1;
			string p = one ? "p1" : "p2", e = one ? "" : "E_", tag = one ? "Player" : "Enemy", armTag = one ? "P_Arm" : "E_Arm";
			int body = one ? P1Body : P2Body;
			GameObject root = Obj(one ? "P1" : "P2", null, -6 * s, 0);
			Part(e + "Torso", root.transform, tag, body, 0, -1.2f, 1, 3);
			GameObject shoulder = Obj(e + "Shoulder", root.transform, 0, 0.5f);
			Part(e + "Arm1", shoulder.transform, armTag, body, 0.3f * s, 0, 0.3f, 0.2f);
			Part(e + "Arm2", shoulder.transform, armTag, body, 0.6f * s, 0, 0.3f, 0.2f);
			Sprite armed = Sprite.Blank(p + "_armed", 0.3f, 0.2f);
			Part(e + "Arm3", shoulder.transform, armTag, body, 0.9f * s, 0, 0.3f, 0.2f).GetComponent<SpriteRenderer>().sprite = armed;
			GameObject muzzle = Obj(e + "Muzzle", shoulder.transform, 1.2f * s, 0);
			Anim(muzzle, "Muzzle", 0.1f);

			GameObject bullet = Prefab(p + "_Bullet", one ? "P_Bullet" : "E_Bullet", one ? P1Bullet : P2Bullet, 0.3f, 0.1f);
			bullet.GetComponent<Rigidbody2D>().gravityScale = 0;
			bullet.AddComponent<TrailRenderer>();
			Component script = bullet.AddComponent(one ? typeof(p1_VersusBullet) : typeof(p2_VersusBullet));
			Set(script, "versus", v); Set(script, "blood", blood); Set(script, "Holes", holes);
			GameObject pistol = Prefab(p + "_Pistol", "Untagged", 0, 0.3f, 0.2f);
			pistol.AddComponent<SpriteRenderer>();
			pistol.AddComponent<HingeJoint2D>();

			Set(v, p, root);
			Set(v, p + "_Shoulder", shoulder);
			Set(v, p + "_Spawner", Obj(e + "Spawner", shoulder.transform, 1.3f * s, 0));
			Set(v, p + "_Chamber", Obj(e + "Chamber", shoulder.transform, 1f * s, 0.1f));
			Set(v, p + "_Muzzle", muzzle);
			Set(v, p + "_Bullet", bullet);
			Set(v, p + "_Shell", Prefab(p + "_Shell", "Untagged", one ? P1Shell : P2Shell, 0.2f, 0.1f));
			Set(v, p + "_pistol", pistol);
			Set(v, p + "_armed", armed);
			Set(v, p + "_arm", Sprite.Blank(p + "_arm", 0.3f, 0.2f));
			Set(v, p + "_gun", Sprite.Blank(p + "_gun", 0.3f, 0.2f));
			Set(v, p + "_ReloadTimerReset", 0.5f);
		}

		// Helpers: a named object (local position), a kinematic box body, a sound, a text, an animator, a field.
		internal static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null, int layer = 0)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			if (tag != null) go.tag = tag;
			go.layer = layer;
			return go;
		}

		static GameObject Part(string name, Transform parent, string tag, int layer, float x, float y, float w, float h)
		{
			GameObject go = Obj(name, parent, x, y, tag, layer);
			go.AddComponent<SpriteRenderer>().sprite = Sprite.Blank(name, w, h);
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			return go;
		}

		// A template that scripts clone: a box and a kinematic body that the clone's owner sets moving.
		internal static GameObject Prefab(string name, string tag, int layer, float w, float h)
		{
			GameObject go = Engine.Prefab(name);
			go.tag = tag; go.layer = layer;
			go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			go.AddComponent<Rigidbody2D>().isKinematic = true;
			return go;
		}

		internal static AudioSource Sound(string name) { return Obj(name).AddComponent<AudioSource>(); }

		static Text Txt(string name, Transform parent, string text)
		{
			Text t = Obj(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		// An animator resting in "Idle" that can play `state`.
		internal static void Anim(GameObject go, string state, float length)
		{
			Animator a = go.AddComponent<Animator>();
			a.AddClip("Idle", 0);
			a.AddClip(state, length);
		}

		static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }
	}
}
