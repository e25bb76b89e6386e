// The example host: it does the engine's part for the scripts. It boots a scene and runs the typed commands
// of README.md (frames, clicks, touches, keys, UI buttons, and what the player would see).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Host
	{
		/// <summary>
		/// Platform and language names are parsed case-insensitively; an unknown name throws
		/// ArgumentException. Scenes are registered before the named scene is loaded, and one frame
		/// runs after the load, all before the first command.
		/// </summary>
		public static void Boot(string scene = "Intro", string prefs = null, int seed = 1, bool offline = false, string service = null,
			string platform = null, string language = null, bool debug = false)
		{
			Engine.Reset();
			Scenes.Debug = debug;
			Engine.PrefsFile = prefs;
			Engine.Seed(seed);
			GameUp.Service.Reset(service, offline);
			ChartboostSDK.Chartboost.Reset();
			OnePF.OpenIAB.Reset();
			if (platform != null) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform, true);
			if (language != null) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language, true);
			Scenes.Register();
			Engine.LoadNow(scene);
			Engine.Frame();
		}

		/// <summary>
		/// Uses the invariant culture, so "0.5" parses the same whatever the machine's locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>
		/// Commands give positions in world units; these are turned into screen pixels through the
		/// main camera when there is one, and are used unchanged otherwise.
		/// </summary>
		static Vector3 Screen(string x, string y)
		{
			var world = new Vector3(F(x), F(y), 0);
			return Camera.main != null ? Camera.main.WorldToScreenPoint(world) : world;
		}

		static Touch Touch(Vector3 at, TouchPhase phase) { return new Touch { position = at, phase = phase }; }

		// Runs one typed command and returns what it shows.
		public static string Run(string line)
		{
			// A null separator splits on any whitespace, and empty entries are dropped, so
			// repeated spaces do no harm and a blank line returns "".
			string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) return "";
			var output = new StringBuilder();
			switch (a[0])
			{
				// A missing argument makes a[1] or a[2] throw IndexOutOfRangeException, which the
				// caller reports as a bad command.
				case "frames": Engine.Frames(int.Parse(a[1])); break;
				case "seconds": Engine.Seconds(F(a[1])); break;
				// Down and up happen in separate frames, so scripts see a press on one frame and a
				// release on the next.
				case "click":
					Input.mousePosition = Screen(a[1], a[2]);
					Engine.MouseDown(0); Engine.Frame();
					Engine.MouseUp(0); Engine.Frame();
					break;
				case "press": Input.mousePosition = Screen(a[1], a[2]); Engine.MouseDown(0); Engine.Frame(); break;
				case "move": Input.mousePosition = Screen(a[1], a[2]); Engine.Frame(); break;
				case "release": Engine.MouseUp(0); Engine.Frame(); break;
				case "touch":
					Vector3 at = Screen(a[1], a[2]);
					Engine.SetTouches(Touch(at, TouchPhase.Began)); Engine.Frame();
					Engine.SetTouches(Touch(at, TouchPhase.Ended)); Engine.Frame();
					// Clearing the touches afterwards leaves later frames with none.
					Engine.SetTouches();
					break;
				case "key":
					var key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
					Engine.KeyDown(key); Engine.Frame();
					Engine.KeyUp(key); Engine.Frame();
					break;
				case "tilt": Input.acceleration = new Vector3(F(a[1]), 0, 0); Engine.Frame(); break;
				case "button": output.Append(Button(a[1])); break;
				// Two frames run after the load before the scene name is read.
				case "load": Application.LoadLevel(a[1]); Engine.Frames(2); output.Append("scene " + Application.loadedLevelName); break;
				case "text":
					GameObject go = GameObject.Find(a[1]);
					Text t = go == null ? null : go.GetComponent<Text>();
					output.Append(a[1] + ": " + (t == null ? "(no text)" : t.text));
					break;
				case "texts":
					foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
						output.AppendLine(text.name + ": " + text.text);
					break;
				case "prefs":
					foreach (var kv in Engine.Prefs)
						output.AppendLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
					break;
				case "find": output.Append(Find(a[1])); break;
				default: output.Append("unknown command: " + a[0]); break;
			}
			// Removes the final newline that AppendLine leaves after the last listed line.
			return output.ToString().TrimEnd('\n');
		}

		// A UI button bound to a public method of the scene's component of that type.
		static string Button(string binding)
		{
			// A binding such as "A.B.C" names the type "A.B" in the assembly Game and the method
			// "C". A binding with no dot gives -1, and Substring then throws an ArgumentException.
			int dot = binding.LastIndexOf('.');
			Type type = Type.GetType(binding.Substring(0, dot) + ", Game");
			if (type == null) return "no such type: " + binding.Substring(0, dot);
			var target = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
			// Only a public instance method that takes no parameters matches.
			MethodInfo method = type.GetMethod(binding.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (target == null || method == null) return "no button " + binding + " in this scene";
			method.Invoke(target, null);
			Engine.Frame();
			return "";
		}

		static string Find(string name)
		{
			// Prefers an active object with that name and falls back to an inactive one, so a
			// hidden object still reports active=False instead of not found.
			GameObject go = Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
				?? Engine.SceneObjects.FirstOrDefault(o => o.name == name);
			if (go == null) return name + ": not found";
			var sprite = go.GetComponent<SpriteRenderer>();
			Vector3 p = go.transform.position;
			// Coordinates show at most two decimals: 3 prints as 3 and 2.456 as 2.46.
			return string.Format(CultureInfo.InvariantCulture, "{0}: active={1} position=({2:0.##}, {3:0.##}) sprite={4}", name,
				go.activeInHierarchy, p.x, p.y, sprite == null || sprite.sprite == null ? "none" : sprite.sprite.name);
		}
	}
}
