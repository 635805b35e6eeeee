using System.IO;
using Xunit;

namespace Tests
{
	// Player against player from the start: the span ladder's own standing and its match, and the
	// ranking window, answered by the reply files the tests write.
	public class PvpTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The span ladder asks the own standing as it opens (10102000); the reply, handed on after
		// the tab's first Update has built the match panel, shows the division named from the
		// language file's list (division 1), the matches and the share won. The match button asks
		// an opponent (10102004), whose reply shows beside the own standing.
		[Fact]
		public void SpanLadderShowsTheStandingAndTheMatchedOpponent ()
		{
			const string Match = "@windowUI/SpanLadderPanel/SpanLadder/content/tabbed/contents/Match/";
			string[] shown = Stage.PlayWith (new[] {
				("50102000.json", "{ \"reply\": { \"join\": 12, \"win\": 3, \"left_tick\": 3600, \"lvl\": 1, \"sub_lvl\": 2, \"score\": 250 } }"),
				("50102004.json", "{ \"reply\": { \"role_info\": { \"role_name\": \"Foe\", \"carrer\": 2, \"lvl\": 1, \"sub_lvl\": 1, \"score\": 77, \"win_rate\": 60 } } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/spanLadder", "wait 2", "show " + Match + "gameObject#1",
				"click " + Match + "btnMatch", "wait 2", "show " + Match + "gameObject#2");
			Assert.Contains ("10102000 {}", shown [2] + shown [3]);
			Assert.Contains ("lblDivision  label \"Silver 108432 250\"", shown [4]);
			Assert.Contains ("lblJoin  label \"Matches: 12\"", shown [4]);
			Assert.Contains ("lblWinRate  label \"Win rate 25%\"", shown [4]);
			Assert.Contains ("10102004 {}", shown [5] + shown [6]);
			Assert.Contains ("lblWinRate  label \"112349Foe\"", shown [7]);
			Assert.Contains ("lblJoin  label \"Win rate 60%\"", shown [7]);
		}

		// The pack's ranking note opens the ranking window, which asks the first ranking (10100701,
		// type 1) and lists the reply's rows; the first row's role is asked for its model.
		[Fact]
		public void RankingWindowListsTheRowsOfTheFirstRanking ()
		{
			string[] shown = Stage.PlayWith (new[] { ("50100701.json", "{ \"reply\": { \"rank_type\": 1, \"rank_record_list\": [ { \"cur_rank\": 1, \"display_content\": \"Champion\", \"rank_value\": 4321, \"role_id\": 7 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click @windowUI/packPanel/pack/content/listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#10", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onUseBtn", "wait 2", "show @windowUI/rankingPanel");
			Assert.Contains ("10100701 {\"data_type\":0,\"rank_type\":1}", shown [6] + shown [7]);
			Assert.Contains ("cell000/nameLabel  label \"[663819]Champion[-]\"", shown [8]);
			Assert.Contains ("cell000/fightingLabel  label \"[663819]4321[-]\"", shown [8]);
			Assert.Contains ("10100702 {\"rank_type\":1,\"role_id\":7}", shown [7] + shown [8]);
		}

		// The peak window's team (50101501) is signed up with 2 s of sign-up left: when the countdown
		// runs out, the entry button takes the enter text and its click asks to enter (10401701).
		[Fact]
		public void PeakEntryButtonEntersOnceTheSignUpCountdownEnds ()
		{
			const string Team = "@windowUI/peakVSPanel/peakVS/content/gameObject#4/gameObject#1/";
			string[] shown = Stage.PlayWith (new[] { ("50101501.json", "{ \"reply\": { \"is_create\": 1, \"is_signup\": 1, \"leader_id\": 1001, \"left_signup_tick\": 2, \"team_force\": 100, \"team_icon\": 0, \"team_name\": \"Team\", \"teamer_info\": [ { \"role_id\": 1001, \"role_name\": \"Hero\", \"role_level\": 1, \"role_force\": 100 } ] } }") },
				"click " + Fun + "funcIconPanel/100000044", "wait 5",
				"show " + Team + "mybutton#1/label", "click " + Team + "mybutton#1", "wait 1");
			Assert.Contains ("label \"111725\"", shown [2]);
			Assert.Contains ("10401701 {}", shown [3] + shown [4]);
		}

		// The peak schedule (10101516) pairs Left and Right; their match's bid button opens the bid
		// window with both teams (10101510 each) and the stakes (10101522). The left team chosen, the
		// confirmed bid is a bet on the left team (10101517).
		[Fact]
		public void PeakBidOnTheLeftTeamBetsOnTheLeftTeam ()
		{
			const string Bid = "@windowUI/peakVsBidPanel/peakVsBid/content/";
			string login = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json")).Replace ("\"level\": 1,", "\"level\": 1050,");
			string[] shown = Stage.PlayWith (new[] { ("50100001.json", login),
					("50101516.json", "{ \"reply\": { \"is_fighting\": 3, \"promot_turns\": 16, \"team16\": [ { \"team_id\": 1, \"team_name\": \"Left\" }, { \"team_id\": 2, \"team_name\": \"Right\" }, {}, {}, {}, {}, {}, {}, {}, {}, {}, {}, {}, {}, {}, {} ], \"team8\": [ {} ], \"team4\": [ {}, {} ], \"team2\": [ {} ], \"win_team\": {} }, \"pushes\": [ { \"id\": 81400103, \"body\": { \"copper\": 1000 } } ] }"),
					("50101510.team_id=1.json", "{ \"reply\": { \"team_id\": 1, \"team_name\": \"Left\", \"teamer_list\": [ { \"role_id\": 11, \"role_name\": \"Ann\" } ] } }"),
					("50101510.team_id=2.json", "{ \"reply\": { \"team_id\": 2, \"team_name\": \"Right\", \"teamer_list\": [ { \"role_id\": 12, \"role_name\": \"Bo\" } ] } }"),
					("50101522.json", "{ \"reply\": { \"copper\": [ 100, 200, 300 ] } }") },
				"click " + Fun + "funcIconPanel/100000044", "wait 2",
				"click @windowUI/peakVSPanel/peakVS/content/gameObject#3", "wait 2",
				"click @windowUI/peakVSPanel/peakVS/content/gameObject#4/1,2", "wait 2",
				"click " + Bid + "defaultBaseboard6", "click " + Bid + "mybutton", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1");
			Assert.Contains ("10101517 {\"bet_team_id\":1,\"copper\":100,\"promot_turns\":16}", shown [9] + shown [10]);
		}
	}
}
