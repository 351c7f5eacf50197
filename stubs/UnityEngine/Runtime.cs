// Stand-in for the Unity engine (UnityEngine): time, input, screen, PlayerPrefs, Debug and Application.
// The host program sets the input; PlayerPrefs live in memory for the run; Debug.Log writes to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it is the measured time of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 1 / 60f;
	}

	public enum KeyCode { None, Space, Escape }

	public static class Input
	{
		internal static Dictionary<string, float> sAxes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sKeysDown = new HashSet<KeyCode>();
		internal static bool sbMouseDown, sbMouseUp;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool multiTouchEnabled { get; set; }

		public static float GetAxis(string axisName) => sAxes.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetKey(KeyCode key) => sKeys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => sKeysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && sbMouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && sbMouseUp;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> sInts = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => sInts.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => sInts[key] = value;
		public static bool HasKey(string key) => sInts.ContainsKey(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here, while Unity shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static void LoadLevel(string name) => Host.sNextScene = name;
		public static void Quit() => Host.HasQuit = true;
	}
}
