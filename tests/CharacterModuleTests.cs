using Xunit;

namespace Tests
{
	// The character modules (talismans, fly up, fashion and titles, the role window and equipment,
	// pets) through the Player from the start; the replies whose values are shown are the test's own.
	public class CharacterModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";
		const string Upgrade = "@windowUI/TalismanUpgradePanel/TalismanUpgrade/content/";
		const string Soul = "@windowUI/TalismanSoulPanel/TalismanSoul/content/";
		const string Fashion = "@windowUI/fashionPanel/fashion/content/fashionPanel/";
		const string Titles = Fashion + "tabbed/contents/Title/gameObject/dragList/content/myDragScrollList/UIGrid/";
		const string Pets = "@windowUI/cutePetPanel/cutePet/content/PetsPanel/";
		const string PetList = Pets + "petListPanel/petDragList/content/myDragScrollList/UIGrid/";
		const string Pack = "@windowUI/packPanel/pack/content/";

		static string[] ToFlyUp = { "click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/training", "wait 2",
			"click @windowUI/TrainingPanel/Training/content/lblGotoFeisheng", "wait 2" };

		// The promote panel's button, short of Stone and copper, gives the code's own alert; its OK
		// sends the upgrade with autoUse and the reply's level 2 raises the stat to the table's +30.
		[Fact]
		public void TalismanUpgradeAsksFirstWhenShortThenShowsTheReply ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51404603.json", "{ \"reply\": { \"id\": 1, \"rankLvl\": 2, \"rankGrade\": 1, \"rankStar\": 2, \"rankValue\": 0 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/talisman", "wait 2",
				"click " + Upgrade + "proObj/promoteBtn", "wait 1", "click " + Upgrade + "TalismanPromotePanel/content/handleBtn", "wait 1",
				"show @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/contentLabel",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 1",
				"show " + Upgrade + "TalismanPromotePanel/content/currProLb");
			Assert.Contains ("11404601 {}", string.Join ("", shown [2..5]));
			Assert.Contains ("contentLabel  label \"100521\"", shown [8]);
			Assert.Contains ("11404603 {\"autoUse\":true,\"id\":1}", shown [9] + shown [10]);
			Assert.Contains ("+30", shown [11]);
		}

		// The soul tab asks for its list; with auto use ticked its button sends at once and the bar
		// shows the reply's value.
		[Fact]
		public void TalismanSoulSendsItsRequestAndShowsTheReply ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51404703.json", "{ \"reply\": { \"id\": 1, \"qualityLvl\": 1, \"qualityGrade\": 1, \"qualityStar\": 1, \"qualityValue\": 20, \"skillId\": 101, \"skillLvl\": 1 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/talisman", "wait 2",
				"click " + Upgrade + "ButtonList/content/TalismanSoul", "wait 2", "click " + Soul + "proObj/promoteBtn", "wait 1",
				"click " + Soul + "TalismanPromotePanel/content/autoUseBox", "click " + Soul + "TalismanPromotePanel/content/handleBtn", "wait 1",
				"show " + Soul + "TalismanPromotePanel/content/expBar/UILabel");
			Assert.Contains ("11404701 {}", shown [4] + shown [5]);
			Assert.Contains ("11404703 {\"autoUse\":true,\"id\":1}", shown [9] + shown [10]);
			Assert.Contains ("label \"20/50\"", shown [11]);
		}

		// The model's full view, closed at once while its effect's load is still on the way, loads
		// nothing into the closed view: no exception.
		[Fact]
		public void TalismanViewClosedWhileItsEffectLoadsThrowsNothing ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/talisman", "wait 2",
				"click " + Upgrade + "gameObject", "click @windowUI/TalismanViewPanel/closeButton", "wait 2");
			Assert.DoesNotContain ("player:", shown [4] + shown [5]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// Fly up asks for its state on opening and sends its button; the wing's reply pushes the
		// fashion level, which the fashion window opened later shows; its cloth list comes from the
		// reply and a click wears the Robe. The title tab's list comes from the reply; choosing the
		// wearable title shows it, a title that cannot be worn gives the code's own alert, and
		// dropping it hides the image again.
		[Fact]
		public void FlyUpFashionAndTitlesReachTheServer ()
		{
			string[] shown = Stage.PlayWith (new[] {
				("51401901.json", "{ \"reply\": { \"curr_wing_id\": 1, \"wing_list\": [ { \"wing_id\": 1, \"wing_level\": 1, \"wing_process\": 10 } ] },"
					+ " \"pushes\": [ { \"id\": 81400606, \"body\": { \"fashion_exp\": 40, \"fashion_level\": 1 } } ] }"),
				("51404801.json", "{ \"reply\": { \"type\": 2, \"list\": [ { \"id\": 103021001, \"type\": 4, \"part\": 2, \"price\": 0 } ] } }"),
				("51404805.json", "{ \"reply\": { \"list\": [ { \"id\": 1000001, \"type\": 1, \"desc\": \"One\", \"output\": \"Level 10\" },"
					+ " { \"id\": 1000002, \"type\": 0, \"desc\": \"Two\", \"output\": \"Level 20\" } ] } }") },
				[.. ToFlyUp,
				"click @windowUI/flyUpWindowPanel/flyUpWindow/content/flyUpBtn", "wait 1",
				"click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/wingWindow", "wait 2",
				"click @windowUI/wingWindowPanel/frameGo/closeButton", "wait 1", "click @windowUI/flyUpWindowPanel/frameGo/closeButton", "wait 1",
				.. ToFlyUp, "click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/fashion", "wait 2",
				"show " + Fashion + "bar/UILabel",
				"click " + Fashion + "tabbed/contents/cloth/dragList/content/myDragScrollList/UIGrid/cell000", "wait 1",
				"click " + Fashion + "tabbed/tabContent/myTabbutton#3", "wait 1",
				"click " + Titles + "cell000/mycheckbox", "wait 1", "show " + Fashion + "titleImage",
				"click " + Titles + "cell001/mycheckbox", "show @OperateAlert",
				"click " + Titles + "cell000/mycheckbox", "wait 1", "show " + Fashion + "titleImage"]);
			Assert.Contains ("11404901 {}", shown [4] + shown [5]);
			Assert.Contains ("11404902 {}", shown [6] + shown [7]);
			Assert.Contains ("11404801 {\"type\":2}", shown [20] + shown [21]);
			Assert.Contains ("label \"40/100\"", shown [22]);
			Assert.Contains ("11404802 {\"id\":103021001}", shown [23] + shown [24]);
			Assert.Contains ("11404805 {}", shown [25] + shown [26]);
			Assert.Contains ("11404806 {\"id\":1000001}", shown [27] + shown [28]);
			Assert.Contains ("titleImage  sprite 1000001", shown [29]);
			Assert.Contains ("label \"[ffee02]101015[-]\"", shown [31]);
			Assert.Contains ("11404807 {\"id\":1000001}", shown [32] + shown [33]);
			Assert.Contains ("player: no object", shown [34]);
		}

		// Two timed titles chosen one after the other: the second's countdown (6 s, its line shown
		// under the description) goes down a second a second, so it still shows after 3 s and is
		// gone after 6.
		[Fact]
		public void TimedTitleChosenSecondCountsDownOnce ()
		{
			const string Desc = Fashion + "tabbed/contents/Title/gameObject/titleDesc";
			string[] shown = Stage.PlayWith (new[] {
				("51404805.json", "{ \"reply\": { \"list\": [ { \"id\": 1000001, \"type\": 0, \"desc\": \"One\", \"output\": \"Level 10\", \"serverLeftTime\": 10 },"
					+ " { \"id\": 1000002, \"type\": 0, \"desc\": \"Two\", \"output\": \"Level 20\", \"serverLeftTime\": 6 } ] } }") },
				[.. ToFlyUp, "click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/fashion", "wait 2",
				"click " + Fashion + "tabbed/tabContent/myTabbutton#3", "wait 1",
				"click " + Titles + "cell000", "wait 1", "click " + Titles + "cell001", "wait 3", "show " + Desc, "wait 3", "show " + Desc]);
			Assert.Contains ("titleDesc  label \"Two\\n101001\"", shown [14]);
			Assert.Contains ("titleDesc  label \"Two\"", shown [16]);
		}

		// The role window's properties give the reply's power; in the pack the Sword's wear button sends its
		// place and the reply's pushes put it in the first worn slot; taking it off empties the slot.
		[Fact]
		public void RoleWindowAndEquipmentReachTheServer ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51405101.json", "{ \"reply\": { \"force\": 4321 } }"),
				("51405102.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 2, \"del_item_list\": [ { \"del_index\": 3, \"del_amount\": 1 } ] } },"
					+ " { \"id\": 81400101, \"body\": { \"pack_type\": 1, \"pack_item_list\": [ { \"id\": 101000001, \"index\": 1, \"amount\": 1 } ] } } ] }"),
				("51405103.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 1, \"del_item_list\": [ { \"del_index\": 1, \"del_amount\": 1 } ] } },"
					+ " { \"id\": 81400101, \"body\": { \"pack_type\": 2, \"pack_item_list\": [ { \"id\": 101000001, \"index\": 5, \"amount\": 1 } ] } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpRole", "wait 2",
				"show @windowUI/playerInfoPanel/playerInfo/content/PlayerInfoPanel/forceLabel",
				"click @windowUI/playerInfoPanel/frameGo/closeButton", "wait 1",
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + "listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#3", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onEquipBtn", "wait 1", "show " + Pack + "PlayerInfoPanel/image#1/icon",
				"click " + Pack + "PlayerInfoPanel/image#1", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onEquipOffBtn", "wait 1", "show " + Pack + "PlayerInfoPanel/image#1/icon");
			Assert.Contains ("11405101 {}", shown [2] + shown [3]);
			Assert.Contains ("forceLabel  label \"4321\"", shown [4]);
			Assert.Contains ("11405102 {\"id\":101000001,\"index\":3,\"packType\":2}", shown [13] + shown [14]);
			Assert.Contains ("icon  sprite loaded_icon", shown [15]);
			Assert.Contains ("11405103 {\"id\":101000001,\"index\":1,\"packType\":1}", shown [18] + shown [19]);
			Assert.Contains ("icon  sprite \n", shown [20] + "\n");
		}

		// The fusion tab's feeding window brings Eggs into the bag (its default reply); the egg
		// window's Egg, fused once, sends the pet's id, the Egg and the count, and the reply's values
		// are the fusion tab's progress.
		[Fact]
		public void PetEggFeedsTheFusionProgress ()
		{
			const string Fuse = Pets + "PetTabPanel/contents/PetFuse/PetFuseUI/";
			string[] shown = Stage.PlayWith (new[] { ("51400525.json", "{ \"reply\": { \"conbine_value\": 55, \"total_value\": 120 } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpPet", "wait 2",
				"click " + Pets + "PetTabPanel/tabContent/myTabbutton#4", "wait 1", "click " + PetList + "cell001", "wait 1",
				"click " + Fuse + "gameObject#1/mybutton", "wait 2", "click @windowUI/UpdateFusePanel/frameGo/closeButton", "wait 1",
				"click " + Fuse + "gameObject#1/mybutton#2", "wait 2",
				"click @windowUI/UseEggFusePanel/UseEggFuse/content/myContent/ToolContain/image", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onFuse", "wait 1",
				"click @windowUI/ToolUseWindowPanel/ToolUseWindow/content/mybutton", "wait 1",
				"show " + Fuse + "growUpProgress/UILabel");
			Assert.Contains ("11400525 {\"beast_id\":2,\"item_id\":200000201,\"num\":1}", shown [18] + shown [19]);
			Assert.Contains ("growUpProgress/UILabel  label \"55/120\"", shown [20]);
		}

		// The pet list comes from the reply; renaming with no name gives the code's own alert; the two
		// pets chosen in turn ask for their own details, each with its id; release, after the code's
		// confirm, sends the chosen pet's id and leaves the other pet.
		[Fact]
		public void PetsReachTheServer ()
		{
			string[] shown = Stage.PlayWith (new[] {
				("51400502.json", "{ \"reply\": { \"beast_evolve\": [ { \"bind_beast\": 1, \"lvl\": 1, \"type\": 1 } ], \"beast_set\": ["
					+ " { \"beast_id\": 1, \"beast_name\": \"Kit\", \"beast_sort\": 10001, \"beast_force\": 100, \"ability\": 1 },"
					+ " { \"beast_id\": 2, \"beast_name\": \"Fawn\", \"beast_sort\": 10001, \"beast_force\": 80, \"ability\": 1 } ] } }"),
				("51405001.json", "{ \"reply\": { \"petID\": 1, \"petTypeID\": 10001, \"petName\": \"Kit\", \"beastLevel\": 5, \"beastAbility\": 1, \"beastGrowth\": 10, \"attack\": 65, \"crite\": 5, \"hit\": 7 } }"),
				("51405001.petId=2.json", "{ \"reply\": { \"petID\": 2, \"petTypeID\": 10001, \"petName\": \"Fawn\", \"beastLevel\": 3, \"beastAbility\": 1, \"beastGrowth\": 8, \"attack\": 45, \"crite\": 4, \"hit\": 6 } }"),
				("51405004.petId=2.json", "{ \"reply\": { \"beast_set\": [ { \"beast_id\": 1, \"beast_name\": \"Kit\", \"beast_sort\": 10001, \"beast_force\": 100, \"ability\": 1 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpPet", "wait 2",
				"show " + PetList + "cell000/petNameLabel",
				"click " + Pets + "PetTabPanel/contents/PetInfomations/gameObject/changeNameBtn", "show @OperateAlert",
				"click " + PetList + "cell000", "wait 1", "show " + Pets + "PetTabPanel/contents/PetInfomations/container/content/gongjiLab",
				"click " + PetList + "cell001", "wait 1", "show " + Pets + "PetTabPanel/contents/PetInfomations/container/content/gongjiLab",
				"click " + Pets + "PetTabPanel/contents/PetInfomations/gameObject/freelifeBtn", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1", "show " + PetList + "cell000/petNameLabel");
			Assert.Contains ("11400502 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"[ffffff]Kit[-]\"", shown [4]);
			Assert.Contains ("label \"[ffee02]105462[-]\"", shown [6]);
			Assert.Contains ("11405001 {\"petId\":1}", shown [7] + shown [8]);
			Assert.Contains ("gongjiLab  label \"65\"", shown [9]);
			Assert.Contains ("11405001 {\"petId\":2}", shown [10] + shown [11]);
			Assert.Contains ("gongjiLab  label \"45\"", shown [12]);
			Assert.Contains ("11405004 {\"petId\":2}", shown [15] + shown [16]);
			Assert.Contains ("label \"[ffffff]Kit[-]\"", shown [17]);
		}

		// The role named in the treasure's record is looked at; its pet tab asks for the pet and
		// mount (10100031), whose reply has a mount grade (0) that the mount table lacks: the pet's
		// name is shown all the same, with no exception.
		[Fact]
		public void OtherRolesPetTabShowsThePetWithAMountGradeNotInTheTable ()
		{
			const string Info = "@windowUI/otherPlayerInfoPanel/otherPlayerInfo/content/verTabbed/";
			string[] shown = Stage.PlayWith (new[] { ("50100031.json", "{ \"reply\": { \"ability\": 10, \"beast_id\": 5, \"beast_level\": 1, \"beast_name\": \"Cub\", \"beast_sort\": 10001, \"evolve_lvl\": 1, \"growth\": 1, \"mount_grade\": 0, \"mount_shape\": 600000001 } }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/treasure", "wait 2",
				"click @windowUI/TreasurePanel/Treasure/content/lblRecord", "wait 2",
				"click " + Info + "tabContent/New Game Object#2", "wait 2",
				"show " + Info + "contents/OtherCutePanel/content/petNameLab");
			Assert.Contains ("10100031 {\"beast_id\":0,\"query_type\":2,\"role_id\":1002}", shown [4] + shown [5]);
			Assert.Contains ("petNameLab  label \"[07ff01]Cub\"", shown [6]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}
	}
}
