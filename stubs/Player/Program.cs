// Plays the engine's part as host: starts the game server stand-in and the center server stand-in
// (its replies from the same data folder), sets the platform and the data paths, creates what each
// scene the game loads holds (Scenes.cs), runs frames and reads typed commands.
//
//   dotnet run --project stubs/Player [-- --script FILE]
//
// Commands (one a line, from standard input or from the script; end of input quits):
//   click PATH        a click on the object (NGUI: UICamera.Click); in a PATH, "name#N" is the
//                     N-th child of that name (from 1); on an object of the world (not under a
//                     UI camera), a finger's tap: the mouse pressed for one frame at the main
//                     camera's screen point of its box collider's center, no widget under it
//   type PATH TEXT    clicks the input field and types the text into it (UICamera.Type)
//   key NAME          a key press (a KeyCode name: Return, Escape, Backspace, ...); modifiers held
//                     with it go before it with "+": key LeftShift+T
//   hold PATH DX DY SECONDS
//                     the finger goes down on the object at its screen point (UICamera.Press,
//                     Input.mousePosition), one frame runs, it moves by DX, DY screen pixels (y up)
//                     and stays there for the frames of that game time, then comes up (one frame)
//   wait SECONDS      runs the frames of that game time
//   show [PATH]       the active UI tree under the path (all roots without): paths, label texts,
//                     sprite names, input values; [click] marks what takes clicks
//   quit
// After click, type and key one frame runs. Settings: GAME_SERVER_PORT (default 7100),
// GAME_CENTER_PORT (the center server stand-in's, default 7101), UNITY_PLATFORM (default
// Android), GAME_DATA_PATH / GAME_PERSISTENT_PATH (default: the data folder of the checkout, found
// from the current directory or the program's folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		// real time given to each frame of a wait, so that the server's answers come in between frames
		const int FrameSleepMs = 2;

		static bool quit;
		static GameServer.RunningServer server;
		// false once the answers stopped coming (a connection closed with a request unanswered)
		static bool settling;
		static TextWriter output = Console.Out;

		public static int Main (string[] args)
		{
			Console.OutputEncoding = Encoding.UTF8;
			string script = null;
			for (int i = 0; i < args.Length; i++)
				if (args [i] == "--script" && i + 1 < args.Length)
					script = args [++i];
			return Run (script != null ? new StreamReader (script, Encoding.UTF8) : Console.In, Console.Out);
		}

		// the game server stand-in and the first scene, then the commands, one a line, until quit or
		// their end; the Player's lines and the stand-in's log go to output
		public static int Run (TextReader input, TextWriter output)
		{
			Program.output = output;
			quit = false;
			int port = ServerConfig.gamePort;
			using (server = GameServer.Server.Start (port, GameServer.Server.DefaultDataDir, output))
			using (new GameServer.CenterServer (ServerConfig.centerPort, server.DataDir, output)) {
				settling = true;
				output.WriteLine ("player: game server stand-in on 127.0.0.1:" + server.Port + ", center server stand-in on " + ServerConfig.center_server);
				SetPaths ();
				Application.levelLoader = Scenes.Load;
				Application.quitHandler = () => quit = true;

				// the first scene, as the engine loads it at launch
				Application.LoadLevel ("SDKLogo");
				EngineLoop.Frame ();

				string line;
				while (!quit && (line = input.ReadLine ()) != null) {
					line = line.Trim ();
					if (line.Length == 0 || line.StartsWith ("#"))
						continue;
					output.WriteLine ("> " + line);
					Run (line);
				}
			}
			output.WriteLine ("player: quit");
			return 0;
		}

		// the data folder of the checkout (data/shushanResources) for the package and the phone's storage
		static void SetPaths ()
		{
			if (!string.IsNullOrEmpty (Environment.GetEnvironmentVariable ("GAME_DATA_PATH")))
				return;
			foreach (string start in new string[] { Directory.GetCurrentDirectory (), AppContext.BaseDirectory }) {
				for (DirectoryInfo dir = new DirectoryInfo (start); dir != null; dir = dir.Parent) {
					string data = Path.Combine (dir.FullName, "data");
					if (Directory.Exists (Path.Combine (data, "shushanResources"))) {
						string persistent = Environment.GetEnvironmentVariable ("GAME_PERSISTENT_PATH");
						Application.SetPaths (data, string.IsNullOrEmpty (persistent) ? data : persistent);
						return;
					}
				}
			}
		}

		static void Run (string line)
		{
			string[] parts = line.Split (new char[] { ' ' }, 2);
			string cmd = parts [0];
			string rest = parts.Length > 1 ? parts [1].Trim () : "";
			switch (cmd) {
			case "click": {
					GameObject go = Find (rest);
					if (go != null && !(InWorld (go) ? Tap (go) : UICamera.Click (go)))
						output.WriteLine ("player: " + rest + " takes no click");
					Frames (1);
					break;
				}
			case "type": {
					// the path ends where the text begins: the longest leading part that names an object
					string[] words = rest.Split (' ');
					GameObject go = null;
					int n = words.Length;
					for (; n > 0 && go == null; n--)
						go = GameObject.Find (string.Join (" ", words, 0, n));
					if (go == null) {
						output.WriteLine ("player: no object for " + rest);
						break;
					}
					string text = string.Join (" ", words, n + 1, words.Length - n - 1);
					if (!UICamera.Type (go, text))
						output.WriteLine ("player: " + go.name + " takes no text");
					Frames (1);
					break;
				}
			case "key": {
					// NAME, or modifiers held with it: LeftShift+T
					string[] names = rest.Split ('+');
					KeyCode[] keys = new KeyCode [names.Length];
					int bad = -1;
					for (int i = 0; i < names.Length && bad < 0; i++)
						if (!Enum.TryParse (names [i], true, out keys [i]))
							bad = i;
					if (bad >= 0) {
						output.WriteLine ("player: no key " + names [bad]);
						break;
					}
					KeyCode key = keys [keys.Length - 1];
					for (int i = 0; i < keys.Length - 1; i++)
						Input.SetKey (keys [i], true);
					Input.SetKeyDown (key);
					UICamera.Key (key);
					// held, the modifiers are still down in the frame where the key comes up
					Frames (keys.Length > 1 ? 2 : 1);
					for (int i = 0; i < keys.Length - 1; i++)
						Input.SetKey (keys [i], false);
					break;
				}
			case "hold": {
					// PATH DX DY SECONDS: the path is all but the last three words
					string[] words = rest.Split (' ');
					float[] numbers = new float [3];
					for (int i = 0; i < 3; i++)
						if (words.Length < 4 || !float.TryParse (words [words.Length - 3 + i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out numbers [i])) {
							output.WriteLine ("player: hold PATH DX DY SECONDS");
							return;
						}
					GameObject go = Find (string.Join (" ", words, 0, words.Length - 3));
					if (go == null)
						break;
					// the UI's origin is the screen's middle, one UI unit a pixel
					Vector3 down = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0) + go.transform.position;
					Input.SetMousePosition (down);
					if (!UICamera.Press (go, true)) {
						output.WriteLine ("player: " + rest + " takes no press");
						break;
					}
					Frames (1);
					Input.SetMousePosition (down + new Vector3 (numbers [0], numbers [1], 0));
					Frames (Math.Max (1, (int)Math.Ceiling (numbers [2] / EngineLoop.FrameStep - 1e-4)));
					UICamera.Press (go, false);
					Frames (1);
					break;
				}
			case "wait": {
					float seconds;
					if (!float.TryParse (rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
						seconds = 1f;
					Frames (Math.Max (1, (int)Math.Ceiling (seconds / EngineLoop.FrameStep - 1e-4)));
					break;
				}
			case "show":
				Show (rest);
				break;
			case "quit":
				quit = true;
				break;
			default:
				output.WriteLine ("player: commands are click PATH, type PATH TEXT, key NAME, hold PATH DX DY SECONDS, wait SECONDS, show [PATH], quit");
				break;
			}
		}

		// not under a UI camera: an object of the world
		static bool InWorld (GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.GetComponent<UICamera> () != null)
					return false;
			return true;
		}

		// a finger on the object's box collider: the mouse goes down (for the next frame) at the main
		// camera's screen point of the box's center, on no widget
		static bool Tap (GameObject go)
		{
			BoxCollider box = go.GetComponent<BoxCollider> ();
			Camera camera = Camera.main;
			if (box == null || !box.enabled || camera == null)
				return false;
			Input.SetMousePosition (camera.WorldToScreenPoint (go.transform.TransformPoint (box.center)));
			UICamera.hoveredObject = null;
			Input.SetKeyDown (KeyCode.Mouse0);
			return true;
		}

		static GameObject Find (string path)
		{
			GameObject go = path.IndexOf ('#') < 0 ? GameObject.Find (path) : FindNth (path);
			if (go == null)
				output.WriteLine ("player: no object " + path);
			return go;
		}

		// a part "name#N" of a path is the N-th active child of that name (from 1), for siblings
		// that share a name
		static GameObject FindNth (string path)
		{
			string[] parts = path.Split ('/');
			GameObject go = GameObject.Find (parts [0]);
			for (int i = 1; i < parts.Length && go != null; i++) {
				string[] nameAt = parts [i].Split ('#');
				int n = nameAt.Length > 1 ? int.Parse (nameAt [1]) : 1;
				GameObject next = null;
				for (int c = 0; c < go.transform.childCount && next == null; c++) {
					GameObject child = go.transform.GetChild (c).gameObject;
					if (child.name == nameAt [0] && child.activeInHierarchy && --n == 0)
						next = child;
				}
				go = next;
			}
			return go;
		}

		static void Frames (int n)
		{
			for (int i = 0; i < n && !quit; i++) {
				Settle ();
				EngineLoop.Frame ();
				Thread.Sleep (FrameSleepMs);
			}
			Settle ();
		}

		// until the stand-in has answered all that the game sent and the game has read all that it
		// answered, and the http loads (the center server's) are answered, so that the replies to
		// what was sent before a frame come in that frame, however busy the machine
		static void Settle ()
		{
			DateTime end = DateTime.UtcNow.AddSeconds (1);
			while (settling && (server.BytesHandled != Interlocked.Read (ref AssemblyCSharp.MainConnection.bytesSent) || server.BytesSent != Interlocked.Read (ref AssemblyCSharp.MainConnection.bytesReceived) || EngineLoop.WebLoads > 0)) {
				if (DateTime.UtcNow > end)
					settling = false;
				Thread.Sleep (1);
			}
		}

		static void Show (string path)
		{
			List<GameObject> roots = new List<GameObject> ();
			if (path.Length > 0) {
				GameObject go = Find (path);
				if (go == null)
					return;
				roots.Add (go);
			} else {
				foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject> ())
					if (go.transform.parent == null)
						roots.Add (go);
			}
			StringBuilder sb = new StringBuilder ();
			foreach (GameObject go in roots)
				Show (go, PathOf (go), sb);
			output.Write (sb.ToString ());
		}

		static string PathOf (GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			return path;
		}

		static void Show (GameObject go, string path, StringBuilder sb)
		{
			if (!go.activeInHierarchy)
				return;
			StringBuilder line = new StringBuilder (path);
			UILabel label = go.GetComponent<UILabel> ();
			if (label != null)
				line.Append ("  label \"" + (label.text ?? "").Replace ("\n", "\\n") + "\"");
			UISprite sprite = go.GetComponent<UISprite> ();
			if (sprite != null)
				line.Append ("  sprite " + sprite.spriteName);
			UIInput input = go.GetComponent<UIInput> ();
			if (input != null)
				line.Append ("  input \"" + input.value + "\"");
			UIEventListener listener = go.GetComponent<UIEventListener> ();
			if ((listener != null && listener.onClick != null) || go.GetComponent<Collider> () != null)
				line.Append ("  [click]");
			sb.AppendLine (line.ToString ());
			for (int i = 0; i < go.transform.childCount; i++) {
				Transform child = go.transform.GetChild (i);
				Show (child.gameObject, path + "/" + child.name, sb);
			}
		}
	}
}
