// Part of the engine stand-in (UnityEngine): loads (WWW, Resources, AssetBundle, TextAsset). Files that exist are read; missing assets are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_bytes;
		public TextAsset () { m_bytes = new byte[0]; }
		internal TextAsset (byte[] bytes, string name) { m_bytes = bytes ?? new byte[0]; this.name = name; }
		public string text { get { return Assets.DecodeText (m_bytes); } }
		public override string ToString () { return text; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	// where the stand-in reads files: the resources folder is GAME_RESOURCES_PATH, or dataPath/Resources
	internal static class Assets
	{
		internal static string ResourcesFolder {
			get {
				string v = Environment.GetEnvironmentVariable ("GAME_RESOURCES_PATH");
				return string.IsNullOrEmpty (v) ? Application.dataPath + "/Resources" : v;
			}
		}
		internal static string DecodeText (byte[] b)
		{
			if (b == null) return "";
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString (b, 3, b.Length - 3);
			return Encoding.UTF8.GetString (b);
		}
		internal static string LastPart (string path)
		{
			if (path == null) return "";
			int q = path.IndexOf ('?');
			if (q >= 0) path = path.Substring (0, q);
			path = path.TrimEnd ('/');
			int s = path.LastIndexOfAny (new[] { '/', '\\' });
			string n = s >= 0 ? path.Substring (s + 1) : path;
			int d = n.LastIndexOf ('.');
			return d > 0 ? n.Substring (0, d) : n;
		}
		// a blank asset of the type asked for
		internal static Object Placeholder (Type type, string name)
		{
			if (type == null || type == typeof (Object) || type == typeof (GameObject)) return PlaceholderPrefab (name);
			if (typeof (Component).IsAssignableFrom (type)) {
				GameObject go = PlaceholderPrefab (name);
				if (type == typeof (Transform)) return go.transform;
				return type.IsAbstract ? null : go.GetComponent (type) ?? go.AddComponent (type);
			}
			if (type == typeof (Texture2D) || type == typeof (Texture)) return Texture2D.Blank (name);
			if (type == typeof (TextAsset)) { TextAsset t = new TextAsset (); t.name = name; return t; }
			if (type == typeof (AudioClip)) { AudioClip c = new AudioClip (); c.name = name; return c; }
			if (type == typeof (Material)) { Material m = new Material ((Shader)null); m.name = name; return m; }
			if (type == typeof (Shader)) return Shader.Find (name);
			if (typeof (Object).IsAssignableFrom (type) && !type.IsAbstract) {
				try { Object o = (Object)Activator.CreateInstance (type, true); o.name = name; return o; } catch (Exception) { }
			}
			return null;
		}
		internal static GameObject PlaceholderPrefab (string name)
		{
			return Scene.MakeAsset (new GameObject (name));
		}
		// an asset made from a file that exists, by its extension
		internal static Object FromFile (string file, Type type)
		{
			byte[] bytes = File.ReadAllBytes (file);
			string name = LastPart (file);
			string ext = Path.GetExtension (file).ToLowerInvariant ();
			bool image = ext == ".png" || ext == ".jpg" || ext == ".jpeg";
			if (type == typeof (TextAsset) || (type == null || type == typeof (Object)) && !image && IsTextExt (ext)) return new TextAsset (bytes, name);
			if (type == typeof (Texture2D) || type == typeof (Texture) || (type == null || type == typeof (Object)) && image) {
				Texture2D t = new Texture2D (2, 2);
				t.LoadImage (bytes);
				t.name = name;
				return t;
			}
			return Placeholder (type, name);
		}
		internal static bool IsArtExt (string ext)
		{
			return ext == ".ab" || ext == ".unity3d" || ext == ".assetbundle" || ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".mp3" || ext == ".ogg" || ext == ".wav";
		}
		static bool IsTextExt (string ext)
		{
			return ext == ".txt" || ext == ".json" || ext == ".bytes" || ext == ".xml" || ext == ".csv" || ext == ".html" || ext == ".htm" || ext == ".yaml" || ext == ".fnt" || ext == ".lan";
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object> ();

		static string FindFile (string path)
		{
			string folder = Assets.ResourcesFolder;
			string full = Path.Combine (folder, path);
			string dir = Path.GetDirectoryName (full);
			if (!Directory.Exists (dir)) return null;
			if (File.Exists (full)) return full;
			string name = Path.GetFileName (full);
			foreach (string f in Directory.GetFiles (dir, name + ".*")) if (Path.GetFileNameWithoutExtension (f) == name) return f;
			return null;
		}
		// a file under the resources folder (any extension) when there is one, else a blank asset of the type
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static Object Load (string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string key = path + "|" + systemTypeInstance;
			if (s_cache.TryGetValue (key, out Object cached) && cached) return cached;
			string file = FindFile (path);
			Object o = file != null ? Assets.FromFile (file, systemTypeInstance) : Assets.Placeholder (systemTypeInstance, Assets.LastPart (path));
			if (file == null) Debug.LogWarning ("Resources.Load: no file for '" + path + "', a blank " + (systemTypeInstance?.Name ?? "asset"));
			if (o != null) s_cache[key] = o;
			return o;
		}
		public static T Load<T> (string path) where T : Object { return Load (path, typeof (T)) as T; }
		public static void UnloadAsset (Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
		internal static void Reset () { s_cache.Clear (); }
	}

	// a bundle file has no readable content here: its assets are blank placeholders named after the
	// bundle; its main object holds a blank atlas and font of the toolkit, an Animator and an Animation, and its blank
	// models have them and every part the code finds in them
	public class AssetBundle : Object
	{
		GameObject m_main;
		readonly List<Object> m_all = new List<Object> ();
		internal AssetBundle (string name)
		{
			this.name = name;
			m_main = Assets.PlaceholderPrefab (name);
			m_main.m_blank = true;
			// NGUI's (loaded by then) blank atlas, which answers every sprite, and font
			foreach (string part in new[] { "UIAtlas", "UIFont" })
				foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies ())
					if (a.GetType (part) is Type t && typeof (Component).IsAssignableFrom (t)) { m_main.AddComponent (t); break; }
			// a model's animation controller and its legacy animation, as the models of the game's bundles have
			m_main.AddComponent<Animator> ();
			m_main.AddComponent<Animation> ();
			m_all.Add (m_main);
			m_all.Add (m_main.transform);
			AudioClip clip = new AudioClip (); clip.name = name; m_all.Add (clip);
			m_all.Add (Texture2D.Blank (name));
			m_all.Add (new TextAsset (new byte[0], name));
		}
		public Object mainAsset { get { return m_main; } }
		public bool Contains (string name) { return true; }
		public Object Load (string name) { return LoadAsset (name, typeof (Object)); }
		public Object Load (string name, Type type) { return LoadAsset (name, type); }
		public Object LoadAsset (string name, Type type)
		{
			foreach (Object o in m_all) if (o.name == name && type.IsInstanceOfType (o)) return o;
			Object p = Assets.Placeholder (type == typeof (Object) ? null : type, name);
			if (p is GameObject model) { model.m_blank = true; model.AddComponent<Animator> (); }
			if (p != null) m_all.Add (p);
			return p;
		}
		public Object[] LoadAll () { return m_all.ToArray (); }
		public void Unload (bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) foreach (Object o in m_all) o.m_destroyed = true; }
	}

	// file:// and plain paths read the file at once; jar:file://A!/B reads A/B; missing data files
	// give an error string, missing art files a blank one; these are done at once (isDone, progress 1).
	// http(s) addresses are fetched with a GET in the background, as the engine does: isDone turns
	// true when the answer is in; a failed one (no answer, or a status other than 2xx) sets error.
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient ();
		// http fetches not yet answered (EngineLoop.WebLoads)
		internal static int s_inFlight;

		byte[] m_bytes;
		string m_error;
		volatile bool m_done = true;
		AssetBundle m_bundle;
		Texture2D m_texture;

		// the bytes of a blank art file: a transparent 2x2 PNG
		static readonly byte[] BlankImage = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAYAAABytg0kAAAAC0lEQVR4nGNgQAcAABIAAXfx+gAAAAAASUVORK5CYII=");

		public WWW (string url) { this.url = url; Fetch (); }

		public string url { get; private set; }
		// null until done: set with the bytes before isDone turns true
		public string error { get { return m_done ? m_error : null; } private set { m_error = value; } }
		public bool isDone { get { return m_done; } }
		public float progress { get { return m_done ? 1f : 0f; } }
		public int bytesDownloaded { get { return m_bytes == null ? 0 : m_bytes.Length; } }
		public int size { get { return bytesDownloaded; } }
		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;
		public byte[] bytes { get { return m_bytes ?? new byte[0]; } }
		public string text { get { return m_bytes == null ? "" : Assets.DecodeText (m_bytes); } }
		public Texture2D texture {
			get {
				if (m_texture == null) {
					m_texture = Texture2D.Blank (Assets.LastPart (url));
					if (m_bytes != null) m_texture.LoadImage (m_bytes);
				}
				return m_texture;
			}
		}
		public AssetBundle assetBundle {
			get {
				if (m_bundle == null && error == null) m_bundle = new AssetBundle (Assets.LastPart (url));
				return m_bundle;
			}
		}
		public void Dispose () { }

		// the file the url names, or null (http and the like)
		internal static string LocalPath (string url)
		{
			if (string.IsNullOrEmpty (url)) return null;
			string u = url;
			int q = u.IndexOf ('?');
			if (q >= 0 && !u.StartsWith ("file:", StringComparison.OrdinalIgnoreCase) && !u.StartsWith ("jar:", StringComparison.OrdinalIgnoreCase)) u = u.Substring (0, q);
			if (u.StartsWith ("jar:file://", StringComparison.OrdinalIgnoreCase)) {
				u = u.Substring ("jar:file://".Length);
				int bang = u.IndexOf ("!/");
				return bang >= 0 ? u.Substring (0, bang) + "/" + u.Substring (bang + 2) : u;
			}
			if (u.StartsWith ("file://", StringComparison.OrdinalIgnoreCase)) {
				u = u.Substring ("file://".Length);
				if (u.StartsWith ("/") && u.Length > 2 && u[2] == ':') u = u.Substring (1);
				if (q >= 0) { int q2 = u.IndexOf ('?'); if (q2 >= 0) u = u.Substring (0, q2); }
				return Uri.UnescapeDataString (u);
			}
			if (u.Contains ("://")) return null;
			return u;
		}
		void Fetch ()
		{
			string path = LocalPath (url);
			if (path == null) {
				m_done = false;
				System.Threading.Interlocked.Increment (ref s_inFlight);
				Task.Run (Get);
				return;
			}
			try {
				if (File.Exists (path)) { m_bytes = File.ReadAllBytes (path); return; }
				// missing art (a picture, a bundle, a sound) loads as a blank placeholder; missing data is an error
				if (Assets.IsArtExt (Path.GetExtension (path).ToLowerInvariant ())) { m_bytes = BlankImage; return; }
				error = "404 Not Found: " + path;
			} catch (Exception e) {
				error = e.Message;
			}
			Debug.LogWarning ("WWW: " + error);
		}
		async Task Get ()
		{
			try {
				using (HttpResponseMessage answer = await s_http.GetAsync (url)) {
					byte[] body = await answer.Content.ReadAsByteArrayAsync ();
					if (answer.IsSuccessStatusCode) m_bytes = body;
					else m_error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			} catch (Exception e) {
				m_error = e.Message;
			}
			if (m_error != null) Debug.LogWarning ("WWW: " + m_error + " (" + url + ")");
			m_done = true;
			System.Threading.Interlocked.Decrement (ref s_inFlight);
		}
	}
}
