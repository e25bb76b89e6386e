// Scene builder for Bottles (build index 3), the bottle-shooting break: Pooli alone, bottles thrown at her from the right.
using UnityEngine;

namespace Example
{
	public static class BottlesScene
	{
		public static void Build()
		{
			Rules r = GameScene.Duel(1);
			Transform audio = r.Shot.transform.parent;
			GameScene.Sound("Music", audio);
			// Hidden while the solo camera looks right, where clicks over the UI also shoot.
			r.Blocker = GameScene.Obj("Blocker", r.Fade.transform.parent);

			// Bottles fall steeply enough that now and then one comes down on Pooli; Break scores the shot ones.
			GameObject bottle = Engine.Prefab("Bottle");
			bottle.tag = "Bottle";
			bottle.AddComponent<SpriteRenderer>().sprite = Sprite.Blank("Bottle", 0.4f, 1);
			GameScene.Box(bottle, 0.4f, 1);
			Rigidbody2D body = bottle.AddComponent<Rigidbody2D>();
			body.isKinematic = true;
			body.gravityScale = 6;
			Break b = bottle.AddComponent<Break>();
			b.heroicLabs = r.heroicLabs; b.rules = r; b.player = r.Player;
			b.shards = GameScene.Shard();
			b.glassbreak = audio.Find("Break").GetComponent<AudioSource>();

			ThrowingBottles t = GameScene.Obj("ThrowingBottles", r.Player.transform.parent, x: 17, y: 1).AddComponent<ThrowingBottles>();
			t.player = r.Player; t.rules = r; t.bottleToClone = bottle;
			t.swosh = GameScene.Sound("swosh", audio);
			t.throwTimer = 1; t.resettimer = 2;
		}
	}
}
