using System;
using Xunit;

namespace Tests
{
	// The guild's modules through the Player from the start: each request reaches the game server
	// stand-in with the values given, and its reply (the test's own) changes the window or the scene.
	public class FactionModuleTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";
		const string Exit = "@mainUI/mainPanel/topRightPanel/pauseAndExit/btnExit";

		// A reply file whose role push puts the role, a member of guild 7 "Dawn", in the scene, then
		// the further pushes.
		static (string, string) Enters (string file, int scene, string pushes = "")
		{
			return (file, Stage.EnterScene (scene, "{}", ", \"weapon_id\": 101000001, \"league_id\": 7, \"league_name\": \"Dawn\"", pushes));
		}

		// A role without a guild (user 10002) gets the guild list; an empty name gets the code's
		// alert and sends nothing; "Dawn" is created and the guild window shows its hall and members.
		[Fact]
		public void GuildIsListedCreatedAndShowsItsHallAndMembers ()
		{
			const string Create = "@windowUI/factionCreatePanel/factionCreate/content/";
			const string Tabs = "@windowUI/factionPanel/faction/content/mainPanel/tabbed/";
			Environment.SetEnvironmentVariable ("GAME_USER_ID", "10002");
			try {
				string[] shown = Stage.PlayWith (new[] {
						("51405901.json", "{ \"reply\": { \"pageNow\": 1, \"totalPages\": 1, \"list\": [ { \"index\": 2, \"name\": \"Harbor\", \"rank\": 2, \"lvl\": 2, \"leaderName\": \"Sailor\", \"count\": 8 } ] } }"),
						("51405904.json", "{ \"reply\": { \"index\": 7, \"name\": \"Dawn\" } }"),
						("51405913.json", "{ \"reply\": { \"index\": 7, \"name\": \"Dawn\", \"count\": 2, \"rank\": 5, \"leaderName\": \"Hero\", \"lvl\": 1, \"position\": 40 } }"),
						("51405912.json", "{ \"reply\": { \"pageNow\": 1, \"totalPages\": 1, \"list\": [ { \"id\": 1002, \"name\": \"Elder\", \"post\": 30, \"lv\": 30 } ] } }") },
					"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
					"click @windowUI/ExpPanel/ExpFaction", "wait 2",
					"show @windowUI/factionListWindowPanel/factionListWindow/dragList",
					"click @windowUI/factionListWindowPanel/factionListWindow/createBtn", "wait 2",
					"click " + Create + "noOneBtn", "wait 1", "show @OperateAlert",
					"type " + Create + "input Dawn", "click " + Create + "noOneBtn", "wait 3",
					"show " + Tabs + "contents/HallPanel/lblName",
					"click " + Tabs + "tabContent/myTabbutton#2", "wait 1", "show " + Tabs + "contents/MemberManagerPanel");
				Assert.Contains ("11405901 {\"checkbox\":0,\"pageId\":1}", string.Join ("", shown [..5]));
				Assert.Contains ("nameLabel  label \"Harbor\"", shown [4]);
				Assert.Contains ("所输名字包含空格或非法字符", shown [9]);
				Assert.DoesNotContain ("11405904", string.Join ("", shown [..10]));
				Assert.Contains ("11405904 {\"intro\":\"\",\"name\":\"Dawn\",\"type\":1}", string.Join ("", shown [10..13]));
				Assert.Contains ("lblName  label \"Dawn\"", shown [13]);
				Assert.Contains ("nameLabel  label \"Elder\"", shown [16]);
			} finally {
				Environment.SetEnvironmentVariable ("GAME_USER_ID", null);
			}
		}

		// A join whose reply joins no guild yet leaves the row applied, so its second click cancels.
		[Fact]
		public void AppliedGuildRowCancelsOnItsSecondClick ()
		{
			const string Row = "@windowUI/factionListWindowPanel/factionListWindow/dragList/content/myDragScrollList/UIGrid/cell000/inBtn";
			Environment.SetEnvironmentVariable ("GAME_USER_ID", "10002");
			try {
				string[] shown = Stage.PlayWith (new[] {
						("51405901.json", "{ \"reply\": { \"pageNow\": 1, \"totalPages\": 1, \"list\": [ { \"index\": 5, \"name\": \"Harbor\", \"rank\": 2, \"lvl\": 2, \"leaderName\": \"Sailor\", \"count\": 8 } ] } }") },
					"click @mainUI/mainPanel/playerPanel/headImage", "wait 1", "click @windowUI/ExpPanel/ExpFaction", "wait 2",
					"click " + Row, "wait 1", "click " + Row, "wait 1");
				Assert.Contains ("11405902 {\"list\":[5]}", string.Join ("", shown [4..6]));
				Assert.Contains ("11405903 {\"index\":5}", string.Join ("", shown [6..]));
			} finally {
				Environment.SetEnvironmentVariable ("GAME_USER_ID", null);
			}
		}

		// The guild war's join is answered with scene 40003 and its side panel; the exit leaves it.
		[Fact]
		public void GuildWarJoinEntersItsSceneAndExitLeavesIt ()
		{
			string[] shown = Stage.PlayWith (new[] { Enters ("51406001.json", 40003), Enters ("51406002.json", 10400) },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/activity", "wait 2",
				"click @windowUI/activityPanel/activity/content/dragList/content/myDragScrollList/UIGrid/cell002", "wait 1",
				"click @windowUI/activityPanel/activity/content/mybutton#2", "wait 2",
				"click @windowUI/factionWarWindowPanel/factionWarWindow/content/sJoinFactionWar", "wait 3",
				"show @mainUI/mainPanel/FactionWarInfoPanel/lblName",
				"click " + Exit, "wait 1", "click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 3");
			Assert.Contains ("11406001 {}", shown [8] + shown [9]);
			Assert.Contains ("label \"Scene 40003\"", shown [10]);
			Assert.Contains ("11406002 {}", string.Join ("", shown [13..]));
		}

		// The siege window's enter is answered with scene 30501 and the siege panel's push, which
		// shows the exit; the chat window opened before is closed on entering.
		[Fact]
		public void SiegeEntryEntersTheSiegeScene ()
		{
			string[] shown = Stage.PlayWith (new[] { Enters ("51406101.json", 30501, ", { \"id\": 80401401, \"body\": { \"show_transfer\": 1 } }") },
				"click @mainUI/topMiddle/chatwindow/miniChatWindow2", "wait 1", "show @mainUI/topMiddle/chatwindow/chatwindow2",
				"click " + Fun + "funcIconPanel/100000034", "wait 2",
				"click @windowUI/factionsiegeactionPanel/factionsiegeaction/content/sEnterFactionSiege", "wait 3",
				"show @mainUI/miniMap/lblName", "show " + Exit, "show @mainUI/topMiddle/chatwindow/chatwindow2");
			Assert.DoesNotContain ("no object", shown [2]);
			Assert.Contains ("11406101 {}", shown [5] + shown [6]);
			Assert.Contains ("label \"Scene 30501\"", shown [7]);
			Assert.DoesNotContain ("no object", shown [8]);
			Assert.Contains ("no object", shown [9]);
		}

		// The express car window asks where the carts are; its enter is answered with scene 30401,
		// which puts up the express tip panel.
		[Fact]
		public void ExpressCarEntryEntersTheExpressScene ()
		{
			string[] shown = Stage.PlayWith (new[] { Enters ("51406204.json", 30401) },
				"click " + Fun + "funcIconPanel/100000020", "wait 2",
				"click @windowUI/FECarInfoWindowPanel/FECarInfoWindow/content/enterBtn", "wait 3",
				"show @mainUI/miniMap/lblName", "show @mainUI/FactionExpressTipPanel");
			Assert.Contains ("11406203 {}", shown [0] + shown [1]);
			Assert.Contains ("11406204 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"Scene 30401\"", shown [4]);
			Assert.DoesNotContain ("no object", shown [5]);
		}

		// In scene 10500, where the carts run, the map asks the carts' places; a cart's place from the
		// server puts its icon on the map.
		[Fact]
		public void CartPlaceShowsOnTheMap ()
		{
			string[] shown = Stage.PlayAs ("Escort", new[] { ("51406203.json", "{ \"reply\": { \"roleId\": 5001, \"kind\": 1, \"px\": 1700, \"py\": 1250 } }") },
				"wait 1", "click @mainUI/miniMap/miniMapBg", "wait 2",
				"show @windowUI/mapWorldPanel/mapWorld/content/currentMapPanel/gameObject/gameObject/gameObject/5001");
			Assert.Contains ("11406203 {}", shown [1] + shown [2]);
			Assert.Contains ("5001  sprite dart_1", shown [3]);
		}

		// The hegemony ranking asks the rank; its enter is answered with the brawl's scene 30201.
		[Fact]
		public void HegemonyEntryEntersTheBrawl ()
		{
			string[] shown = Stage.PlayWith (new[] { Enters ("51406302.json", 30201) },
				"click " + Fun + "funcIconPanel/100000007", "wait 2",
				"click @windowUI/FactionHegemontRankWindowPanel/FactionHegemontRankWindow/content/enterBtn", "wait 3",
				"show @mainUI/miniMap/lblName", "show @mainUI/mainPanel/FubenRankPanel");
			Assert.Contains ("11406301 {}", shown [0] + shown [1]);
			Assert.Contains ("11406302 {}", shown [2] + shown [3]);
			Assert.Contains ("label \"Scene 30201\"", shown [4]);
			Assert.DoesNotContain ("no object", shown [5]);
		}

		// The hall's shop lists a good without a donation cost (the field left out, 0): its cell still
		// shows the good and its cost 0.
		[Fact]
		public void ShopGoodWithoutDonationCostIsListed ()
		{
			const string Cell = "@windowUI/factionShopPanel/factionShop/dragList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] { ("51405908.json", "{ \"reply\": { \"list\": [ { \"id\": \"200000003\", \"materialType\": 4, \"times\": 2, \"shopType\": 4, \"bind\": 1, \"lvl\": 1, \"price\": 0 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpFaction", "wait 2",
				"click @windowUI/factionPanel/faction/content/mainPanel/tabbed/contents/HallPanel/iconList/content/myDragScrollList/UIGrid/cell001", "wait 2",
				"show " + Cell);
			Assert.Contains ("11405908", shown [4] + shown [5]);
			Assert.Contains ("materialText  label \"1006620\"", shown [6]);
			Assert.Contains ("itemNameText  label \"Herb\"", shown [6]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The hook settings kept by the server are asked at the start, and closing the hook tab
		// sends them back as read (70 and 40, not the defaults).
		[Fact]
		public void HookSettingsAreReadAtTheStartAndSentOnClosing ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51406405.json", "{ \"reply\": { \"lifeAndMagic\": [60, 30], \"transferHp\": [10, 15], \"autoUseScroll\": [false, true],"
				+ " \"autoUseDrug\": 0, \"autoBuyDrug\": false, \"autoRevive\": true, \"autoAvoidBoss\": true, \"autoPickUp\": 1 } }") },
				"click " + Fun + "setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/hookTab", "wait 1",
				"click @windowUI/SettingWindowPanel/frameGo/closeButton", "wait 1");
			Assert.Contains ("11406406 {\"autoAvoidBoss\":true,\"autoBuyDrug\":false,\"autoPickUp\":1,\"autoRevive\":true,\"autoUseDrug\":0,\"autoUseScroll\":[false,true],\"lifeAndMagic\":[60,30],\"transferHp\":[10,15]}", shown [4] + shown [5]);
		}

		// The auto drug box ticked, its second dot chosen, the box unticked and ticked again: closing
		// sends the second dot (2), the one last chosen.
		[Fact]
		public void HookAutoDrugKeepsTheDotChosen ()
		{
			const string Drug = "@windowUI/SettingWindowPanel/SettingWindow/content/hookPanel/defaultBaseboard6/";
			string[] shown = Stage.PlayWith (new[] { ("51406405.json", "{ \"reply\": { \"lifeAndMagic\": [60, 30], \"transferHp\": [10, 15], \"autoUseScroll\": [false, true],"
				+ " \"autoUseDrug\": 0, \"autoBuyDrug\": false, \"autoRevive\": true, \"autoAvoidBoss\": true, \"autoPickUp\": 1 } }") },
				"click " + Fun + "setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/hookTab", "wait 1",
				"click " + Drug + "0", "click " + Drug + "2", "click " + Drug + "0", "click " + Drug + "0",
				"click @windowUI/SettingWindowPanel/frameGo/closeButton", "wait 1");
			Assert.Contains ("\"autoUseDrug\":2,", shown [8] + shown [9]);
		}
	}
}
