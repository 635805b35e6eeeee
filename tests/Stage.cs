using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using AssemblyCSharp;
using UnityEngine;

namespace Tests
{
	/// <summary>
	/// What the Player and the main scene give the game, for tests: a clean scene and framework, the
	/// UI root the windows look up, the data folder, and frames that drive loads and frame timers as
	/// GameLoader.Update does.
	/// </summary>
	static class Stage
	{
		/// <summary>The checkout's data folder (found from this file's place at build time).</summary>
		public static readonly string DataDir = Path.GetFullPath (Path.Combine (Path.GetDirectoryName (SourceFile ()), "../data"));

		static string SourceFile ([CallerFilePath] string path = "") { return path; }

		public static void Reset ()
		{
			ConnectionManager.getManager ().getMainConnection ().close ();
			MsgUtil.removeAllEventListener ();
			EngineLoop.Reset ();
			FrameTimerManager.clear ();
			ModuleConfig.getInstance ().reset ();
			AppFacade.reset ();
		}

		/// <summary>
		/// UI Root (2D)/Camera/Anchor with mainUI and windowUI, as the main scene holds them, and the
		/// shared atlases as the update scene leaves them when their art is missing (no sprites).
		/// </summary>
		public static GameObject UIRoot ()
		{
			MyUISettings.atlas = new GameObject ("common").AddComponent<UIAtlas> ();
			// the item icons' table, as the update scene leaves it when its file is missing
			ToolIconUtil.setData ("");
			MyUISettings.atlas2 = new GameObject ("common2").AddComponent<UIAtlas> ();
			MyUISettings.atlas3 = new GameObject ("common3").AddComponent<UIAtlas> ();
			MyUISettings.number = new GameObject ("number").AddComponent<UIAtlas> ();
			GameObject root = new GameObject ("UI Root (2D)");
			root.layer = 8;
			GameObject camera = Child (root, "Camera");
			camera.AddComponent<Camera> ();
			camera.AddComponent<UICamera> ();
			GameObject anchor = Child (camera, "Anchor");
			Child (anchor, "mainUI");
			Child (anchor, "windowUI");
			return anchor;
		}

		static GameObject Child (GameObject parent, string name)
		{
			GameObject go = new GameObject (name);
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
			return go;
		}

		/// <summary>The main connection, pointed by its setting (GAME_SERVER_PORT) at the port, as the login connects it.</summary>
		public static IMainConnection Connect (int port)
		{
			Environment.SetEnvironmentVariable ("GAME_SERVER_PORT", port.ToString ());
			ServerConfig.initLocalTest ();
			IMainConnection con = ConnectionManager.getManager ().getMainConnection ();
			if (!con.connect ("", 0))
				throw new InvalidOperationException ("no connection to port " + port);
			return con;
		}

		public static void Frames (int n)
		{
			for (int i = 0; i < n; i++) {
				EngineLoop.Frame ();
				LoadManager.getInstance ().OnFrame ();
				FrameTimerManager.frameHandle ();
			}
		}

		/// <summary>Frames until the condition holds (the server's answers come on other threads), at most 5 s.</summary>
		public static bool FramesUntil (Func<bool> done)
		{
			DateTime end = DateTime.UtcNow.AddSeconds (5);
			while (!done () && DateTime.UtcNow < end) {
				Frames (1);
				System.Threading.Thread.Sleep (2);
			}
			return done ();
		}

		const string Anchor = "UI Root (2D)/Camera/Anchor/";

		// the game's own assemblies (the Player, src, the stand-ins, the packages) loaded anew, so a
		// play begins on fresh static state as in a new process; the framework's are shared
		class FreshLoad : System.Runtime.Loader.AssemblyLoadContext
		{
			protected override System.Reflection.Assembly Load (System.Reflection.AssemblyName name)
			{
				string file = Path.Combine (AppContext.BaseDirectory, name.Name + ".dll");
				return File.Exists (file) && !name.Name.StartsWith ("System.") ? LoadFromAssemblyPath (file) : null;
			}
		}

		/// <summary>
		/// The Player (with its game server stand-in on a free port), in a fresh load, logs in and names
		/// the role, then plays the commands ("@" stands for UI Root (2D)/Camera/Anchor/); what each
		/// command printed, by its place in the commands (the server's log lines come at most a command
		/// late).
		/// </summary>
		public static string[] Play (params string[] commands)
		{
			return PlayAs ("Hero", commands);
		}

		/// <summary>The same, with the role named roleName (the stand-in answers some names in their own way).</summary>
		public static string[] PlayAs (string roleName, params string[] commands)
		{
			return PlayAs (roleName, new (string, string)[0], commands);
		}

		/// <summary>
		/// The same, the game server stand-in answering from the reply files that the test writes
		/// (file name, its JSON) over its own: the values a test looks for are the test's own.
		/// </summary>
		public static string[] PlayWith ((string file, string json)[] replies, params string[] commands)
		{
			return PlayAs ("Hero", replies, commands);
		}

		/// <summary>
		/// The same, the commands played on the login's server list, before "start" (no role logs in).
		/// </summary>
		public static string[] PlayAtServerList ((string file, string json)[] replies, params string[] commands)
		{
			return PlayAs (null, replies, commands);
		}

		public static string[] PlayAs (string roleName, (string file, string json)[] replies, params string[] commands)
		{
			Environment.SetEnvironmentVariable ("GAME_SERVER_DATA", null);
			string folder = Directory.CreateTempSubdirectory ("replies").FullName;
			foreach (string file in Directory.GetFiles (GameServer.Server.DefaultDataDir))
				File.Copy (file, Path.Combine (folder, Path.GetFileName (file)));
			foreach ((string file, string json) in replies)
				File.WriteAllText (Path.Combine (folder, file), json);
			Environment.SetEnvironmentVariable ("GAME_SERVER_DATA", folder);
			try {
				return Run (roleName, commands);
			} finally {
				Environment.SetEnvironmentVariable ("GAME_SERVER_DATA", null);
				Directory.Delete (folder, true);
			}
		}

		/// <summary>
		/// A reply file's JSON with the reply's fields and a role push that moves the role into the
		/// scene; role adds fields to the role push, pushes adds pushes after it.
		/// </summary>
		public static string EnterScene (int scene, string reply = "{}", string role = "", string pushes = "")
		{
			return "{ \"reply\": " + reply + ", \"pushes\": [ { \"id\": 80400101, \"body\": { \"role_id\": 1001, \"name\": \"Hero\", \"level\": 1, \"sex\": 1, \"career\": 1, \"scene_id\": " + scene
				+ ", \"server_id\": 1, \"pixel_x\": 1600, \"pixel_y\": 1200, \"toward\": 90, \"blood\": 500, \"max_blood\": 500, \"magic\": 200, \"max_magic\": 200, \"speed\": 250" + role + " } }" + pushes + " ] }";
		}

		/// <summary>All that the last play printed, the login and the naming included.</summary>
		public static string Output;

		// free ports of this machine, one apart from the other, for the settings of those names
		static void FreePorts (params string[] settings)
		{
			List<System.Net.Sockets.TcpListener> free = new List<System.Net.Sockets.TcpListener> ();
			foreach (string setting in settings) {
				free.Add (new System.Net.Sockets.TcpListener (System.Net.IPAddress.Loopback, 0));
				free [free.Count - 1].Start ();
				Environment.SetEnvironmentVariable (setting, ((System.Net.IPEndPoint)free [free.Count - 1].LocalEndpoint).Port.ToString ());
			}
			foreach (System.Net.Sockets.TcpListener l in free)
				l.Stop ();
		}

		// roleName null: the commands come on the server list
		static string[] Run (string roleName, string[] commands)
		{
			FreePorts ("GAME_SERVER_PORT", "GAME_CENTER_PORT");
			Environment.SetEnvironmentVariable ("GAME_DATA_PATH", DataDir);
			Environment.SetEnvironmentVariable ("GAME_PERSISTENT_PATH", DataDir);
			List<string> lines = roleName == null ? new List<string> { "wait 10" } : new List<string> { "wait 10", "click @Panel/serverListpanel2/gameObject/gameObject/start", "wait 5",
				"type @windowUI/CreateRolePanelPanel/CreateRolePanel/roleNameInput " + roleName,
				"click @windowUI/CreateRolePanelPanel/CreateRolePanel/Button/ConfirmButton", "wait 2" };
			lines.AddRange (commands);
			lines.Add ("quit");
			StringWriter output = new StringWriter ();
			System.Reflection.MethodInfo run = new FreshLoad ().LoadFromAssemblyName (new System.Reflection.AssemblyName ("Player")).GetType ("Player.Program").GetMethod ("Run");
			// the engine stand-in's log (exceptions included) goes to the same output
			TextWriter error = Console.Error;
			Console.SetError (TextWriter.Synchronized (output));
			try {
				run.Invoke (null, new object[] { new StringReader (string.Join ("\n", lines).Replace ("@", Anchor)), TextWriter.Synchronized (output) });
			} finally {
				Console.SetError (error);
			}
			Output = output.ToString ();
			string[] shown = Output.Split ("\n> ");
			return shown [(shown.Length - commands.Length - 1)..];
		}
	}
}
