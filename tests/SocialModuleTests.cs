using Xunit;

namespace Tests
{
	// The chat, mall, team, map transfer and marriage requests, played by the Player from the start
	// with the shipped tables and the game server stand-in's reply files.
	public class SocialModuleTests
	{
		const string Chat = "@mainUI/topMiddle/chatwindow/chatwindow2/";
		const string Map = "@windowUI/mapWorldPanel/mapWorld/content/currentMapPanel/gameObject/";
		const string Team = "@mainUI/mainPanel/taskAndTeam/teamPanel";

		// An empty line sends nothing; a typed line goes out on the world channel and the line the
		// server sends back is laid in the window's list.
		[Fact]
		public void ChatLineSentIsShownInTheList ()
		{
			string[] shown = Stage.Play ("click @mainUI/topMiddle/chatwindow/miniChatWindow2", "wait 1",
				"click " + Chat + "inputPanel2/wordChatInput/sendBtn", "wait 2",
				"type " + Chat + "inputPanel2/wordChatInput/Input hello",
				"click " + Chat + "inputPanel2/wordChatInput/sendBtn", "wait 2",
				"show " + Chat + "allMsgList2");
			Assert.DoesNotContain ("114053", shown [2] + shown [3] + shown [4]);
			Assert.Contains ("11405301 {\"channel\":1,\"chatType\":1,\"wcontent\":\"hello\"}", string.Join ("", shown [5..]));
			Assert.Contains ("line0/chatLabel  label \"[044d83]105100[-][ff0000][u][url=nameClick,1001/%&Hero]Hero[/u]：[/url][-][000000]hello\"", shown [7]);
		}

		// The friend menu's private chat opens the chat window on the private channel with the
		// friend: a line there goes to that friend and comes back as a private line.
		[Fact]
		public void FriendMenuOpensThePrivateChat ()
		{
			string[] shown = Stage.Play ("click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click @windowUI/friendPanel/friend/tabbed/contents/FriendPanel/dragList/content/myDragScrollList/UIGrid/cell000", "wait 1",
				"click @windowUI/friendPanel/friend/content/FriendMenu/chatPrivateBtn", "wait 1",
				"show " + Chat + "btnPanel2/privateChat/Label",
				"type " + Chat + "inputPanel2/wordChatInput/Input hi Lin",
				"click " + Chat + "inputPanel2/wordChatInput/sendBtn", "wait 2",
				"show " + Chat + "allMsgList2/DragPanel/line0/chatLabel");
			Assert.Contains ("privateChat/Label  label \"Lin\"", shown [10]);
			Assert.Contains ("11405302 {\"channel\":6,\"chatType\":1,\"roleID\":\"1002\",\"wcontent\":\"hi Lin\"}", string.Join ("", shown [12..]));
			Assert.Contains ("105103[-]♈hi Lin\"", shown [14]);
		}

		// The mall lists the goods of its first category; a purchase is sent with the item and its
		// reply's money push shows the gold left.
		[Fact]
		public void MallPurchaseShowsTheGoldLeft ()
		{
			const string Mall = "@windowUI/MallPanel/Mall/content/";
			string[] shown = Stage.Play ("click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpMall", "wait 3",
				"show " + Mall + "dragList/content/myDragScrollList/UIGrid/cell000/itemNameText",
				"click " + Mall + "dragList/content/myDragScrollList/UIGrid/cell000/buyBtn", "wait 1",
				"click @windowUI/MallBuyWindowPanel/MallBuyWindow/content/gameObject/mybutton", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 2",
				"show " + Mall + "goldText");
			Assert.Contains ("11405401 {\"shop_type\":1}", shown [2] + shown [3] + shown [4]);
			Assert.Contains ("itemNameText  label \"[000000]Herb[-]\"", shown [4]);
			Assert.Contains ("11405403 {\"item_amount\":1,\"item_id\":200000003,\"shop_type\":1}", shown [9] + shown [10] + shown [11]);
			Assert.Contains ("goldText  label \"990\"", shown [11]);
		}

		// A team created lists its members in the team tab with the leave button; leaving it brings
		// the create button back.
		[Fact]
		public void TeamCreatedAndLeft ()
		{
			string[] shown = Stage.Play ("click @mainUI/mainPanel/taskAndTeam/gameObject#3/off_btn_icon1", "wait 2",
				"click " + Team + "/createTeamBtn", "wait 2", "show " + Team,
				"click " + Team + "/exitTeamBtn", "wait 2", "show " + Team);
			Assert.Contains ("11405602 {\"roleId\":0}", shown [2] + shown [3]);
			Assert.Contains ("member1  label \"Lin  12\"", shown [4]);
			Assert.Contains ("exitTeamBtn", shown [4]);
			Assert.Contains ("11405605 {}", shown [5] + shown [6]);
			Assert.Contains ("createTeamBtn", shown [7]);
			Assert.DoesNotContain ("member0", shown [7]);
		}

		// The world map's transfer to an NPC is sent with its place; the reply's role push enters the
		// scene there.
		[Fact]
		public void MapTransferMovesTheRole ()
		{
			string[] shown = Stage.Play ("click @mainUI/miniMap/miniMapBg", "wait 1",
				"click " + Map + "npc", "wait 1", "click " + Map + "gameObject/npc", "wait 1",
				"click " + Map + "gameObject#2/transferBtn", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 3",
				"show @mainUI/miniMap/lblPoint");
			Assert.Contains ("11405803 {\"posX\":1800,\"posY\":1300,\"sceneId\":10400}", shown [8] + shown [9] + shown [10]);
			Assert.Contains ("lblPoint  label \"56,40\"", shown [10]);
		}

		// Walking to the matchmaker sends the proposal, whose reply opens the wedding window; its
		// confirm gives the code's own notice to a role that leads no team.
		[Fact]
		public void ProposalAtTheMatchmakerOpensTheWeddingWindow ()
		{
			const string Wedding = "@windowUI/GodsentMarriageWindowPanel/GodsentMarriageWindow/";
			string[] shown = Stage.Play ("click @mainUI/miniMap/miniMapBg", "wait 1",
				"click " + Map + "npc", "wait 1", "click " + Map + "gameObject/npc", "wait 1",
				"click " + Map + "gameObject#2/walkBtn", "wait 4",
				"show " + Wedding + "lblText",
				"click " + Wedding + "content/confirmbutton", "wait 1", "show @OperateAlert");
			Assert.Contains ("11405502 {}", shown [6] + shown [7] + shown [8]);
			Assert.Contains ("lblText  label \"107901\"", shown [8]);
			Assert.Contains ("label \"[ffee02]110291[-]\"", shown [11]);
		}

		// The settings' customer service button opens the feedback tab: a submit with no title gets
		// the code's alert and sends nothing; a typed feedback is sent and the reply's code gives
		// the sent alert; the replies tab lists the staff's answer.
		[Fact]
		public void FeedbackIsSentAndItsReplyListed ()
		{
			const string Tabbed = "@windowUI/customServicePanel/customService/content/tabbed/";
			string[] shown = Stage.Play ("click @mainUI/mainPanel/topRightPanel/setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/customServiceBtn", "wait 2",
				"click " + Tabbed + "contents/FeedBackPanel/submitBtn", "show @OperateAlert", "wait 2",
				"type " + Tabbed + "contents/FeedBackPanel/titleInput Lost sword",
				"type " + Tabbed + "contents/FeedBackPanel/contentInput My sword is gone",
				"click " + Tabbed + "contents/FeedBackPanel/submitBtn", "wait 1", "show @OperateAlert",
				"click " + Tabbed + "tabContent/myTabbutton#2", "wait 2", "show " + Tabbed + "contents/ReplyPanel/replyLabel");
			Assert.Contains ("label \"[ffee02]106671[-]\"", shown [5]);
			Assert.DoesNotContain ("11405703", string.Join ("", shown [4..9]));
			Assert.Contains ("11405703 {\"content\":\"My sword is gone\",\"isSubmit\":1,\"title\":\"Lost sword\",\"type\":1}", string.Join ("", shown [9..13]));
			Assert.Contains ("label \"[ffee02]106673[-]\"", shown [11]);
			Assert.Contains ("replyLabel  label \"It is back in your pack\"", shown [14]);
		}
	}
}
