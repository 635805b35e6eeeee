using System;
using System.IO;
using Xunit;

namespace Tests
{
	// What the Player's settings and keys give the game: its platform, keys.
	public class PlayerTests
	{
		// On a desktop platform the debug keys beside GameLoader run: T alone opens nothing, Shift+T
		// opens the debug window, which shows the player's place from the login's role push.
		[Fact]
		public void ShiftTOpensTheDebugWindowWithThePlayersPlace ()
		{
			string login = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json")).Replace ("\"pixel_x\": 1600", "\"pixel_x\": 800");
			Environment.SetEnvironmentVariable ("UNITY_PLATFORM", "OSXEditor");
			try {
				string[] shown = Stage.PlayWith (new[] { ("50100001.json", login) },
					"key T", "wait 1", "show @windowUI/testPanel", "key LeftShift+T", "wait 1", "show @windowUI/testPanel/test/content");
				Assert.Contains ("player: no object", shown [2]);
				Assert.Contains ("lblPoint  label \"(800.0, 1200.0)\"", shown [5]);
			} finally {
				Environment.SetEnvironmentVariable ("UNITY_PLATFORM", null);
			}
		}
	}
}
