// Part of the engine stand-in (UnityEngine): Application, Screen, SystemInfo, Profiler, PlayerPrefs, Random and their enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	// Settings (environment): UNITY_PLATFORM (a RuntimePlatform name, default Android),
	// GAME_DATA_PATH (dataPath, default the current directory), GAME_PERSISTENT_PATH (persistentDataPath,
	// default dataPath). streamingAssetsPath is dataPath/StreamingAssets.
	public static class Application
	{
		static RuntimePlatform? s_platform;
		static string s_dataPath, s_persistentPath;
		internal static string s_loadedLevelName = "";
		static int s_loadedLevel;
		static readonly List<string> s_levels = new List<string> ();

		public static RuntimePlatform platform {
			get {
				if (s_platform == null) {
					string v = Environment.GetEnvironmentVariable ("UNITY_PLATFORM");
					// Unity reports the platform it runs on; here UNITY_PLATFORM decides, and a
					// missing or unparsable value gives Android.
					s_platform = !string.IsNullOrEmpty (v) && Enum.TryParse (v, true, out RuntimePlatform p) ? p : RuntimePlatform.Android;
				}
				return s_platform.Value;
			}
		}

		public static string dataPath {
			get {
				if (s_dataPath == null) {
					string v = Environment.GetEnvironmentVariable ("GAME_DATA_PATH");
					s_dataPath = Slash (string.IsNullOrEmpty (v) ? Directory.GetCurrentDirectory () : Path.GetFullPath (v));
				}
				return s_dataPath;
			}
		}
		public static string persistentDataPath {
			get {
				if (s_persistentPath == null) {
					string v = Environment.GetEnvironmentVariable ("GAME_PERSISTENT_PATH");
					// Unity gives a separate per-application folder; here it is dataPath unless
					// set, so PlayerPrefs.txt lands beside the data.
					s_persistentPath = string.IsNullOrEmpty (v) ? dataPath : Slash (Path.GetFullPath (v));
				}
				return s_persistentPath;
			}
		}
		// for the Player and tests: overrides the settings (null: back to the setting)
		public static void SetPaths (string data, string persistent)
		{
			s_dataPath = data == null ? null : Slash (Path.GetFullPath (data));
			s_persistentPath = persistent == null ? null : Slash (Path.GetFullPath (persistent));
			PlayerPrefs.Forget ();
		}
		static string Slash (string p) { return p.Replace ('\\', '/').TrimEnd ('/'); }

		public static bool runInBackground { get; set; }

		// levels: the Player creates what a level holds. LoadLevel takes effect at the end of the
		// frame: every root object not kept by DontDestroyOnLoad is destroyed, loadedLevelName is
		// set, then levelLoader(name) is called, then OnLevelWasLoaded is broadcast.
		public static Action<string> levelLoader;
		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static int loadedLevel { get { return s_loadedLevel; } }
		public static void LoadLevel (string name) { Scene.s_pendingLevel = name ?? ""; }
		internal static void FinishLoad (string level)
		{
			int i = s_levels.IndexOf (level);
			// A level's index is the order in which its name was first loaded (the first is 0),
			// not its place in the build settings as in Unity.
			if (i < 0) { s_levels.Add (level); i = s_levels.Count - 1; }
			s_loadedLevel = i;
			levelLoader?.Invoke (level);
		}

		// Quit sets quitRequested and calls quitHandler (the Player's)
		public static bool quitRequested { get; private set; }
		public static Action quitHandler;
		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			quitRequested = true;
			quitHandler?.Invoke ();
		}
		/// <summary>
		/// Only logs, while Unity opens the address.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL: " + url); }
		internal static void ResetForTests () { quitRequested = false; s_loadedLevelName = ""; s_loadedLevel = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640, while Unity reports the real screen or window size.
		/// </summary>
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static int sleepTimeout { get; set; } = -2;
		public static bool lockCursor { get; set; }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed at 2048, while Unity reports the device's memory in megabytes.
		/// </summary>
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class Profiler
	{
		/// <summary>
		/// Counts the .NET garbage-collected heap, clamped to uint, rather than Unity's own heap
		/// figure.
		/// </summary>
		public static uint usedHeapSize { get { return (uint)Math.Min (uint.MaxValue, GC.GetTotalMemory (false)); } }
	}

	// kept in a file: persistentDataPath/PlayerPrefs.txt, one "type key=value" a line
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }
		internal static void Forget () { s_values = null; }
		static Dictionary<string, object> Values {
			get {
				if (s_values != null) return s_values;
				s_values = new Dictionary<string, object> ();
				try {
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							if (line.Length < 3) continue;
							int eq = line.IndexOf ('=');
							if (eq < 2) continue;
							string key = Uri.UnescapeDataString (line.Substring (2, eq - 2));
							string val = Uri.UnescapeDataString (line.Substring (eq + 1));
							switch (line[0]) {
							case 'i': s_values[key] = int.Parse (val); break;
							case 'f': s_values[key] = float.Parse (val, System.Globalization.CultureInfo.InvariantCulture); break;
							default: s_values[key] = val; break;
							}
						}
				} catch (Exception e) { Debug.LogWarning ("PlayerPrefs: " + e.Message); }
				return s_values;
			}
		}
		public static void Save ()
		{
			try {
				List<string> lines = new List<string> ();
				foreach (KeyValuePair<string, object> kv in Values) {
					string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
					string v = kv.Value is float f ? f.ToString ("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString ();
					lines.Add (t + " " + Uri.EscapeDataString (kv.Key) + "=" + Uri.EscapeDataString (v));
				}
				Directory.CreateDirectory (Path.GetDirectoryName (FilePath));
				File.WriteAllLines (FilePath, lines);
			} catch (Exception e) { Debug.LogWarning ("PlayerPrefs: " + e.Message); }
		}
		/// <summary>
		/// Writes the whole file on every Set, while Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		static void Set (string key, object v) { Values[key] = v; Save (); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value ?? ""); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return Values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return Values.TryGetValue (key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return Values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
	}

	// a fixed seed by default, so that runs repeat
	public static class Random
	{
		static System.Random s_rng = new System.Random (0);
		public static int Range (int min, int max) { return max <= min ? min : s_rng.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)s_rng.NextDouble () * (max - min); }
	}
}
