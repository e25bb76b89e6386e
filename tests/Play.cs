// What the tests share: frames run until something happens, and what the player sees.
using System;
using Example;
using UnityEngine;

static class Play
{
	// A duel of an English player on a PC; its first frame has run.
	public static Rules Duel(int seed)
	{
		Host.Boot("Game", seed: seed);
		PlayerPrefs.SetString("Language", "English");
		PlayerPrefs.SetString("Device", "PC");
		return UnityEngine.Object.FindObjectOfType<Rules>();
	}

	// Runs frames until done, for at most that many seconds.
	public static void Until(Func<bool> done, float seconds = 10)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Frame();
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static string Text(string name) { return Host.Run("text " + name).Substring(name.Length + 2); }
}
