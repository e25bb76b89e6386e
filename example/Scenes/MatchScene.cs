// Scene builder for Match (build index 5), the online match: MP_Match queues the saved session for a two-gamer match
// and lists its matches; MP_P1 is player 1's gun on the left, fired by clicks on the right half.
using UnityEngine;

namespace Example
{
	public static class MatchScene
	{
		public static void Build()
		{
			GameObject cam = VersusScene.Obj("Main Camera", null, 0, 0, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5;
			VersusScene.Obj("MP_Match").AddComponent<MP_Match>();

			MP_P1 p = VersusScene.Obj("P1").AddComponent<MP_P1>();
			p.p1_Shoulder = VersusScene.Obj("Shoulder", p.transform, -6, 0.5f);
			p.p1_Spawner = VersusScene.Obj("Spawner", p.p1_Shoulder.transform, 1.3f, 0);
			p.p1_Chamber = VersusScene.Obj("Chamber", p.p1_Shoulder.transform, 1, 0.1f);
			p.p1_Muzzle = VersusScene.Obj("Muzzle", p.p1_Shoulder.transform, 1.2f, 0);
			VersusScene.Anim(p.p1_Muzzle, "Muzzle", 0.1f);
			// Nothing in the scene handles a hit, so bullets and shells are bodies without colliders.
			p.p1_Bullet = Engine.Prefab("p1_Bullet");
			Rigidbody2D bullet = p.p1_Bullet.AddComponent<Rigidbody2D>();
			bullet.isKinematic = true; bullet.gravityScale = 0;
			p.p1_Shell = Engine.Prefab("p1_Shell");
			p.p1_Shell.AddComponent<Rigidbody2D>().isKinematic = true;
			p.shot = VersusScene.Sound("Shot");
			p.misfire = VersusScene.Sound("Misfire");
			p.p1_ReloadTimerReset = 0.5f;
		}
	}
}
