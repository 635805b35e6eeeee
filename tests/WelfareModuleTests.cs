using Xunit;

namespace Tests
{
	// Modules 065-071 (welfare, online award, daily and accrual recharge, game box gift, wonder
	// activity, fund, achievement) played by the Player from the start: each request reaches the game
	// server stand-in and the reply that the test writes changes the window or the main screen.
	public class WelfareModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";
		const string Welfare = "@windowUI/welfarePanel/welfare/content/";

		/// <summary>The reply file of the id with the reply's fields.</summary>
		static (string, string) Reply (int id, string fields)
		{
			return (id + ".json", "{ \"reply\": " + fields + " }");
		}

		/// <summary>A sign-in day of the sign-in list: its item, one of it, for the VIP level.</summary>
		static string Day (int index, int item, int vip)
		{
			return "{ \"index\": " + index + ", \"item_id\": " + item + ", \"count\": 1, \"vip_lvl\": " + vip + ", \"count_num\": -1, \"need_show_lvl\": -1 }";
		}

		static string[] OpenWelfare ((string, string)[] replies, params string[] commands)
		{
			string[] all = new string[commands.Length + 4];
			all [0] = "click " + Fun + "funcIconPanel/reward";
			all [1] = "wait 1";
			all [2] = "click " + Fun + "AwardPanel/welfare";
			all [3] = "wait 2";
			commands.CopyTo (all, 4);
			return Stage.PlayWith (replies, all) [4..];
		}

		// Today's slot is day 2 (51406502, award 1): taking it (11406503) gives the day its stamp;
		// day 3, not reached, opens its item's detail instead.
		[Fact]
		public void SignInStampsTheDayTakenAndADayNotReachedShowsItsItem ()
		{
			string[] shown = OpenWelfare (new[] {
				Reply (51406501, "{ \"sign_list\": [ " + Day (0, 200000003, -1) + ", " + Day (1, 201300013, -1) + ", " + Day (2, 201300014, 2) + " ] }"),
				Reply (51406502, "{ \"index\": 1, \"award\": 1 }"), Reply (51406503, "{ \"index\": 2, \"award\": 0 }") },
				"click " + Welfare + "signTab", "wait 2",
				"show " + Welfare + "signPanel/sign1",
				"click " + Welfare + "signPanel/sign1", "wait 1",
				"show " + Welfare + "signPanel/sign1",
				"click " + Welfare + "signPanel/sign2/image", "wait 1",
				"show @windowUI/itemDetailPanel/itemDetail/NormalItem/itemNameText");
			Assert.Contains ("11406501 {}", shown [0] + shown [1]);
			Assert.DoesNotContain ("pinarello", shown [2]);
			Assert.Contains ("11406503 {}", shown [3] + shown [4]);
			Assert.Contains ("sprite pinarello", shown [5]);
			Assert.Contains ("Crystal", shown [8]);
		}

		// One experience is won back with its entry (11406507); the reply leaves one to win back.
		[Fact]
		public void ExpRestoreSendsTheEntryAndShowsWhatIsLeft ()
		{
			const string Grid = Welfare + "expRestorePanel/loopPanel/expGrid/New Game Object/";
			string[] shown = OpenWelfare (new[] { Reply (51406506, "{ \"exp_restore\": [ { \"need_money\": 150 }, { \"need_money\": 300 } ] }"),
				Reply (51406507, "{ \"exp_restore\": [ { \"need_money\": 150 } ] }") },
				"show " + Grid + "cell1/cost",
				"click " + Grid + "cell1/restoreBtn", "wait 1", "show " + Grid);
			Assert.Contains ("label \"[ff0000]300[-]\"", shown [0]);
			Assert.Contains ("11406507 {\"exp_restore\":{\"need_money\":300}}", shown [1] + shown [2]);
			Assert.Contains ("cell0/cost  label \"[ff0000]150[-]\"", shown [3]);
			Assert.DoesNotContain ("cell1", shown [3]);
		}

		// The gift code's button with no code gives the code's alert and sends nothing; a code is
		// sent (11406510) and the reply lists the code's pack.
		[Fact]
		public void GiftCodeNeedsACodeAndItsReplyListsThePack ()
		{
			const string Gift = Welfare + "giftPanel/";
			string[] shown = OpenWelfare (new[] { Reply (51406510, "{ \"gift_pack\": [ { \"id\": 200000003, \"name\": \"Newcomer pack\", \"icon_id\": 200000003, \"left_times\": 1 }, { \"id\": 204000010, \"name\": \"Lucky pack\", \"icon_id\": 204000010 } ] }") },
				"click " + Welfare + "giftTab", "wait 1",
				"click " + Gift + "activityBtn", "show @OperateAlert",
				"type " + Gift + "activityInput GIFT-1", "click " + Gift + "activityBtn", "wait 1",
				"show " + Gift + "dragList/content/myDragScrollList/UIGrid");
			Assert.Contains ("101334", shown [3]);
			Assert.DoesNotContain ("11406510", shown [2] + shown [3] + shown [4]);
			Assert.Contains ("11406510 {\"code\":\"GIFT-1\"}", shown [5] + shown [6]);
			Assert.Contains ("cell001/name  label \"Lucky pack\"", shown [7]);
		}

		// The online award's claim (11406602) is answered with no award and five minutes to the next.
		[Fact]
		public void OnlineAwardClaimStartsTheCountdown ()
		{
			const string Online = "@windowUI/OnlineAwardWindowPanel/OnlineAwardWindow/content/";
			string[] shown = Stage.PlayWith (new[] { Reply (51406601, "{ \"left_time\": 0, \"award_num\": 3 }"), Reply (51406602, "{ \"left_time\": 300, \"award_num\": 0 }") },
				"click " + Fun + "funcIconPanel/reward", "wait 1",
				"click " + Fun + "AwardPanel/onLineRewards", "wait 2", "show " + Online + "numLabel",
				"click " + Online + "getBtn", "wait 1", "show " + Online);
			Assert.Contains ("label \"3\"", shown [4]);
			Assert.Contains ("11406602 {}", shown [5] + shown [6]);
			Assert.Contains ("timeLabel  label \"05:00\"", shown [7]);
			Assert.Contains ("numLabel  label \"0\"", shown [7]);
		}

		// Day 3 of the daily recharge is not reached and day 2 is taken (11406702), after which it
		// takes no click; the first-charge push of the info's reply (is_start 0) takes the
		// first-charge icon away and shows the fund icon, whose tip the fund's state lights; the
		// accrual recharge's default reply (num 0) puts no number on its icon.
		[Fact]
		public void DayRechargeClaimAndTheFirstChargePushShowTheFund ()
		{
			const string Day = "@windowUI/DayRechargeWindowPanel/DayRechargeWindow/content/";
			string[] shown = Stage.PlayWith (new[] {
				("51406701.json", "{ \"reply\": { \"show_icon\": 1, \"reward_states\": [2, 1, 0] }, \"pushes\": [ { \"id\": 81401801, \"body\": { \"is_start\": 0 } } ] }"),
				Reply (51406702, "{ \"reward_states\": [2, 2, 0] }"), Reply (51407003, "{ \"active_award_num\": 1 }") },
				"show " + Fun + "funcIconPanel/theFirstCharge",
				"click " + Fun + "funcIconPanel/dayRecharge", "wait 2",
				"click " + Day + "reward2", "click " + Day + "reward1", "wait 1", "click " + Day + "reward1",
				"click @windowUI/DayRechargeWindowPanel/frameGo/closeButton", "wait 1",
				"show " + Fun + "funcIconPanel/theFirstCharge",
				"click @windowUI/FirstChargePanel/FirstCharge/content/closeBtn", "wait 1",
				"click " + Fun + "funcIconPanel/fund", "wait 2", "show " + Fun + "funcIconPanel/fund",
				"click " + Fun + "funcIconPanel/accrualRecharge", "wait 2", "show " + Fun + "funcIconPanel/accrualRecharge/num");
			Assert.Contains ("theFirstCharge  [click]", shown [0]);
			Assert.Contains ("reward2 takes no click", shown [3]);
			Assert.Contains ("11406702 {\"index\":1}", shown [4] + shown [5]);
			Assert.Contains ("reward1 takes no click", shown [6]);
			Assert.Contains ("no object", shown [9]);
			Assert.Contains ("11407003 {}", shown [12] + shown [13]);
			Assert.Contains ("fund/tipsSprite", shown [14]);
			Assert.Contains ("accrualRecharge/num  label \"\"", shown [17]);
		}

		// The accrual recharge's reply puts its number on the main screen's icon.
		[Fact]
		public void AccrualRechargeNumberShowsOnItsIcon ()
		{
			string[] shown = Stage.PlayWith (new[] { Reply (51406704, "{ \"num\": 5 }") },
				"click " + Fun + "funcIconPanel/accrualRecharge", "wait 2",
				"show " + Fun + "funcIconPanel/accrualRecharge/num");
			Assert.Contains ("11406704 {}", shown [0] + shown [1]);
			Assert.Contains ("label \"5\"", shown [2]);
		}

		// The wonder activity's first award is taken (11406902) and then takes no click; the game box
		// gift asks the server (11406801).
		[Fact]
		public void WonderActivityAwardIsTakenOnceAndTheGameBoxGiftIsAsked ()
		{
			const string Wonder = "@windowUI/WonderActivityWindowPanel/WonderActivityWindow/content/";
			string[] shown = Stage.PlayWith (new[] { Reply (51406901, "{ \"award_states\": [1, 0] }"), Reply (51406902, "{ \"award_states\": [2, 0] }") },
				"click " + Fun + "funcIconPanel/100000024", "wait 2",
				"click " + Wonder + "award0", "wait 1", "click " + Wonder + "award0",
				"click @windowUI/WonderActivityWindowPanel/frameGo/closeButton", "wait 1",
				"click " + Fun + "funcIconPanel/reward", "wait 1", "click " + Fun + "AwardPanel/gameBox", "wait 2",
				"click @windowUI/DownloadGetGiftPanel/DownloadGetGift/content/getBtn", "wait 1");
			Assert.Contains ("11406901 {}", shown [0] + shown [1]);
			Assert.Contains ("11406902 {\"index\":0}", shown [2] + shown [3]);
			Assert.Contains ("award0 takes no click", shown [4]);
			Assert.Contains ("11406801 {}", shown [11] + shown [12]);
		}

		// The first achievement's award is claimed with its id (11407102): its button goes and the
		// value reached shows the reply's 55.
		[Fact]
		public void AchievementAwardClaimUpdatesTheList ()
		{
			const string Ach = "@windowUI/achievementPanel/achievement/content/";
			const string Cell = Ach + "achieveList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] {
				Reply (51407101, "{ \"pro_value\": 30, \"ach_list\": [ { \"id\": 1, \"type\": 1, \"is_done\": 1, \"award_status\": 1 }, { \"id\": 2, \"type\": 1 } ] }"),
				Reply (51407102, "{ \"pro_value\": 55, \"ach_list\": [ { \"id\": 1, \"type\": 1, \"is_done\": 1, \"award_status\": 2 }, { \"id\": 2, \"type\": 1 } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/achievement", "wait 2", "show " + Cell,
				"click " + Cell + "/awardBtn", "wait 1", "show " + Cell, "show " + Ach + "currproText");
			Assert.Contains ("11407101 {}", shown [4] + shown [5]);
			Assert.Contains ("awardBtn", shown [6]);
			Assert.Contains ("11407102 {\"id\":1}", shown [7] + shown [8]);
			Assert.DoesNotContain ("awardBtn", shown [9]);
			Assert.Contains ("\\n55", shown [10]);
		}
	}
}
