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
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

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
					s_platform = !string.IsNullOrEmpty (v) && Enum.TryParse (v, true, out RuntimePlatform p) ? p : RuntimePlatform.Android;
				}
				return s_platform.Value;
			}
		}
		// for the Player and tests: overrides the setting
		public static void SetPlatform (RuntimePlatform p) { s_platform = p; }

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
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		public static string temporaryCachePath { get { return persistentDataPath + "/cache"; } }

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static bool isWebPlayer { get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; } }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		public static string version { get { return "1.0"; } }
		public static string unityVersion { get { return "4.6.0"; } }
		public static string bundleIdentifier { get { return "game.client"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

		// levels: the Player creates what a level holds. LoadLevel takes effect at the end of the
		// frame: every root object not kept by DontDestroyOnLoad is destroyed, loadedLevelName is
		// set, then levelLoader(name) is called, then OnLevelWasLoaded is broadcast.
		public static Action<string> levelLoader;
		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static int loadedLevel { get { return s_loadedLevel; } }
		public static bool isLoadingLevel { get { return Scene.s_pendingLevel != null; } }
		public static void LoadLevel (string name) { Scene.s_pendingLevel = name ?? ""; }
		public static void LoadLevel (int index) { LoadLevel (index >= 0 && index < s_levels.Count ? s_levels[index] : index.ToString ()); }
		public static AsyncOperation LoadLevelAsync (string name) { LoadLevel (name); return new AsyncOperation (); }
		public static AsyncOperation LoadLevelAsync (int index) { LoadLevel (index); return new AsyncOperation (); }
		public static void LoadLevelAdditive (string name) { levelLoader?.Invoke (name); }
		public static AsyncOperation LoadLevelAdditiveAsync (string name) { LoadLevelAdditive (name); return new AsyncOperation (); }
		internal static void FinishLoad (string level)
		{
			int i = s_levels.IndexOf (level);
			if (i < 0) { s_levels.Add (level); i = s_levels.Count - 1; }
			s_loadedLevel = i;
			Time.LevelLoaded ();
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
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL: " + url); }
		public static void ExternalCall (string functionName, params object[] args) { Debug.Log ("Application.ExternalCall: " + functionName); }
		internal static void ResetForTests () { quitRequested = false; s_loadedLevelName = ""; s_loadedLevel = 0; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static float dpi { get; set; } = 160f;
		public static int sleepTimeout { get; set; } = -2;
		public static bool lockCursor { get; set; }
		public static bool showCursor { get; set; } = true;
		public static bool fullScreen { get; set; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static void SetResolution (int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 2048; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
		public static string deviceModel { get { return "stand-in"; } }
		public static string deviceName { get { return "stand-in"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString (); } }
		public static string graphicsDeviceName { get { return "none"; } }
	}

	public static class Profiler
	{
		public static uint usedHeapSize { get { return (uint)Math.Min (uint.MaxValue, GC.GetTotalMemory (false)); } }
		public static void BeginSample (string name) { }
		public static void EndSample () { }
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
		public static void DeleteKey (string key) { if (Values.Remove (key)) Save (); }
		public static void DeleteAll () { Values.Clear (); Save (); }
	}

	// a fixed seed by default, so that runs repeat
	public static class Random
	{
		static System.Random s_rng = new System.Random (0);
		static int s_seed;
		public static int seed { get { return s_seed; } set { s_seed = value; s_rng = new System.Random (value); } }
		public static void InitState (int value) { seed = value; }
		public static int Range (int min, int max) { return max <= min ? min : s_rng.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)s_rng.NextDouble () * (max - min); }
		public static float value { get { return (float)s_rng.NextDouble (); } }
		public static Vector2 insideUnitCircle { get { float a = Range (0f, Mathf.PI * 2f), r = Mathf.Sqrt (value); return new Vector2 (Mathf.Cos (a) * r, Mathf.Sin (a) * r); } }
		public static Vector3 onUnitSphere { get { Vector3 v; do v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f)); while (v.sqrMagnitude > 1f || v.sqrMagnitude < 1e-6f); return v.normalized; } }
		public static Vector3 insideUnitSphere { get { return onUnitSphere * Mathf.Pow (value, 1f / 3f); } }
		public static Quaternion rotation { get { return Quaternion.Euler (Range (0f, 360f), Range (0f, 360f), Range (0f, 360f)); } }
	}
}
