// Stand-in for the Unity engine's Input: the host sets the mouse, keys, touches and tilt before each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only these keys exist, numbered from 0 in the order listed, unlike Unity's KeyCode, where
	/// for example Escape is 27 and the letter keys take their lowercase character codes.
	/// </summary>
	public enum KeyCode { None, Escape, E, F, L, P, R, S }

	/// <summary>
	/// Unity's TouchPhase also has Canceled, which no touch can report here.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Reset()
		{
			for (int i = 0; i < 3; i++) held[i] = down[i] = up[i] = false;
			keysDown.Clear(); keysUp.Clear(); keysHeld.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}

		// What was pressed or released for one frame is forgotten after it.
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = false;
			keysDown.Clear(); keysUp.Clear();
		}

		internal static void Press(int button) { down[button] = held[button] = true; }
		internal static void Release(int button) { if (held[button]) up[button] = true; held[button] = false; }
		internal static void PressKey(KeyCode key) { keysDown.Add(key); keysHeld.Add(key); }
		internal static void ReleaseKey(KeyCode key) { if (keysHeld.Remove(key)) keysUp.Add(key); }

		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= touches.Length) throw new ArgumentException("Index out of bounds.");
			return touches[index];
		}
	}

	public static partial class Engine
	{
		public static void MouseDown(int button) { Input.Press(button); }
		public static void MouseUp(int button) { Input.Release(button); }
		public static void KeyDown(KeyCode key) { Input.PressKey(key); }
		public static void KeyUp(KeyCode key) { Input.ReleaseKey(key); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
	}
}
