using Xunit;

namespace Tests
{
	// The activity windows of the HUD's top-right icons from the start, answered by the reply files
	// the tests write.
	public class ActivityTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The cross-server activity lists the reply's activity (11400009) and asks its rewards by its
		// index (11400007): each reward's condition and amount show; the reached one is claimed by
		// its index (11400008), the one not reached goes to the activity's guide.
		[Fact]
		public void SpanServerActivityListsItsRewardsAndClaimsTheReachedOne ()
		{
			const string Lines = "@windowUI/spanServerActivityPanel/spanServerActivity/content/manyLinePanel/dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.PlayWith (new[] {
				("51400009.json", "{ \"reply\": { \"act_list\": [ { \"act_index\": 1, \"first_type\": 1001, \"reward_count\": 1, \"title\": \"Feast\", \"priority\": 3 } ] } }"),
				("51400007.json", "{ \"reply\": { \"act_detail\": { \"act_index\": 1, \"first_type\": 1001, \"priority\": 3, \"content\": \"Feast\", \"start_tick\": 1797100000, \"stop_tick\": 1797700000, \"times\": 1797175530, \"reward_count\": 1, \"reward_info\": [ "
					+ "{ \"index\": 1, \"content\": \"Lv 1\", \"draw_flag\": 0, \"cond\": [1], \"reward_set\": [ { \"id\": 200000003, \"amount\": 1 } ] }, "
					+ "{ \"index\": 2, \"content\": \"Lv 10\", \"draw_flag\": 2, \"cond\": [10], \"reward_set\": [ { \"id\": 200000003, \"amount\": 4 } ] } ] } } }") },
				"click " + Fun + "funcIconPanel/spanServerActivity", "wait 2",
				"show @windowUI/spanServerActivityPanel",
				"click " + Lines + "cell000/mybutton", "wait 1",
				"click " + Lines + "cell001/mybutton", "wait 1",
				"show @windowUI/SAGuideWindowPanel/SAGuideWindow/content");
			Assert.Contains ("11400007 {\"act_index\":1,", shown [0] + shown [1]);
			Assert.Contains ("cell000/gameObject  label \"Feast\"", shown [2]);
			Assert.Contains ("cell001/lblGeAwardCondition  label \"Lv 10\"", shown [2]);
			Assert.Contains ("cell001/dragList/content/myDragScrollList/UIGrid/cell000/image/count  label \"4\"", shown [2]);
			Assert.Contains ("11400008 {\"act_index\":1,\"reward_index\":1,", shown [3] + shown [4]);
			Assert.DoesNotContain ("11400008", shown [5] + shown [6]);
			Assert.Contains ("contentLabel  label \"Feast\"", shown [7]);
		}

		// The activity window opened at the welkin road (100000019) asks whether the role qualifies
		// (10401201); the answer (not qualified) relabels the join button (101125).
		[Fact]
		public void WelkinRoadJoinButtonShowsTheQualification ()
		{
			string[] shown = Stage.PlayWith (new[] { ("50100201.json", "{ \"reply\": { \"activity_info_list\": [ { \"activity_id\": 100000019, \"activity_state\": 2 } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/activity", "wait 2",
				"show @windowUI/activityPanel/activity/content/mybutton/label");
			Assert.Contains ("10401201 {}", shown [2] + shown [3]);
			Assert.Contains ("mybutton/label  label \"101125\"", shown [4]);
		}

		// The cross-server activity opened again from its button (11400007 asked again) restarts
		// its countdown at the reply's 06 days 01:41:10 left, which then loses one second a second:
		// 09 seconds a second later, 07 two seconds after that.
		[Fact]
		public void SpanServerActivityOpenedAgainCountsDownOneSecondASecond ()
		{
			const string Info = "@windowUI/spanServerActivityPanel/spanServerActivity/content/manyLinePanel/boardFrame/lblActivityInfo";
			string[] shown = Stage.Play (
				"click " + Fun + "funcIconPanel/spanServerActivity", "wait 2",
				"click @windowUI/spanServerActivityPanel/spanServerActivity/dragList/content/myDragScrollList/UIGrid/cell000", "wait 1",
				"show " + Info, "wait 2", "show " + Info);
			Assert.Contains ("11400007 {\"act_index\":1,", shown [2] + shown [3]);
			Assert.Contains ("[ff0000]06110365011103664111036709110368[-]", shown [4]);
			Assert.Contains ("[ff0000]06110365011103664111036707110368[-]", shown [6]);
		}

		// The ranking of the seven days' activity opened from its icon with no activity pushed: its
		// rule label, clicked, shows nothing and the window stays.
		[Fact]
		public void SpanRankRuleWithoutActivityDataShowsNothing ()
		{
			const string Rank = "@windowUI/SpanRankPanel/SpanRank/content/";
			string[] shown = Stage.Play (
				"click " + Fun + "funcIconPanel/spanRank", "wait 2",
				"click " + Rank + "lblRule", "wait 1",
				"show " + Rank + "lblRule");
			Assert.Contains ("lblRule  label \"[u]111406[-]\"", shown [4]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The betting window opened from the welkin road (open, not qualified) asks the first
		// attacker's vote info (10401204); with state 1 and a single attacker it stays on that
		// page instead of asking the same attacker again and again.
		[Fact]
		public void WelkinVoteWindowWithOneAttackerAsksOnce ()
		{
			string[] shown = Stage.PlayWith (new[] {
				("50100201.json", "{ \"reply\": { \"activity_info_list\": [ { \"activity_id\": 100000019, \"activity_state\": 2 } ] } }"),
				("50401201.json", "{ \"reply\": { \"qualified\": 0, \"is_open\": 1 } }"),
				("50401204.json", "{ \"reply\": { \"attacker_id\": 5, \"attacker_id_list\": [5], \"attacker_info\": { \"role_id\": 5, \"role_name\": \"Foe\" }, \"state\": 1 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/activity", "wait 2",
				"click @windowUI/activityPanel/activity/content/mybutton", "wait 3");
			Assert.Single (System.Text.RegularExpressions.Regex.Matches (shown [4] + shown [5], "10401204 "));
		}

		// The money cat's tier whose largest award (120000) has more digits than the five reels:
		// the draw's reply (37) spins the reels, and when they stop the award window shows the 37.
		[Fact]
		public void MoneyCatAwardWiderThanTheReelsSpinsToTheAwardWindow ()
		{
			string[] shown = Stage.PlayWith (new[] {
				("51400007.json", "{ \"reply\": { \"act_detail\": { \"act_index\": 1, \"start_tick\": 1797100000, \"stop_tick\": 1797700000, \"times\": 1797175530, \"sub_value\": 500, "
					+ "\"gold_source_rate\": [1, 10], \"source_gold_rate\": [10, 1], \"money_luck\": [ { \"cost\": 100, \"vip_type\": 1, \"rate_info\": [ { \"end\": 50000 }, { \"end\": 120000 } ] } ] } } }"),
				("51400017.json", "{ \"reply\": { \"count\": 37, \"left\": 400 } }") },
				"click " + Fun + "funcIconPanel/moneyCat", "wait 2",
				"click @windowUI/MoneyCatPanel/MoneyCat/bgImagePanel/bg#2", "wait 10",
				"show @windowUI/MoneyCatAwardWindowPanel");
			Assert.Contains ("11400017 {}", shown [2] + shown [3]);
			Assert.Contains ("cell000/image/count  label \"37\"", shown [4]);
		}

		// The hunter ranking's first page for the item tab (two rows) comes back after the score
		// tab was chosen: the item tab, chosen again, lists its two rows and their names.
		[Fact]
		public void HunterRankFirstPageOfAHiddenTabFillsItsList ()
		{
			const string Tabs = "@windowUI/HunterRankPanel/HunterRank/tabbed/";
			string[] shown = Stage.PlayWith (new[] {
				("50403004.type=1.json", "{ \"reply\": { \"type\": 1, \"page\": 1, \"page_amount\": 1, \"rank_info\": [ { \"rank\": 1, \"name\": \"Ann\" }, { \"rank\": 2, \"name\": \"Bo\" } ] } }"),
				("50403004.type=2.json", "{ \"reply\": { \"type\": 2, \"page\": 1, \"page_amount\": 1 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/100000047", "wait 2",
				"click @windowUI/HunterPanel/Hunter/content/rank",
				"click " + Tabs + "tabContent/myTabbutton#2", "wait 1",
				"click " + Tabs + "tabContent/myTabbutton#1", "wait 1",
				"show " + Tabs + "contents/RankTool/dragList");
			Assert.Contains ("10403004 {\"page\":1,\"type\":1}", shown [4]);
			Assert.Contains ("UIGrid/cell001", shown [9]);
			Assert.Contains ("label \"Bo\"", shown [9]);
		}
	}
}
