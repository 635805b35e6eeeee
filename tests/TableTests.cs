using Xunit;

namespace Tests
{
	// Windows that run on the tables' plain entries, played by the Player from the start.
	public class TableTests
	{
		const string Inlay = "@windowUI/EquipInlayPanel/EquipInlay/content/";
		const string Mount = "@windowUI/mountPanel/mount/content/clickDescPanel/gameObject/";
		const string Activity = "@windowUI/activityPanel/activity/content/";

		// The pack's gem in the inlay window's bag list (equipProperty's sockets): a socket's add
		// button, then the gem, sends the inlay of the worn Blade; the answer moves the gem from the bag
		// to the socket.
		[Fact]
		public void InlayMovesTheGemFromTheBagToTheSocket ()
		{
			// the answer: the gem out of the bag, the Blade with the gem, then the inlay's result
			string[] shown = Stage.PlayWith (new[] { ("51400617.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 2, \"del_item_list\": [ { \"del_index\": 6, \"del_amount\": 1 } ] } },"
				+ " { \"id\": 81400101, \"body\": { \"pack_type\": 1, \"pack_item_list\": [ { \"id\": 101000002, \"index\": 1, \"amount\": 1, \"equipment\": { \"base_polish\": { \"cur_polish_info\": {}, \"single_polish_info\": {} }, \"extras_attr\": {}, \"jewel_lists\": [ { \"obj_id\": 201101001 } ] } } ] } },"
				+ " { \"id\": 51400617, \"body\": { \"result\": 0, \"equip_id\": 101000002 } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpEquip", "wait 2",
				"click @windowUI/equipintensifyPanel/equipintensify/content/ButtonList/content/EquipInlay", "wait 2",
				"show " + Inlay + "dragList/content/myDragScrollList/UIGrid/cell000/nameLabel",
				"click " + Inlay + "topPanel/inlayCell_0/addBtn",
				"click " + Inlay + "dragList/content/myDragScrollList/UIGrid/cell000/image", "wait 1",
				"show " + Inlay + "dragList/content/myDragScrollList/UIGrid/cell000",
				"show " + Inlay + "topPanel/inlayCell_0/nameLabel");
			Assert.Contains ("label \"[96613c]Ruby[-]\"", shown [10]);
			Assert.Contains ("11400617 {\"des_bind_status\":0,\"equip_id\":101000002,\"equip_index\":1,\"equip_type\":1,\"is_special_hole\":0,\"jewel_des_id\":201101001", string.Join ("", shown [12..]));
			Assert.Contains ("no object", shown [14]);
			Assert.Contains ("label \"[96613c]Ruby[-]\"", shown [15]);
		}

		// The Blade pushed with an empty socket before a filled one: the second socket shows the gem.
		[Fact]
		public void InlayShowsTheGemAfterAnEmptySocket ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400617.json", "{ \"pushes\": [ { \"id\": 81400101, \"body\": { \"pack_type\": 1, \"pack_item_list\": [ { \"id\": 101000002, \"index\": 1, \"amount\": 1, \"equipment\": { \"base_polish\": { \"cur_polish_info\": {}, \"single_polish_info\": {} }, \"extras_attr\": {}, \"jewel_lists\": [ { \"obj_id\": 0 }, { \"obj_id\": 201101001 } ] } } ] } },"
				+ " { \"id\": 51400617, \"body\": { \"result\": 0, \"equip_id\": 101000002 } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpEquip", "wait 2",
				"click @windowUI/equipintensifyPanel/equipintensify/content/ButtonList/content/EquipInlay", "wait 2",
				"click " + Inlay + "topPanel/inlayCell_0/addBtn",
				"click " + Inlay + "dragList/content/myDragScrollList/UIGrid/cell000/image", "wait 1",
				"show " + Inlay + "topPanel/inlayCell_1/nameLabel");
			Assert.Contains ("label \"[96613c]Ruby[-]\"", shown [13]);
		}

		// The mount tab shows the mount reply's shape and grade from the mount table; the evolve
		// button's reply (grade 2) shows the next grade and its cost.
		[Fact]
		public void MountIsShownAndEvolved ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400401.json", "{ \"reply\": { \"mount_grade\": 1, \"mount_shape\": 600000001 } }"),
				("51400402.json", "{ \"reply\": { \"eva_flag\": 1, \"mount_grade\": 2 } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPet", "wait 2",
				"click @windowUI/cutePetPanel/cutePet/content/ButtonList/content/mount", "wait 2",
				"show " + Mount + "mountNameLab", "show " + Mount + "mountLvlLab",
				"click " + Mount + "mountEvolutionBtn", "wait 5",
				"show " + Mount + "mountLvlLab", "show " + Mount + "copperLab/label");
			Assert.Contains ("label \"Horse\"", shown [6]);
			Assert.Contains ("label \"Grade 1\"", shown [7]);
			Assert.Contains ("11400402 {\"auto_buy\":0}", shown [8] + shown [9]);
			Assert.Contains ("label \"Grade 2\"", shown [10]);
			Assert.Contains ("label \"[563311]200[-]\"", shown [11]);
		}

		// The pay window lists the payRate table's tiers; a tier asks the server flag (the login's
		// sign, s1) and goes with it to the platform's billing (sdkConfig's platform), which answers
		// it unpaid.
		[Fact]
		public void PayWindowListsTheTiers ()
		{
			const string Grid = "@windowUI/PayWindowPanel/PayWindow/dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.Play ("click @mainUI/mainPanel/topRightPanel/funcIconPanel/reward", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/AwardPanel/welfare", "wait 2",
				"click @windowUI/welfarePanel/welfare/content/expRestoreTab", "wait 1",
				"click @windowUI/welfarePanel/welfare/content/expRestorePanel/goldBtn", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 2",
				"show " + Grid + "cell001/PayIngotItem/gameObject", "click " + Grid + "cell001", "wait 2");
			Assert.Contains ("num2  sprite pay0", shown [10]);
			Assert.Contains ("10100101 {}", shown [11] + shown [12]);
			// 100 ingots are 10 of money; the engine's log holds the billing's answer
			Assert.Contains ("sdk: Pay 10 s1|0", Stage.Output);
			Assert.Contains ("sdk: payment not made (unpaid)", Stage.Output);
		}

		// The activity table's 100000049 and 100000050 give the activity window its honour and
		// medal buttons, which open their shops; the medal shop lists the reply's Ruby.
		[Fact]
		public void HonourAndMedalShopsOpenFromTheirActivities ()
		{
			const string Grid = Activity + "dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.PlayWith (new[] { ("51401601.shop_type=118.json", "{ \"reply\": { \"shop_type\": 118, \"item_list\": [ { \"item_id\": 201101001, \"morale\": 50 } ] } }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/activity", "wait 2",
				"click " + Grid + "cell003", "wait 1", "click " + Activity + "mybutton#2", "wait 2",
				"click @windowUI/HonorShopPanel/frameGo/closeButton", "wait 1",
				"click " + Grid + "cell004", "wait 1", "click " + Activity + "mybutton#2", "wait 2",
				"show @windowUI/MedalShopPanel/MedalShop/content/dragList/content/myDragScrollList/UIGrid/cell000/itemName");
			Assert.Contains ("11401601 {\"shop_type\":116}", shown [6] + shown [7]);
			Assert.Contains ("11401601 {\"shop_type\":118}", shown [12] + shown [13]);
			Assert.Contains ("itemName  label \"Ruby\"", shown [14]);
		}

		// The god ring's reply and table show its cost and progress; the upgrade panel's button,
		// short of material, sends the upgrade once the prompt is accepted (with auto-buy), whose
		// reply moves the progress.
		[Fact]
		public void GodRingIsUpgraded ()
		{
			const string Ring = "@windowUI/GodRingPanel/GodRing/content/";
			string[] shown = Stage.PlayWith (new[] {
				("51403301.json", "{ \"reply\": { \"ring_id\": [ 205000001 ], \"ring_level\": [ 1 ], \"ring_process\": [ 200 ], \"selected\": [ 0 ], \"is_full\": [ 0 ] } }"),
				("51403303.json", "{ \"reply\": { \"ring_id\": 205000001, \"ring_level\": 1, \"ring_process\": 350, \"is_full\": 0 } }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/godRing", "wait 2",
				"show " + Ring + "godRingPanel#2/myprogressbar/UILabel",
				"click " + Ring + "godRingPanel/btnUpgrade", "wait 1",
				"click " + Ring + "godRingPanel#1/btnUpgrade", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 1",
				"show " + Ring + "godRingPanel#1/myprogressbar/UILabel");
			Assert.Contains ("label \"200/1000\"", shown [4]);
			Assert.DoesNotContain ("11403303", shown [7] + shown [8]);
			Assert.Contains ("11403303 {\"auto_buy\":1,\"ring_id\":205000001,\"select_type\":0}", shown [9] + shown [10]);
			Assert.Contains ("label \"350/1000\"", shown [11]);
		}

		// The spoor's level below the table's top level shows its progress and cost; its upgrade,
		// short of material, is sent once the prompt is accepted.
		[Fact]
		public void SpoorShowsItsProgressBelowTheTop ()
		{
			const string Spoor = "@windowUI/SpoorPanel/Spoor/content/spoorPanel/";
			string[] shown = Stage.PlayWith (new[] { ("51403204.json", "{ \"reply\": { \"spoor_id\": 32000001, \"spoor_lv\": 1, \"spoor_progress\": 45, \"progress_upper\": 100 } }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/spoor", "wait 2",
				"show " + Spoor + "myprogressbar/UILabel", "click " + Spoor + "btnUpgrade", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 1");
			Assert.Contains ("label \"45/100\"", shown [4]);
			Assert.DoesNotContain ("11403201", shown [5] + shown [6]);
			Assert.Contains ("11403201", shown [7] + shown [8]);
		}

		// The spoor's look window (spoor table's look Mist, its levels' exp) shows the reply's level
		// and exp; the look's push, here after its button, shows its new level and exp, and its
		// countdown gives way to permanence.
		[Fact]
		public void SpoorLookFollowsItsPush ()
		{
			const string Look = "@windowUI/SpoorIllusionPanel/SpoorIllusion/content/";
			string[] shown = Stage.PlayWith (new[] {
					("51403205.json", "{ \"reply\": { \"illusion_exp\": 20, \"illusion_id\": 33000001, \"illusion_level\": 0, \"illusion_list\": [ { \"illusion_id\": 33000001, \"left_sec\": 90061 } ] } }"),
					("51403203.json", "{ \"reply\": { \"illusion_id\": 33000001 }, \"pushes\": [ { \"id\": 80400604, \"body\": { \"curr_exp\": 150, \"curr_lvl\": 1, \"id\": 33000001, \"type\": 0 } } ] }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/spoor", "wait 2",
				"click @windowUI/SpoorPanel/Spoor/content/bg#2", "wait 2", "show " + Look,
				"click " + Look + "btnIllusion", "wait 1", "show " + Look);
			Assert.Contains ("lblSpoorLvl  label \"LV:0\"", shown [6]);
			Assert.Contains ("bar/UILabel  label \"20/100\"", shown [6]);
			Assert.Contains ("lblSpoorInfo  label \"[000000]110752", shown [6]);
			Assert.Contains ("lblSpoorLvl  label \"LV:1\"", shown [9]);
			Assert.Contains ("bar/UILabel  label \"150/200\"", shown [9]);
			Assert.Contains ("lblSpoorInfo  label \"[000000]\\n110755", shown [9]);
		}

		// The to-orange tab chooses the pack's purple sword and shows its cost from equipProperty
		// "13"; the button sends the turn and the reply names the orange sword.
		[Fact]
		public void PurpleEquipmentIsTurnedOrange ()
		{
			const string Orange = "@windowUI/EquipToOrangePanel/EquipToOrange/content/gameObject";
			const string Cell = Orange + "/PlayerequipPanel/equipTabbedPane/contents/EquipOnPack/dragList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] { ("51400622.json", "{ \"reply\": { \"aim_item_id\": 101000004 } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpEquip", "wait 2",
				"click @windowUI/equipintensifyPanel/equipintensify/content/ButtonList/content/EquipToOrange", "wait 2",
				"click " + Cell, "wait 1", "show " + Orange + "#1/201300013",
				"click " + Orange + "#1/oneBtn", "wait 1", "show @OperateAlert#1");
			Assert.Contains ("label \"100505[000000]Stone[-] x [FF0000]1[-]\"", shown [12]);
			Assert.Contains ("11400622 {\"is_force_buy\":0,\"item_id\":101000005,\"pkg_index\":7,\"pkg_type\":2}", shown [13] + shown [14]);
			Assert.Contains ("Orange Sword", shown [15]);
		}

		// The same purple sword bound (bind 2), with no Stone at all: the button asks first (108151,
		// the turn makes it unbound) and sends nothing until answered.
		[Fact]
		public void BoundEquipmentShortOfBoundStoneAsksBeforeTurningOrange ()
		{
			const string Orange = "@windowUI/EquipToOrangePanel/EquipToOrange/content/gameObject";
			const string Cell = Orange + "/PlayerequipPanel/equipTabbedPane/contents/EquipOnPack/dragList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] { ("51404001.json", "{ \"reply\": { \"intensifyValue\": 30, \"costGold\": 20, \"costCopper\": 1000, \"costItem\": [ { \"obj_id\": 201300013, \"obj_value\": 2 } ], \"costCopperToGold\": 0, \"allGold\": 20 },"
				+ " \"pushes\": [ { \"id\": 81400101, \"body\": { \"pack_type\": 2, \"pack_item_list\": [ { \"id\": 101000005, \"index\": 7, \"amount\": 1, \"bind\": 2 } ] } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpEquip", "wait 2",
				"click @windowUI/equipintensifyPanel/equipintensify/content/ButtonList/content/EquipToOrange", "wait 2",
				"click " + Cell, "wait 1", "click " + Orange + "#1/oneBtn", "wait 1", "show @windowUI/myAlertPanel");
			Assert.Contains ("108151", shown [14]);
			Assert.DoesNotContain ("11400622", string.Join ("", shown));
		}

		// Items whose window index opens a window from the pack (item table): the ranking note opens
		// the ranking window (rankHang's types), the rename card the rename popup; the drug ticket
		// gives the code's own alert below level 20.
		[Fact]
		public void PackItemsOpenTheirWindows ()
		{
			const string Image = "@windowUI/packPanel/pack/content/listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#";
			const string Use = "@windowUI/itemDetailPanel/itemDetail/itemDetail/onUseBtn";
			string[] shown = Stage.Play ("click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click " + Image + "8", "wait 1", "click " + Use, "wait 1",
				"show @OperateAlert#1", "click " + Image + "10", "wait 1", "click " + Use, "wait 2",
				"show @windowUI/rankingPanel/frameGo/closeButton", "click @windowUI/rankingPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click " + Image + "12", "wait 1", "click " + Use, "wait 2",
				"show @windowUI/New Game ObjectPanel/New Game Object/mybutton");
			Assert.Contains ("label \"[ffee02]102116[-]\"", shown [8]);
			Assert.Contains ("10100701 {\"data_type\":0,\"rank_type\":1}", shown [11] + shown [12]);
			Assert.Contains ("closeButton  [click]", shown [13]);
			Assert.Contains ("label \"102438\"", shown [22]);
		}

		// The auction window tells the task on opening; its sell button opens the pack view; the Jade
		// (auction flag) goes to the sale window at the last price, whose OK puts it up; the reply
		// takes it from the pack.
		[Fact]
		public void ItemIsPutUpForAuction ()
		{
			const string Image = "@windowUI/packViewPanel/packView/content/listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#13";
			string[] shown = Stage.PlayWith (new[] { ("50100507.json", "{ \"reply\": { \"last_copper\": 120, \"fee_per\": 5 } }"),
					("50100502.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 2, \"del_item_list\": [ { \"del_index\": 13, \"del_amount\": 1 } ] } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @windowUI/ExpPanel/ExpAuction", "wait 2",
				"click @windowUI/auctionPanel/auction/tabbed/contents/AuctionPanel/sellBtn", "wait 2",
				"click " + Image, "wait 1", "click @windowUI/itemDetailPanel/itemDetail/itemDetail/onAuctionSaleBtn", "wait 1",
				"click @windowUI/OnSaleWindowPanel/OnSaleWindow/content/mybutton", "wait 2", "show " + Image);
			Assert.Contains ("11400342 {}", shown [6] + shown [7]);
			Assert.Contains ("10100502 {\"item_amount\":1,\"item_index\":13,\"money_amount\":120,\"money_type\":1", shown [14] + shown [15]);
			Assert.Contains ("no object", shown [16]);
		}
	}
}
