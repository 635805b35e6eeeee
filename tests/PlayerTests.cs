using System;
using System.IO;
using Xunit;

namespace Tests
{
	// What the Player's settings and commands give the game: its platform, its reply folder, keys.
	public class PlayerTests
	{
		// On a desktop platform the debug keys beside GameLoader run: T alone opens nothing, Shift+T
		// opens the debug window, which shows the player's place from the role push of a reply
		// folder of one's own (GAME_SERVER_DATA).
		[Fact]
		public void ShiftTOpensTheDebugWindowWithTheReplyFoldersPlace ()
		{
			string data = Directory.CreateTempSubdirectory ("replies").FullName;
			foreach (string file in Directory.GetFiles (Path.Combine (Stage.DataDir, "../stubs/GameServer/data")))
				File.Copy (file, Path.Combine (data, Path.GetFileName (file)));
			string login = Path.Combine (data, "50100001.json");
			File.WriteAllText (login, File.ReadAllText (login).Replace ("\"pixel_x\": 1600", "\"pixel_x\": 800"));
			Environment.SetEnvironmentVariable ("UNITY_PLATFORM", "OSXEditor");
			Environment.SetEnvironmentVariable ("GAME_SERVER_DATA", data);
			try {
				string[] shown = Stage.Play ("key T", "wait 1", "show @windowUI/testPanel", "key LeftShift+T", "wait 1", "show @windowUI/testPanel/test/content");
				Assert.Contains ("player: no object", shown [2]);
				Assert.Contains ("lblPoint  label \"(800.0, 1200.0)\"", shown [5]);
			} finally {
				Environment.SetEnvironmentVariable ("UNITY_PLATFORM", null);
				Environment.SetEnvironmentVariable ("GAME_SERVER_DATA", null);
				Directory.Delete (data, true);
			}
		}
	}
}
