// Stand-in for Unity's runtime services (Time, Input, Screen, Application, PlayerPrefs, Debug,
// Resources), not the engine itself. The host sets the input, the screen and the platform;
// PlayerPrefs live in memory for the process.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/* The frame's length times timeScale. */
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch> ();
		internal static bool mouseHeld, mouseDown;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { OSXEditor = 0, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName;

		/* Takes effect at the end of the frame. */
		public static void LoadLevel (string name)
		{
			Host.levelToLoad = name;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static string GetString (string key) { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Resources
	{
		/* What the host registered, by path. */
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object asset;
			return assets.TryGetValue (path, out asset) ? asset : null;
		}
	}
}
