/*
 * Parses the command-line options into boot settings, boots the host and prints the loaded scene's
 * name, then reads commands one line at a time from standard input and prints whatever Host.Run
 * returns. The loop ends at end of input, at a line that is "quit" once trimmed, or once the
 * engine reports a quit request. A command that throws a format, index or argument exception is
 * reported as a bad command and the loop goes on; any other exception ends the program.
 * Preferences are saved when the loop ends.
 */
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "Intro", prefs = null, service = null, platform = null, language = null;
			int seed = 1;
			bool offline = false, debug = false;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					// An option that needs a value but comes last makes args[++i] throw, and
					// nothing catches it here.
					case "--scene": scene = args[++i]; break;
					case "--prefs": prefs = args[++i]; break;
					case "--service": service = args[++i]; break;
					case "--platform": platform = args[++i]; break;
					case "--language": language = args[++i]; break;
					case "--seed": seed = int.Parse(args[++i]); break;
					case "--offline": offline = true; break;
					case "--debug": debug = true; break;
					// Returns exit code 2 before booting, so nothing runs and no preferences are
					// saved.
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			Host.Boot(scene, prefs, seed, offline, service, platform, language, debug);
			Console.WriteLine("scene " + Application.loadedLevelName);
			string line;
			// ReadLine runs before QuitRequested is checked, so after a command asks to quit, one
			// more line is read but not run.
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit" && !Engine.QuitRequested)
			{
				try
				{
					string shown = Host.Run(line);
					if (shown.Length > 0) Console.WriteLine(shown);
				}
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
				{
					Console.WriteLine("bad command: " + line);
				}
			}
			PlayerPrefs.Save();
			return 0;
		}
	}
}
