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

		/// <summary>
		/// The server list's announcement button: the window asks the center server stand-in over
		/// HTTP for the notice and shows its reply file's text.
		/// </summary>
		[Fact]
		public void AnnouncementShowsTheCenterServersNotice ()
		{
			string[] shown = Stage.PlayAtServerList (new[] { ("notice.json", "{ \"content\": \"Servers rest at dawn\" }") },
				"click @Panel/serverListpanel2/gameObject/announcement", "wait 1", "show @Panel/gameObject");
			Assert.Contains ("center GET /hhsy/center/api.php?r=notice", Stage.Output);
			Assert.Contains ("gameObject/container/content/gameObject  label \"Servers rest at dawn\"", shown [2]);
		}

		/// <summary>
		/// The sign-in's session check goes to the center server stand-in with the session id
		/// (10001) in its query; the client's log of that address leaves the query out.
		/// </summary>
		[Fact]
		public void SessionCheckLogLeavesOutTheSessionId ()
		{
			Stage.PlayAtServerList (new (string, string)[0]);
			Assert.Contains ("center GET /hhsy/api/check_session.php?10001", Stage.Output);
			Assert.Matches ("(?m)^ServerConfig\\.serverURLhttp://127\\.0\\.0\\.1:\\d+/hhsy/api/check_session\\.php$", Stage.Output);
		}
	}
}
