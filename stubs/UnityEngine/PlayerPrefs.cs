// Stand-in for the Unity engine's PlayerPrefs: ints, floats and strings with Unity's defaults (0, 0, ""), kept in
// a file that the host names (one "type key value" line each, tab-separated), so a second run goes on from the first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static bool dirty;
		internal static string file;

		internal static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, object>();
			dirty = false;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		internal static void Flush()
		{
			if (!dirty || file == null) return;
			dirty = false;
			File.WriteAllLines(file, values.Select(kv =>
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t" +
				Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		/// <summary>
		/// Writes the whole store to the host's file, and only if a value was set since the last
		/// write. With no file named, values stay in memory and are lost after the run, unlike
		/// Unity, which always keeps them in its own storage.
		/// </summary>
		public static void Save() { Flush(); }

		static void Set(string key, object value) { values[key] = value; dirty = true; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

		internal static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(kv => kv.Key, StringComparer.Ordinal); } }
	}

	public static partial class Engine
	{
		// For the host's "prefs" command: every key with its value.
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }
	}
}
