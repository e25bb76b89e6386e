using UnityEngine;

namespace Example
{
	// The scenes with their build indexes, as the scripts load them by name and by index.
	public static class Scenes
	{
		// The Inspector toggle Debug of the scenes' DebugMode (the host's --debug option).
		public static bool Debug;

		public static void Register()
		{
			Engine.RegisterScene("Intro", 0, IntroScene.Build);
			Engine.RegisterScene("Menu", 1, MenuScene.Build);
			Engine.RegisterScene("Game", 2, GameScene.Build);
			Engine.RegisterScene("Bottles", 3, BottlesScene.Build);
			Engine.RegisterScene("Versus", 4, VersusScene.Build);
			Engine.RegisterScene("Match", 5, MatchScene.Build);
		}
	}
}
