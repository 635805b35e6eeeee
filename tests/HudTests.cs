using Xunit;

namespace Tests
{
	// The main screen's icons, played by the Player from the start with the shipped tables and the
	// game server stand-in's reply files.
	public class HudTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The play drop-down's artifact icon opens the artifact window: the reply (level 1, degree
		// 180) against the table's cumulative thresholds [100, 250] shows 80 of the level's 150.
		[Fact]
		public void ArtifactWindowShowsTheProgressWithinItsLevel ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/artifact", "wait 2",
				"show @windowUI/ArtifactPanel/Artifact/content/propertyPanel/myprogressbar");
			Assert.Contains ("11401701 {}", string.Join ("", shown [2..]));
			Assert.Contains ("myprogressbar/UILabel  label \"80/150\"", shown [4]);
		}

		// The hook icon starts auto-play and stops it again: the setting command hands the hooking
		// state to the icon.
		[Fact]
		public void HookIconTurnsAutoPlayOnAndOff ()
		{
			string[] shown = Stage.Play ("click " + Fun + "hookingOff", "show " + Fun + "hookingOff",
				"click " + Fun + "hookingOff", "show " + Fun + "hookingOff");
			Assert.Contains ("sprite hookingOn", shown [1]);
			Assert.Contains ("sprite hookingOff", shown [3]);
		}
	}
}
