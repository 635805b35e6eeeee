using Xunit;

namespace Tests
{
	// The dungeon and activity modules that reach the game server (arena, open box, boss, world
	// boss, cornucopia, dragon road, AI dungeon ranking), played by the Player from the start with
	// the game server stand-in's reply files.
	public class DungeonModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The arena window asks its data (11407301) and lists the opponents; with no reward yet
		// its reward button takes no click, and clearing the cool time with too little gold gives
		// the code's alert. Fighting one sends its role id, and the reply's role push moves the
		// role into the arena scene (50001), where the fight's panel shows.
		[Fact]
		public void ArenaShowsItsOpponentsAndAFightEntersTheArenaScene ()
		{
			const string Area = "@windowUI/areaPanel/area/content/";
			const string Grid = Area + "dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/challenge", "wait 2",
				"show " + Grid + "cell003/name",
				"click " + Area + "rewardBtn", "click " + Area + "clearCoolTimeBtn", "show @OperateAlert",
				"click " + Grid + "cell003/fightBtn", "wait 3",
				"show @mainUI/mainPanel/FightingInfoPanel/gameObject/persent1");
			Assert.Contains ("11407301 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"Rival\"", shown [4]);
			Assert.Contains ("rewardBtn takes no click", shown [5]);
			Assert.Contains ("label \"[ffee02]101619[-]\"", shown [7]);
			Assert.Contains ("11407304 {\"roleId\":2001}", shown [8] + shown [9]);
			Assert.Contains ("label \"100%\"", shown [10]);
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

		// The boss window asks floor 0 and lists its boss from the reply (through InfoVO); floor
		// 1's boss has no tries left, so its challenge gives the code's alert and sends nothing;
		// floor 0's challenge sends the boss and its floor, and the reply's bosses show in the
		// boss scene's panel after its role push.
		[Fact]
		public void BossFloorListsItsBossesAndTheChallengeEntersTheBossScene ()
		{
			const string Window = "@windowUI/BossMainWindowPanel/BossMainWindow/content/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/bosssystem", "wait 2",
				"show " + Window + "bossPage/dragList/content/myDragScrollList/UIGrid/cell000/name",
				"click " + Window + "floor1", "wait 2", "click " + Window + "bossPage/m_button",
				"show @OperateAlert",
				"click " + Window + "floor0", "wait 2", "click " + Window + "bossPage/m_button", "wait 3",
				"show @mainUI/bottomLeft/bossinfoPanel/content/dragList/content/myDragScrollList/UIGrid/cell000/name");
			Assert.Contains ("11407402 {\"floor\":0}", shown [0] + shown [1]);
			Assert.Contains ("label \"Ox King\"", shown [2]);
			Assert.Contains ("11407402 {\"floor\":1}", shown [3] + shown [4]);
			Assert.Contains ("label \"[ffee02]110511[-]\"", shown [6]);
			Assert.DoesNotContain ("11407404", shown [5] + shown [6] + shown [7]);
			Assert.Contains ("11407404 {\"boss_sort\":1001,\"floor\":3}", shown [9] + shown [10]);
			Assert.Contains ("label \"Ox King Lv.30\"", shown [11]);
		}

		// The world boss activity icon's reply sends the world boss entry, whose role push moves
		// the role into the world boss scene with its damage ranking panel.
		[Fact]
		public void WorldBossEntryMovesIntoItsScene ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/100000001", "wait 3",
				"show @mainUI/mainPanel/FubenRankPanel");
			Assert.Contains ("11407501 {}", shown [0] + shown [1]);
			Assert.Contains ("FubenRankPanel/titleBg5", shown [2]);
		}

		// The dungeon list's cornucopia and dragon road challenges send their entries, whose
		// replies open the dungeons' windows.
		[Fact]
		public void CornucopiaAndDragonRoadEntriesOpenTheirWindows ()
		{
			const string List = "@windowUI/fuBenListPanel/fuBenList/dragList/content/myDragScrollList/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 3",
				"click " + List + "UIGrid/cell000", "wait 1", "click " + List + "gameObject/mybutton#1", "wait 2",
				"show @windowUI/fubenCornucopiaPanel/fubenCornucopia/content",
				"click @windowUI/fubenCornucopiaPanel/frameGo/closeButton", "wait 1",
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 3",
				"click " + List + "UIGrid/cell003", "wait 1", "click " + List + "gameObject/mybutton#1", "wait 2",
				"show @windowUI/fubenDragonRoadPanel/fubenDragonRoad/content");
			Assert.Contains ("11407604 {}", shown [6] + shown [7]);
			Assert.Contains ("content/sBeginGameCor", shown [8]);
			Assert.Contains ("11407702 {}", shown [17] + shown [18]);
			Assert.Contains ("content/sBeginDragonRoad", shown [19]);
		}
	}
}
