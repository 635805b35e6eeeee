using Xunit;

namespace Tests
{
	public class StartTests
	{
		/// <summary>
		/// The Player's own start (Stage): login, server list, start, the main scene with its HUD,
		/// and the name typed into the naming window sent to the server, whose reply closes the window, shown on the HUD.
		/// </summary>
		[Fact]
		public void StartReachesMainScreenWithTheTypedName ()
		{
			string[] shown = Stage.Play ("show @mainUI", "show @windowUI/CreateRolePanelPanel");
			foreach (string hud in new[] { "mainUI/mainPanel/playerPanel", "mainUI/mainPanel/taskAndTeam", "mainUI/mainPanel/IconPanel", "mainUI/miniMap" })
				Assert.Matches ("(?m)^" + System.Text.RegularExpressions.Regex.Escape ("UI Root (2D)/Camera/Anchor/" + hud) + "(  |$)", shown [0]);
			Assert.Contains ("mainUI/mainPanel/playerPanel/nameLabel  label \"Hero\"", shown [0]);
			Assert.Contains ("no object", shown [1]);
			Assert.Contains ("11400332 {\"role_name\":\"Hero\"}", Stage.Output);
		}
	}
}
