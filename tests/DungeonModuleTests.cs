using Xunit;

namespace Tests
{
	// The dungeon and activity modules that reach the game server (arena, open box, boss, world
	// boss, cornucopia, dragon road, AI dungeon ranking), played by the Player from the start with
	// the game server stand-in's reply files.
	public class DungeonModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The arena window asks its data (11407301) and lists the opponents; fighting one sends its
		// role id, and the reply's role push moves the role into the arena scene (50001), where the
		// fight's panel shows.
		[Fact]
		public void ArenaShowsItsOpponentsAndAFightEntersTheArenaScene ()
		{
			const string Grid = "@windowUI/areaPanel/area/content/dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/challenge", "wait 2",
				"show " + Grid + "cell003/name",
				"click " + Grid + "cell003/fightBtn", "wait 3",
				"show @mainUI/mainPanel/FightingInfoPanel/gameObject/persent1");
			Assert.Contains ("11407301 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"Rival\"", shown [4]);
			Assert.Contains ("11407304 {\"roleId\":2001}", shown [5] + shown [6]);
			Assert.Contains ("label \"100%\"", shown [7]);
		}

		// The activity push of the daily task's reply opens the box window of activity 100000022,
		// which asks its info with that id; opening a box sends the id and shows the reply's score.
		[Fact]
		public void OpenBoxSendsItsActivityAndShowsTheScore ()
		{
			const string Box = "@windowUI/OPENBOXPanel/OPENBOX/content/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/dailyTask",
				"click @windowUI/DailyTaskWindowPanel/DailyTaskWindow/content/ButtonList/content/102", "wait 2",
				"click " + Box + "openBtn", "wait 1", "show " + Box + "score");
			Assert.Contains ("11407201 {\"activity_id\":100000022}", shown [0] + shown [1]);
			Assert.Contains ("11407202 {\"activity_id\":100000022}", shown [3]);
			Assert.Contains ("score  label \"50\"", shown [5]);
		}

		// The timed challenge's rank button asks the single runs' ranking (flag 0) and the list
		// shows the reply's rows.
		[Fact]
		public void AIDungeonRankingSendsItsFlagAndListsTheRows ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/aiFuben", "wait 2",
				"click @windowUI/aiFuBenPanel/aiFuBen/content/rankButton", "wait 2",
				"show @windowUI/aiFuBenRankPanel/aiFuBenRank/content/dragList/content/myDragScrollList/UIGrid/cell000/info");
			Assert.Contains ("11407801 {\"flag\":0}", shown [4] + shown [5]);
			Assert.Contains ("label \"Rival  105305  01:35\"", shown [6]);
		}
	}
}
