using Xunit;

namespace Tests
{
	// The character's growth windows that had no test (VIP, masterpiece, fight soul, cloak, soul
	// weapon), played by the Player from the start; the replies that the windows show are the
	// test's own.
	public class GrowthTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		static string[] Open (string icon)
		{
			return new[] { "click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/" + icon, "wait 2" };
		}

		// The pay window's VIP button opens the VIP window: the reply's gold against the next
		// level's need; the first level's gift is claimed, the second's, already taken, takes no click.
		[Fact]
		public void VipWindowShowsTheGoldAndClaimsAGift ()
		{
			const string Vip = "@windowUI/vipPanel/vip/content/";
			string[] shown = Stage.PlayWith (new[] { ("51400804.json", "{ \"reply\": { \"vip_type\": 0, \"gold\": 30, \"need_gold\": 70, \"isHaveGift\": 1, \"vip_gift\": ["
				+ "{ \"vip_type\": 100, \"isHasGift\": 1, \"item_list\": [ { \"id\": 200000003, \"amount\": 1 } ] },"
				+ "{ \"vip_type\": 101, \"isHasGift\": 0, \"item_list\": [ { \"id\": 200000003, \"amount\": 2 } ] } ] } }") },
				"click " + Fun + "funcIconPanel/reward", "wait 1", "click " + Fun + "AwardPanel/welfare", "wait 2",
				"click @windowUI/welfarePanel/welfare/content/expRestoreTab", "wait 1",
				"click @windowUI/welfarePanel/welfare/content/expRestorePanel/goldBtn", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 2",
				"click @windowUI/PayWindowPanel/PayWindow/chargebutton", "wait 2",
				"show " + Vip + "goldLabel", "click " + Vip + "giftItem/chargebutton", "wait 1",
				"click " + Vip + "vipList/content/myDragScrollList/UIGrid/cell001", "wait 1", "click " + Vip + "giftItem/chargebutton");
			Assert.Contains ("11400804 {}", shown [10] + shown [11]);
			Assert.Contains ("goldLabel  label \"30/70\"", shown [12]);
			Assert.Contains ("11400803 {\"vip_type\":100}", shown [13] + shown [14]);
			Assert.Contains ("takes no click", shown [17]);
		}

		// The VIP fashions' reply (51400805) gives level 101 a fashion: that row's activate button,
		// whose row got its level after its widgets were made, puts on level 101's fashion.
		[Fact]
		public void VipRowActivatesTheFashionOfItsOwnLevel ()
		{
			const string Vip = "@windowUI/vipPanel/vip/content/";
			const string Row = Vip + "vipList/content/myDragScrollList/UIGrid/cell001";
			string[] shown = Stage.PlayWith (new[] { ("51400804.json", "{ \"reply\": { \"vip_type\": 0, \"gold\": 30, \"need_gold\": 70, \"isHaveGift\": 1, \"vip_gift\": ["
				+ "{ \"vip_type\": 100, \"isHasGift\": 1, \"item_list\": [ { \"id\": 200000003, \"amount\": 1 } ] },"
				+ "{ \"vip_type\": 101, \"isHasGift\": 0, \"item_list\": [ { \"id\": 200000003, \"amount\": 2 } ] } ] } }"),
				("51400805.json", "{ \"reply\": { \"vip_fashion_set\": [ { \"obj_id\": 1, \"obj_value\": 101 } ] } }") },
				"click " + Fun + "funcIconPanel/reward", "wait 1", "click " + Fun + "AwardPanel/welfare", "wait 2",
				"click @windowUI/welfarePanel/welfare/content/expRestoreTab", "wait 1",
				"click @windowUI/welfarePanel/welfare/content/expRestorePanel/goldBtn", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 2",
				"click @windowUI/PayWindowPanel/PayWindow/chargebutton", "wait 2",
				"click " + Vip + "giftItem/chargebutton", "wait 1", "show " + Row,
				"click " + Row + "/UseFashion_101", "wait 1");
			Assert.Contains ("cell001/UseFashion_101  [click]", shown [14]);
			Assert.Contains ("11400806 {\"fashion_item_id\":[101]}", shown [15] + shown [16]);
		}

		// The masterpiece shows the reply's progress; its upgrade, short of material, is sent only
		// once the prompt is accepted (with auto-buy) and the reply's progress is shown; the
		// talent's tip (1065), pushed after it, lights the talent button's red dot.
		[Fact]
		public void MasterpieceShowsItsProgressAndIsUpgraded ()
		{
			const string Panel = "@windowUI/MasterpiecePanel/Masterpiece/content/masterpiecePanel/";
			string[] shown = Stage.PlayWith (new[] {
				("51401707.json", "{ \"reply\": { \"drug_used\": 0, \"fairy_info\": [ { \"id\": 1, \"lvl\": 1, \"process\": 250 } ] } }"),
				("51401708.json", "{ \"reply\": { \"fairy_info\": { \"id\": 1, \"lvl\": 1, \"process\": 650 } },"
					+ " \"pushes\": [ { \"id\": 81407901, \"body\": { \"tips\": [ { \"obj_id\": 1065, \"obj_value\": 1 } ] } } ] }") },
				[.. Open ("masterpiece"), "show " + Panel + "myprogressbar/UILabel", "show @windowUI/MasterpiecePanel/Masterpiece/content",
				"click " + Panel + "btnUpgrade", "wait 1", "click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 1",
				"show " + Panel + "myprogressbar/UILabel", "show @windowUI/MasterpiecePanel/Masterpiece/content"]);
			Assert.Contains ("11401707 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"250/1000\"", shown [4]);
			Assert.DoesNotContain ("tipsSprite", shown [5]);
			Assert.DoesNotContain ("11401708", shown [6] + shown [7]);
			Assert.Contains ("11401708 {\"auto_buy\":1,\"pre_act_id\":1}", shown [8] + shown [9]);
			Assert.Contains ("label \"650/1000\"", shown [10]);
			Assert.Contains ("content/bg/tipsSprite  sprite tipsIcon", shown [11]);
		}

		// The fight soul's upgrade panel shows the reply's level and the next; the upgrade is sent
		// and the reply's level is shown on the soul's slot.
		[Fact]
		public void FightSoulIsUpgraded ()
		{
			const string Soul = "@windowUI/FightSoulPanel/FightSoul/content/";
			string[] shown = Stage.PlayWith (new[] {
				("51403410.json", "{ \"reply\": { \"soul_info\": [ { \"id\": 1, \"lvl\": 1 } ], \"value\": 50 } }"),
				("51403412.json", "{ \"reply\": { \"soul_info\": { \"id\": 1, \"lvl\": 2 }, \"value\": 0 } }") },
				[.. Open ("fightSoul"), "show " + Soul + "fightSoulUpgradePanel/lblName2/lblLv2", "click " + Soul + "fightSoulUpgradePanel/mybutton", "wait 1",
				"show " + Soul + "image0/lblLvl"]);
			Assert.Contains ("11403410 {}", shown [2] + shown [3]);
			Assert.Contains ("lblLv2  label \"Lv2\"", shown [4]);
			Assert.Contains ("11403412 {\"id\":1}", shown [5] + shown [6]);
			Assert.Contains ("lblLvl  label \"2", shown [7]);
		}

		// Two souls in the info reply: the panel sums their attributes (each soul has the same seven)
		// and shows the sum's force.
		[Fact]
		public void FightSoulSumsTheSoulsAttributes ()
		{
			const string Panel = "@windowUI/FightSoulPanel/FightSoul/content/fightSoulPanel/";
			string[] shown = Stage.PlayWith (new[] {
				("51403410.json", "{ \"reply\": { \"soul_info\": [ { \"id\": 1, \"lvl\": 1 }, { \"id\": 1, \"lvl\": 2 } ], \"value\": 50 } }") },
				[.. Open ("fightSoul"), "show " + Panel + "lblProp", "show " + Panel + "lblForce"]);
			Assert.Contains ("11403410 {}", shown [2] + shown [3]);
			Assert.Contains ("lblProp  label \"104903+30\\n", shown [4]);
			Assert.Contains ("lblForce  label \"312\"", shown [5]);
		}

		// The cloak shows the reply's progress; with auto use ticked its upgrade is sent and the
		// reply's progress is shown.
		[Fact]
		public void CloakShowsItsProgressAndIsUpgraded ()
		{
			const string Cloak = "@windowUI/PiFengPanel/PiFeng/content/cloakPanel/";
			string[] shown = Stage.PlayWith (new[] {
				("51401720.json", "{ \"reply\": { \"lvl\": 1, \"degree\": 120, \"shape\": 1 } }"),
				("51401721.json", "{ \"reply\": { \"lvl\": 1, \"degree\": 480, \"shape\": 1 } }") },
				[.. Open ("pifeng"), "show " + Cloak + "myprogressbar/UILabel", "click " + Cloak + "autoUseBox", "click " + Cloak + "btnUpgrade", "wait 1",
				"show " + Cloak + "myprogressbar/UILabel"]);
			Assert.Contains ("11401720 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"120/1000\"", shown [4]);
			Assert.Contains ("11401721 {\"auto_buy\":1}", shown [6] + shown [7]);
			Assert.Contains ("label \"480/1000\"", shown [8]);
		}

		// The soul weapon asks its state as it opens and shows the reply's progress.
		[Fact]
		public void SoulWeaponShowsItsProgress ()
		{
			const string Weapon = "@windowUI/SoulWeaponPanel/SoulWeapon/content/";
			string[] shown = Stage.PlayWith (new[] {
				("51403401.json", "{ \"reply\": { \"is_max_level\": 0, \"level\": 3, \"progress\": 340, \"shape_id\": 1 } }") },
				[.. Open ("soulweapon"), "show " + Weapon + "soulweaponPropertyPanel/myprogressbar/UILabel"]);
			Assert.Contains ("11403401 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"340/1000\"", shown [4]);
		}
	}
}
