// Stand-in for the Unity engine's Application, Time, Debug, Screen, SystemInfo and Camera, with what the host
// sets in place of a device: platform, language, screen size and accelerometer.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, WP8Player }

	public enum SystemLanguage { Chinese, English, Portuguese, Russian }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int loadedLevel;
		public static string loadedLevelName = "";

		internal static void Reset()
		{
			platform = RuntimePlatform.WindowsEditor;
			systemLanguage = SystemLanguage.English;
			loadedLevel = 0;
			loadedLevelName = "";
		}

		// True from a LoadLevel call until the load takes effect at the end of the frame.
		public static bool isLoadingLevel { get { return Engine.pendingScene != null; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingScene = name; }

		public static void LoadLevel(int index)
		{
			string name = Engine.SceneName(index);
			if (name == null) Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not registered with the host.");
			else Engine.pendingScene = name;
		}

		public static void OpenURL(string url)
		{
			Engine.OpenedUrls.Add(url);
			Engine.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Log("Application.Quit");
		}
	}

	public static class Time
	{
		static float scaledDelta, unscaledDelta;
		internal static bool inFixedStep;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }
		public static float unscaledDeltaTime { get { return unscaledDelta; } }

		internal static void Reset()
		{
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			time = scaledDelta = unscaledDelta = 0;
			frameCount = 0;
		}

		internal static void BeginFrame(float seconds)
		{
			frameCount++;
			unscaledDelta = seconds;
			scaledDelta = seconds * timeScale;
			time += scaledDelta;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Convert.ToString(message)); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class SystemInfo
	{
		public static bool supportsAccelerometer;

		// Each prefs file is its own device, so two runs with their own prefs are two gamers.
		public static string deviceUniqueIdentifier
		{
			get { return PlayerPrefs.file == null ? "device-local" : "device-" + (uint)StableHash(System.IO.Path.GetFullPath(PlayerPrefs.file)); }
		}

		static int StableHash(string s) { int h = 17; foreach (char c in s) h = h * 31 + c; return h; }
	}

	// An orthographic camera: the view is orthographicSize high above and below its position, and as wide as the
	// screen's aspect makes it.
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * HalfWidth, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * HalfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}
}
