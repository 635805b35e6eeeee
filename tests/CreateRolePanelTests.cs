using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CreateRolePanelTests
	{
		const string Panel = "UI Root (2D)/Camera/Anchor/windowUI/CreateRolePanelPanel/CreateRolePanel";

		// The Player (with its game server stand-in, whose new role has no name) plays the start up
		// to the naming of the role, whose panel shows the stand-in's random name; the typed names go
		// through the panel's input and its button.
		[Fact]
		public void BackslashIsRefusedWithTheAlertAndAPlainNameIsSent ()
		{
			Stage.Reset ();
			TcpListener free = new TcpListener (IPAddress.Loopback, 0);
			free.Start ();
			Environment.SetEnvironmentVariable ("GAME_SERVER_PORT", ((IPEndPoint)free.LocalEndpoint).Port.ToString ());
			free.Stop ();
			ServerConfig.initLocalTest ();
			Environment.SetEnvironmentVariable ("GAME_DATA_PATH", Stage.DataDir);
			Environment.SetEnvironmentVariable ("GAME_PERSISTENT_PATH", Stage.DataDir);
			Application.SetPaths (null, null);
			string script = Path.GetTempFileName ();
			File.WriteAllLines (script, new[] {
				"wait 10", "click UI Root (2D)/Camera/Anchor/Panel/ServerList/gameObject/gameObject/start", "wait 10",
				"show " + Panel + "/roleNameInput",
				"type " + Panel + "/roleNameInput \\", "click " + Panel + "/Button/ConfirmButton", "wait 0.5",
				"show UI Root (2D)/Camera/Anchor/OperateAlert",
				"type " + Panel + "/roleNameInput hero1", "click " + Panel + "/Button/ConfirmButton", "wait 1",
				"show UI Root (2D)/Camera/Anchor/windowUI", "quit" });
			TextWriter stdout = Console.Out;
			StringWriter output = new StringWriter ();
			Console.SetOut (output);
			try {
				Player.Program.Main (new[] { "--script", script });
			} finally {
				Console.SetOut (stdout);
				File.Delete (script);
			}
			// what each command printed, by its place in the script (the server's log lines come from
			// its own thread, at most a command late)
			string[] shown = output.ToString ().Split ("\n> ");

			string randomName = JsonDocument.Parse (File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50100003.json"))).RootElement.GetProperty ("reply").GetProperty ("name").GetString ();
			Assert.Contains (Panel + "/roleNameInput/label  label \"" + randomName + "\"", shown [4]);
			Assert.Contains ("OperateAlert/gameObject  label \"[ffee02]所输名字包含空格或非法字符，请重新输入[-]\"", shown [8]);
			Assert.DoesNotContain ("11400332", string.Join ("", shown, 0, 9));
			Assert.Contains ("11400332 {\"role_name\":\"hero1\"}", shown [10] + shown [11]);
			Assert.DoesNotContain ("CreateRolePanel", shown [12]);
		}
	}
}
