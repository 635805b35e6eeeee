using Xunit;

namespace Tests
{
	// The dungeons from the start (the list, the mop-up, the team dungeon, the magic tower, the
	// arena, the open box, the AI dungeon's ranking, the boss floors, the world boss, cornucopia and
	// dragon road), each answered by the reply files the test writes where it looks for a value.
	public class DungeonModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";
		const string List = "@windowUI/fuBenListPanel/fuBenList/";

		/// <summary>The login's reply with the role's VIP type.</summary>
		static string LoginWithVip (int vip)
		{
			return System.IO.File.ReadAllText (System.IO.Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json")).Replace ("\"vip_type\": 0", "\"vip_type\": " + vip);
		}

		// The dungeon list (10400918) shows each dungeon's tries left from the reply, and, told its
		// cells are made, picks the first. Opened again from the friend window's strength link (at
		// 22000, its own page), its first tab's cells made, it hands on the dungeon picked
		// (sClickFuben): the cornucopia's grade panel with its rank button under the first cell.
		[Fact]
		public void DungeonListShowsTheTriesLeft ()
		{
			const string Friend = "@windowUI/friendPanel/friend/tabbed/contents/FriendPanel/";
			string[] shown = Stage.PlayWith (new[] { ("50400918.json", "{ \"reply\": { \"curr_strength\": 10, \"script_list\": [ { \"is_open\": 1, \"left_times\": 4, \"script_sort\": 20001 }, { \"is_open\": 1, \"left_times\": 7, \"script_sort\": 20200 } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 3",
				"show " + List + "dragList/content/myDragScrollList/UIGrid",
				"click " + List + "dragList/content/myDragScrollList/UIGrid/cell000", "wait 1",
				"click @windowUI/fuBenListPanel/frameGo/closeButton", "wait 1",
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + Friend + "btnAutoGet", "wait 1",
				"click " + Friend + "lblDes", "wait 3",
				"click " + List + "content/ButtonList/content/20500", "wait 1",
				"show " + List + "dragList/content/myDragScrollList/gameObject");
			Assert.Contains ("10400918 {}", shown [2] + shown [3]);
			Assert.Contains ("cell000/left  label \"4\"", shown [4]);
			Assert.Contains ("cell000/select  sprite", shown [4]);
			Assert.Contains ("cell001/name  label \"North\"", shown [4]);
			Assert.Contains ("cell001/left  label \"7\"", shown [4]);
			Assert.Contains ("gameObject/mybutton/label  label \"102382\"", shown [21]);
		}

		// The demon tower's mop-up (a VIP role) asks the mop-ups left for dungeon 20300; the reply
		// (two left) opens the mop-up window, which sends the mop-up.
		[Fact]
		public void MopUpAsksTheTimesLeftAndSweeps ()
		{
			string[] shown = Stage.PlayWith (new[] { ("50100001.json", LoginWithVip (101)), ("50400912.json", "{ \"reply\": { \"left_times\": 2 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/zhanyaofengmo", "wait 2",
				"click @windowUI/fuBenZhanYaoPanel/fuBenZhanYao/content/mybutton", "wait 2",
				"show @windowUI/fuBenMopupPanel/fuBenMopup/content");
			Assert.Contains ("10400912 {\"script_sort\":20300}", shown [4] + shown [5]);
			Assert.Contains ("11401202 {\"script_sort\":20300}", shown [4] + shown [5]);
			Assert.Contains ("mybutton/label  label \"102315\"", shown [6]);
		}

		// The dragon den's team button asks its team (10100401, dungeon 22000); the window lists
		// the reply's members, and its leader's start sends the entry of its grade (22001).
		[Fact]
		public void TeamDungeonListsTheTeamAndItsLeaderStarts ()
		{
			const string Team = "@windowUI/fuBenTeamPanel/fuBenTeam/content/";
			string[] shown = Stage.PlayWith (new[] { ("50100401.json", "{ \"reply\": { \"leader_id\": 1001, \"team_state\": 1, \"mem_list\": [ "
				+ "{ \"role_id\": 1001, \"role_name\": \"Hero\", \"role_level\": 1, \"role_career\": 1, \"role_force\": 100 }, "
				+ "{ \"role_id\": 1002, \"role_name\": \"Ally\", \"role_level\": 3, \"role_career\": 2, \"role_force\": 250 } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 2",
				"click " + List + "content/ButtonList/content/22000", "wait 1",
				"click " + List + "gameObject/mybutton#1", "wait 2", "show " + Team,
				"click " + Team + "mybutton#2", "wait 1");
			Assert.Contains ("10100401 {\"fb_id\":22000}", shown [6] + shown [7]);
			Assert.Contains ("lblName  label \"Ally\"", shown [8]);
			Assert.Contains ("lblBattle  label \"102607250\"", shown [8]);
			Assert.Contains ("10100414 {\"script_sort\":22001}", shown [9] + shown [10]);
		}

		// The team window (the default reply: the role alone, its leader) leaves the team's members
		// as they are: closed, with the role in team fight mode (pk_state 2), a tap on a player out
		// of the team attacks him (10400201 with 1003).
		[Fact]
		public void TeamDungeonWindowLeavesTheTeamsMembersAsTheyAre ()
		{
			string login = System.IO.File.ReadAllText (System.IO.Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json")).Replace ("\"speed\": 250,", "\"speed\": 250, \"pk_state\": 2,");
			string[] shown = Stage.PlayWith (new[] { ("50100001.json", login), ("51400325.json", "{ \"reply\": { \"task_list\": [] }, \"pushes\": [ { \"id\": 80400102, \"body\": { \"role_id\": 1003, \"name\": \"Guest\", "
				+ "\"level\": 1, \"sex\": 1, \"career\": 2, \"scene_id\": 10400, \"server_id\": 1, \"pixel_x\": 1800, \"pixel_y\": 1200, \"toward\": 90, \"blood\": 500, \"max_blood\": 500, \"speed\": 250 } } ] }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 2",
				"click " + List + "content/ButtonList/content/22000", "wait 1",
				"click " + List + "gameObject/mybutton#1", "wait 2",
				"click @windowUI/fuBenTeamPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/fuBenListPanel/frameGo/closeButton", "wait 1",
				"click Thing/1003", "wait 1");
			Assert.Contains ("10400201 {\"attack_step\":1,\"pixel_x\":1800,\"pixel_y\":1200,\"skill_id\":101,\"target_list\":[1003]}", shown [12] + shown [13]);
		}

		// The magic tower shows the level its first floor needs (fuben table) and its challenge
		// asks the tower's team (10100401, dungeon 28110).
		[Fact]
		public void MagicTowerShowsTheFloorsLevelAndItsChallengeAsksTheTeam ()
		{
			const string Tower = "@windowUI/MagicTowerPanel/MagicTower/content/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/ZhenMo", "wait 2", "show " + Tower + "levelLabel",
				"click " + Tower + "challengeBtn", "wait 2", "show @windowUI/fuBenTeamPanel/fuBenTeam/content/gameObject/gameObject/list");
			Assert.Contains ("levelLabel  label \"1级\"", shown [4]);
			Assert.Contains ("10100401 {\"fb_id\":28110}", shown [5] + shown [6]);
			Assert.Contains ("cell000/name  label", shown [7]);
		}

		// The arena window asks its data (11407301) and lists the opponents; with no reward yet
		// its reward button takes no click, and clearing the cool time with too little gold gives
		// the code's alert. Fighting one sends its role id, and the reply's role push moves the
		// role into the arena scene (50001), where the fight's panel shows.
		[Fact]
		public void ArenaShowsItsOpponentsAndAFightEntersTheArenaScene ()
		{
			const string Area = "@windowUI/areaPanel/area/content/";
			const string Grid = Area + "dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.PlayWith (new[] { ("51407301.json", "{ \"reply\": { \"rank\": 12, \"fighting\": 3400, \"left_times\": 5, \"left_coolTime\": 30, \"have_reward\": false, \"listData\": [ "
				+ "{ \"rank\": 9, \"roleId\": 2007, \"nickname\": \"Tiger\", \"lvl\": 30, \"fighting\": 4100 }, { \"rank\": 10, \"roleId\": 2002, \"nickname\": \"Guard\", \"lvl\": 28, \"fighting\": 3900 }, "
				+ "{ \"rank\": 11, \"roleId\": 2003, \"nickname\": \"Monk\", \"lvl\": 27, \"fighting\": 3600 }, { \"rank\": 12, \"roleId\": 1001, \"nickname\": \"Hero\", \"lvl\": 1, \"fighting\": 3400 } ] } }"),
				("51407304.json", Stage.EnterScene (50001)) },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/challenge", "wait 2",
				"show " + Grid + "cell003/name",
				"click " + Area + "rewardBtn", "click " + Area + "clearCoolTimeBtn", "show @OperateAlert",
				"click " + Grid + "cell003/fightBtn", "wait 3",
				"show @mainUI/mainPanel/FightingInfoPanel/gameObject/persent1");
			Assert.Contains ("11407301 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"Tiger\"", shown [4]);
			Assert.Contains ("rewardBtn takes no click", shown [5]);
			Assert.Contains ("label \"[ffee02]101619[-]\"", shown [7]);
			Assert.Contains ("11407304 {\"roleId\":2007}", shown [8] + shown [9]);
			Assert.Contains ("label \"100%\"", shown [10]);
		}

		// The activity push of the daily task's reply opens the box window of activity 100000022,
		// which asks its info with that id; opening a box sends the id and shows the reply's score.
		[Fact]
		public void OpenBoxSendsItsActivityAndShowsTheScore ()
		{
			const string Box = "@windowUI/OPENBOXPanel/OPENBOX/content/";
			string[] shown = Stage.PlayWith (new[] { ("51401460.json", "{ \"pushes\": [ { \"id\": 81401201, \"body\": { \"activity_info\": [ { \"activity_id\": 100000022, \"activity_state\": 3 } ] } } ] }"),
				("51407202.json", "{ \"reply\": { \"score\": 75 } }") },
				"click " + Fun + "funcIconPanel/dailyTask",
				"click @windowUI/DailyTaskWindowPanel/DailyTaskWindow/content/ButtonList/content/102", "wait 2",
				"click " + Box + "openBtn", "wait 1", "show " + Box + "score");
			Assert.Contains ("11407201 {\"activity_id\":100000022}", shown [0] + shown [1] + shown [2]);
			Assert.Contains ("11407202 {\"activity_id\":100000022}", shown [3]);
			Assert.Contains ("score  label \"75\"", shown [5]);
		}

		// The timed challenge's rank button asks the single runs' ranking (flag 0) and the list
		// shows the reply's rows; closing it closes both windows. Its second difficulty enters
		// (10101204): the reply's role push moves the role into the dungeon, whose side panel shows
		// the wave and the kills of the dungeon's info (10400903).
		[Fact]
		public void AIDungeonRankingListsTheRowsAndItsDifficultyEnters ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51407801.json", "{ \"reply\": { \"rankData\": [ { \"role_name\": \"Sage\", \"difficuty\": 2, \"pass_time\": 61 } ] } }"),
				("50101204.json", Stage.EnterScene (29150)),
				("50400903.json", "{ \"reply\": { \"current_wave\": 2, \"total_wave\": 4, \"killed_monster\": 5, \"total_monster\": 12, \"left_sec\": 300 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/aiFuben", "wait 2",
				"click @windowUI/aiFuBenPanel/aiFuBen/content/rankButton", "wait 2",
				"show @windowUI/aiFuBenRankPanel/aiFuBenRank/content/dragList/content/myDragScrollList/UIGrid/cell000/info",
				"click @windowUI/aiFuBenRankPanel/frameGo/closeButton", "wait 1",
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/aiFuben", "wait 2",
				"click @windowUI/aiFuBenPanel/aiFuBen/content/model1", "wait 3",
				"show @mainUI/mainPanel/taskAndTeam/gameObject/fubenPanel");
			Assert.Contains ("11407801 {\"flag\":0}", shown [4] + shown [5]);
			Assert.Contains ("label \"Sage  105305  01:01\"", shown [6]);
			Assert.Contains ("10101204 {\"script_sort\":2}", shown [13] + shown [14]);
			Assert.Contains ("lblName  label \"Scene 29150\"", shown [15]);
			Assert.Contains ("lblWave  label \"2/4\"", shown [15]);
			Assert.Contains ("lblKill  label \"Kills 5/12\"", shown [15]);
		}

		// The rescue dungeon (25201) entered from the AI dungeon's difficulty: the keys' push
		// (80400931) comes with the entry, before the rescue panel's atlas is loaded; it is taken
		// without an error and the panel, built later, shows its rescue line and the zero-key sprite.
		[Fact]
		public void RescueKeysPushedBeforeItsPanelIsBuiltAreTaken ()
		{
			string[] shown = Stage.PlayWith (new[] { ("50101204.json", Stage.EnterScene (25201, pushes: ", { \"id\": 80400931, \"body\": { \"help_girl\": [ 2, 5 ], \"key_num\": 0 } }")) },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/aiFuben", "wait 2",
				"click @windowUI/aiFuBenPanel/aiFuBen/content/model1", "wait 3",
				"show @mainUI/mainPanel/taskAndTeam/gameObject/fubenPanel");
			Assert.DoesNotContain ("exception", string.Join ("", shown));
			Assert.Contains ("label \"112522\"", shown [6]);
			Assert.Contains ("num0  sprite a0", shown [6]);
		}

		// The boss window asks floor 0 and lists its boss from the reply (boss table's name); its
		// last killer's profile hides the boss model, which comes back when the profile closes;
		// floor 1's boss has no tries left, so its challenge gives the code's alert and sends
		// nothing; floor 0's challenge sends the boss and its floor, and the reply's bosses show in
		// the boss scene's panel after its role push; the boss panel's reply (51407405, here sent
		// after the mail list's) adds its boss to the open panel's list; leaving, the boss panel's
		// reply to its removal finds no panel to redraw.
		[Fact]
		public void BossFloorListsItsBossesAndTheChallengeEntersTheBossScene ()
		{
			const string Window = "@windowUI/BossMainWindowPanel/BossMainWindow/content/";
			const string Boss = "\"BossId\": 5001, \"born_time\": 0, \"scene_id\": 40104, \"vec2pos\": { \"pixel_x\": 800, \"pixel_y\": 600 }";
			string[] shown = Stage.PlayWith (new[] {
				("51407402.json", "{ \"reply\": { \"floor\": 0, \"boss_list\": [ { \"BossSort\": 1001, \"floor\": 0, \"lefttime\": 2, \"last_role_id\": 2001, " + Boss + " } ] } }"),
				("51407402.floor=1.json", "{ \"reply\": { \"floor\": 1, \"boss_list\": [ { \"BossSort\": 1002, \"floor\": 1, \"lefttime\": 0, " + Boss + " } ] } }"),
				("51407404.json", Stage.EnterScene (40104, "{ \"boss_list\": [ { \"BossSort\": 1001, \"floor\": 5, \"lefttime\": 2, " + Boss + " } ] }")),
				("51400301.json", "{ \"reply\": { }, \"pushes\": [ { \"id\": 51407405, \"body\": { \"boss_list\": [ { \"BossSort\": 1002, \"floor\": 5, \"lefttime\": 1, " + Boss + " } ] } } ] }") },
				"click " + Fun + "funcIconPanel/bosssystem", "wait 2",
				"show " + Window + "bossPage/dragList/content/myDragScrollList/UIGrid/cell000/name",
				"click " + Window + "bossPage/lbl_shutdown", "wait 2", "show " + Window + "bossPage/1001(Clone)",
				"click @windowUI/otherPlayerInfoPanel/frameGo/closeButton", "wait 1", "show " + Window + "bossPage/1001(Clone)",
				"click " + Window + "floor1", "wait 2", "click " + Window + "bossPage/m_button",
				"show @OperateAlert",
				"click " + Window + "floor0", "wait 2", "click " + Window + "bossPage/m_button", "wait 3",
				"show @mainUI/bottomLeft/bossinfoPanel/content/dragList/content/myDragScrollList/UIGrid/cell000/name",
				"click @mainUI/mainPanel/topRightPanel/mail", "wait 2", "show @mainUI/bottomLeft/bossinfoPanel/content/dragList/content/myDragScrollList/UIGrid",
				"click @mainUI/mainPanel/topRightPanel/pauseAndExit/btnExit", "wait 1", "click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 2");
			Assert.Contains ("11407402 {\"floor\":0}", shown [0] + shown [1]);
			Assert.Contains ("label \"Ox King\"", shown [2]);
			Assert.Contains ("no object", shown [5]);
			Assert.DoesNotContain ("no object", shown [8]);
			Assert.Contains ("11407402 {\"floor\":1}", shown [9] + shown [10]);
			Assert.Contains ("label \"[ffee02]110511[-]\"", shown [12]);
			Assert.DoesNotContain ("11407404", shown [11] + shown [12] + shown [13]);
			Assert.Contains ("11407404 {\"boss_sort\":1001,\"floor\":3}", shown [15] + shown [16]);
			Assert.Contains ("label \"Ox King Lv.30\"", shown [17]);
			Assert.Contains ("cell001/name  label \"Fire Ape Lv.35\"", shown [20]);
			Assert.Contains ("11407405 {\"create\":false}", string.Join ("", shown [21..]));
			Assert.DoesNotContain ("exception", string.Join ("", shown [21..]));
		}

		// The boss window's reward slots are six, filled from the first boss of the floor shown; a
		// second floor fills the same six slots again and stacks no new ones over them.
		[Fact]
		public void SecondBossFloorFillsTheSameSixRewardSlots ()
		{
			const string Window = "@windowUI/BossMainWindowPanel/BossMainWindow/content/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/bosssystem", "wait 2",
				"click " + Window + "floor1", "wait 1", "show " + Window + "bossPage");
			Assert.Contains ("11407402 {\"floor\":1}", shown [2] + shown [3]);
			Assert.Equal (6, shown [4].Split ("bossPage/image  [click]").Length - 1);
		}

		// The world boss activity icon's reply sends the world boss entry, whose role push moves
		// the role into the world boss scene with its damage ranking panel.
		[Fact]
		public void WorldBossEntryMovesIntoItsScene ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51407501.json", Stage.EnterScene (40001)) },
				"click " + Fun + "funcIconPanel/100000001", "wait 3",
				"show @mainUI/mainPanel/FubenRankPanel");
			Assert.Contains ("11407501 {}", shown [0] + shown [1]);
			Assert.Contains ("FubenRankPanel/titleBg5", shown [2]);
		}

		// The dungeon list's cornucopia and dragon road challenges send their entries, whose
		// replies open the dungeons' windows.
		[Fact]
		public void CornucopiaAndDragonRoadEntriesOpenTheirWindows ()
		{
			const string Cells = List + "dragList/content/myDragScrollList/";
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 3",
				"click " + Cells + "UIGrid/cell000", "wait 1", "click " + Cells + "gameObject/mybutton#1", "wait 2",
				"show @windowUI/fubenCornucopiaPanel/fubenCornucopia/content",
				"click @windowUI/fubenCornucopiaPanel/frameGo/closeButton", "wait 1",
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/duplicate", "wait 3",
				"click " + Cells + "UIGrid/cell003", "wait 1", "click " + Cells + "gameObject/mybutton#1", "wait 2",
				"show @windowUI/fubenDragonRoadPanel/fubenDragonRoad/content");
			Assert.Contains ("11407604 {}", shown [6] + shown [7]);
			Assert.Contains ("content/sBeginGameCor", shown [8]);
			Assert.Contains ("11407702 {}", shown [17] + shown [18]);
			Assert.Contains ("content/sBeginDragonRoad", shown [19]);
		}
	}
}
