using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		static string Checkout ([CallerFilePath] string path = "") { return Path.GetFullPath (Path.Combine (Path.GetDirectoryName (path), "..")); }

		const string Anchor = "UI Root (2D)/Camera/Anchor/";

		// the game's own assemblies (the Player, src, the stand-ins, the packages) loaded anew, so the
		// start begins on fresh static state as in a new process; the framework's are shared
		class FreshLoad : AssemblyLoadContext
		{
			protected override Assembly Load (AssemblyName name)
			{
				string file = Path.Combine (AppContext.BaseDirectory, name.Name + ".dll");
				return File.Exists (file) && !name.Name.StartsWith ("System.") ? LoadFromAssemblyPath (file) : null;
			}
		}

		/// <summary>
		/// The Player's own start with its script's commands: login, server list, start, the main
		/// scene with its HUD, the random name asked for, and the name typed into the naming window
		/// sent to the server.
		/// </summary>
		[Fact]
		public void ScriptReachesMainScreenAndSendsTypedName ()
		{
			string data = Path.Combine (Checkout (), "data");
			TcpListener free = new TcpListener (IPAddress.Loopback, 0);
			free.Start ();
			string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString ();
			free.Stop ();
			string[] settings = { "GAME_SERVER_PORT", port, "GAME_DATA_PATH", data, "GAME_PERSISTENT_PATH", data };
			string[] before = new string[settings.Length / 2];
			for (int i = 0; i < before.Length; i++) {
				before [i] = Environment.GetEnvironmentVariable (settings [2 * i]);
				Environment.SetEnvironmentVariable (settings [2 * i], settings [2 * i + 1]);
			}

			StringWriter output = new StringWriter ();
			try {
				MethodInfo run = new FreshLoad ().LoadFromAssemblyName (new AssemblyName ("Player")).GetType ("Player.Program").GetMethod ("Run");
				using (StreamReader script = new StreamReader (Path.Combine (Checkout (), "stubs/Player/scripts/start.txt")))
					run.Invoke (null, new object[] { script, TextWriter.Synchronized (output) });
			} finally {
				for (int i = 0; i < before.Length; i++)
					Environment.SetEnvironmentVariable (settings [2 * i], before [i]);
			}
			string log = output.ToString ();

			// the script's show commands list the active objects, one a line
			foreach (string hud in new[] { "mainUI/mainPanel/playerPanel", "mainUI/mainPanel/taskAndTeam", "mainUI/mainPanel/IconPanel", "mainUI/miniMap" })
				Assert.Matches (new Regex ("^" + Regex.Escape (Anchor + hud) + "(  |$)", RegexOptions.Multiline), log);
			Assert.Contains (Anchor + "mainUI/mainPanel/playerPanel/nameLabel  label \"Hero\"", log);
			Assert.Contains ("10100003 {}", log);
			Assert.Contains ("11400332 {\"role_name\":\"Hero\"}", log);
		}
	}
}
