using Xunit;

namespace Tests
{
	// The character modules (talismans, fly up, fashion and titles, the role window and equipment,
	// pets) through the Player from the start, answered by the game server stand-in's reply files.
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
		// sends the upgrade with autoUse and the reply raises the stat from +10 to +20.
		[Fact]
		public void TalismanUpgradeAsksFirstWhenShortThenShowsTheReply ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/talisman", "wait 2",
				"click " + Upgrade + "proObj/promoteBtn", "wait 1", "click " + Upgrade + "TalismanPromotePanel/content/handleBtn", "wait 1",
				"show @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/contentLabel",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 1",
				"show " + Upgrade + "TalismanPromotePanel/content/currProLb");
			Assert.Contains ("11404601 {}", string.Join ("", shown [2..5]));
			Assert.Contains ("contentLabel  label \"100521\"", shown [8]);
			Assert.Contains ("11404603 {\"autoUse\":true,\"id\":1}", shown [9] + shown [10]);
			Assert.Contains ("+20", shown [11]);
		}

		// The soul tab asks for its list; with auto use ticked its button sends at once and the bar
		// shows the reply's value.
		[Fact]
		public void TalismanSoulSendsItsRequestAndShowsTheReply ()
		{
			string[] shown = Stage.Play ("click " + Fun + "funcIconPanel/playFun", "wait 1", "click " + Fun + "PlayFunPanel/talisman", "wait 2",
				"click " + Upgrade + "ButtonList/content/TalismanSoul", "wait 2", "click " + Soul + "proObj/promoteBtn", "wait 1",
				"click " + Soul + "TalismanPromotePanel/content/autoUseBox", "click " + Soul + "TalismanPromotePanel/content/handleBtn", "wait 1",
				"show " + Soul + "TalismanPromotePanel/content/expBar/UILabel");
			Assert.Contains ("11404701 {}", shown [4] + shown [5]);
			Assert.Contains ("11404703 {\"autoUse\":true,\"id\":1}", shown [9] + shown [10]);
			Assert.Contains ("label \"0/50\"", shown [11]);
		}

		// Fly up asks for its state on opening and sends its button; the wing's reply pushes the
		// fashion level, which the fashion window opened later shows; its cloth list comes from the
		// reply and a click wears the Robe.
		[Fact]
		public void FlyUpAndFashionReachTheServer ()
		{
			string[] shown = Stage.Play ([.. ToFlyUp,
				"click @windowUI/flyUpWindowPanel/flyUpWindow/content/flyUpBtn", "wait 1",
				"click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/wingWindow", "wait 2",
				"click @windowUI/wingWindowPanel/frameGo/closeButton", "wait 1", "click @windowUI/flyUpWindowPanel/frameGo/closeButton", "wait 1",
				.. ToFlyUp, "click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/fashion", "wait 2",
				"show " + Fashion + "bar/UILabel",
				"click " + Fashion + "tabbed/contents/cloth/dragList/content/myDragScrollList/UIGrid/cell000", "wait 1"]);
			Assert.Contains ("11404901 {}", shown [4] + shown [5]);
			Assert.Contains ("11404902 {}", shown [6] + shown [7]);
			Assert.Contains ("11404801 {\"type\":2}", shown [20] + shown [21]);
			Assert.Contains ("label \"10/100\"", shown [22]);
			Assert.Contains ("11404802 {\"id\":103021001}", shown [23] + shown [24]);
		}

		// The title tab's list comes from the reply; choosing the wearable title shows it, a title
		// that cannot be worn gives the code's own alert, and dropping it hides the image again.
		[Fact]
		public void TitlesAreChosenAndDropped ()
		{
			string[] shown = Stage.Play ([.. ToFlyUp, "click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/fashion", "wait 2",
				"click " + Fashion + "tabbed/tabContent/myTabbutton#3", "wait 1",
				"click " + Titles + "cell000/mycheckbox", "wait 1", "show " + Fashion + "titleImage",
				"click " + Titles + "cell001/mycheckbox", "show @OperateAlert",
				"click " + Titles + "cell000/mycheckbox", "wait 1", "show " + Fashion + "titleImage"]);
			Assert.Contains ("11404805 {}", shown [8] + shown [9]);
			Assert.Contains ("11404806 {\"id\":1000001}", shown [10] + shown [11]);
			Assert.Contains ("titleImage  sprite 1000001", shown [12]);
			Assert.Contains ("label \"[ffee02]101015[-]\"", shown [14]);
			Assert.Contains ("11404807 {\"id\":1000001}", shown [15] + shown [16]);
			Assert.Contains ("player: no object", shown [17]);
		}

		// The role window's properties give its power; in the pack the Sword's wear button sends its
		// place and the reply's pushes put it in the first worn slot; taking it off empties the slot.
		[Fact]
		public void RoleWindowAndEquipmentReachTheServer ()
		{
			string[] shown = Stage.Play ("click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpRole", "wait 2",
				"show @windowUI/playerInfoPanel/playerInfo/content/PlayerInfoPanel/forceLabel",
				"click @windowUI/playerInfoPanel/frameGo/closeButton", "wait 1",
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + "listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#3", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onEquipBtn", "wait 1", "show " + Pack + "PlayerInfoPanel/image#1/icon",
				"click " + Pack + "PlayerInfoPanel/image#1", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onEquipOffBtn", "wait 1", "show " + Pack + "PlayerInfoPanel/image#1/icon");
			Assert.Contains ("11405101 {}", shown [2] + shown [3]);
			Assert.Contains ("forceLabel  label \"1234\"", shown [4]);
			Assert.Contains ("11405102 {\"id\":101000001,\"index\":3,\"packType\":2}", shown [13] + shown [14]);
			Assert.Contains ("icon  sprite loaded_icon", shown [15]);
			Assert.Contains ("11405103 {\"id\":101000001,\"index\":1,\"packType\":1}", shown [18] + shown [19]);
			Assert.Contains ("icon  sprite \n", shown [20] + "\n");
		}

		// The pet list comes from the reply; renaming with no name gives the code's own alert; a pet's
		// details fill the window; release, after the code's confirm, leaves the other pet.
		[Fact]
		public void PetsReachTheServer ()
		{
			string[] shown = Stage.Play ("click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpPet", "wait 2",
				"show " + PetList + "cell000/petNameLabel",
				"click " + Pets + "PetTabPanel/contents/PetInfomations/gameObject/changeNameBtn", "show @OperateAlert",
				"click " + PetList + "cell000", "wait 1", "show " + Pets + "PetTabPanel/contents/PetInfomations/container/content/gongjiLab",
				"click " + Pets + "PetTabPanel/contents/PetInfomations/gameObject/freelifeBtn", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1", "show " + PetList + "cell000/petNameLabel");
			Assert.Contains ("11400502 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"[ffffff]Cub[-]\"", shown [4]);
			Assert.Contains ("label \"[ffee02]105462[-]\"", shown [6]);
			Assert.Contains ("11405001 {}", shown [7] + shown [8]);
			Assert.Contains ("gongjiLab  label \"50\"", shown [9]);
			Assert.Contains ("11405004 {}", shown [12] + shown [13]);
			Assert.Contains ("label \"[ffffff]Pup[-]\"", shown [14]);
		}
	}
}
