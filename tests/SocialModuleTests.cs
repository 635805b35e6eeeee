using Xunit;

namespace Tests
{
	// The chat, friends, mail, mall, team, map transfer, flowers, marriage and customer service,
	// played by the Player from the start with the shipped tables; the replies whose values are
	// shown are the test's own.
	public class SocialModuleTests
	{
		const string Friends = "@windowUI/friendPanel/friend/tabbed/";
		const string FriendList = Friends + "contents/FriendPanel/dragList/content/myDragScrollList/UIGrid";
		static readonly (string, string) Lin = ("50100150.json", "{ \"reply\": { \"friend_type\": 1, \"friend_list\": [ { \"role_id\": 1002, \"name\": \"Lin\", \"level\": 12, \"career\": 1, \"sex\": 1, \"is_online\": 1, \"friend_type\": 1 } ] } }");

		const string Chat = "@mainUI/topMiddle/chatwindow/chatwindow2/";
		const string Map = "@windowUI/mapWorldPanel/mapWorld/content/currentMapPanel/gameObject/";
		const string Team = "@mainUI/mainPanel/taskAndTeam/teamPanel";

		// An empty line sends nothing; a typed line goes out on the world channel and the line the
		// server sends back is laid in the window's list.
		[Fact]
		public void ChatLineSentIsShownInTheList ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51405301.json", "{ \"reply\": { \"chat_info\": { \"channel\": 1, \"type\": 1, \"name\": \"Hero\", \"role_id\": 1001, \"content\": \"hello\" } } }") },
				"click @mainUI/topMiddle/chatwindow/miniChatWindow2", "wait 1",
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
			string[] shown = Stage.PlayWith (new[] { Lin, ("51405302.json", "{ \"reply\": { \"chat_info\": { \"channel\": 6, \"type\": 1, \"name\": \"Hero\", \"role_id\": 1001, \"time\": 1700000000, \"content\": \"hi Lin\" } } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + FriendList + "/cell000", "wait 1",
				"click @windowUI/friendPanel/friend/content/FriendMenu/chatPrivateBtn", "wait 1",
				"show " + Chat + "btnPanel2/privateChat/Label",
				"type " + Chat + "inputPanel2/wordChatInput/Input hi Lin",
				"click " + Chat + "inputPanel2/wordChatInput/sendBtn", "wait 2",
				"show " + Chat + "allMsgList2/DragPanel/line0/chatLabel");
			Assert.Contains ("privateChat/Label  label \"Lin\"", shown [10]);
			Assert.Contains ("11405302 {\"channel\":6,\"chatType\":1,\"roleID\":\"1002\",\"wcontent\":\"hi Lin\"}", string.Join ("", shown [12..]));
			Assert.Contains ("105103[-]♈hi Lin\"", shown [14]);
		}

		// The find tab recommends Mo. An empty name gets the code's alert and sends nothing; Lin,
		// found, is already a friend: his add gets the code's alert and sends nothing. Mo's add is
		// sent, and its reply asks Mo's details, gives the added alert and takes Mo from the
		// recommended. The friend list's menu deletes Lin, who leaves the list.
		[Fact]
		public void FriendIsFoundAddedAndDeleted ()
		{
			const string Find = Friends + "contents/FindFriend/";
			const string Recommended = Find + "dragList/content/myDragScrollList/UIGrid";
			string[] shown = Stage.PlayWith (new[] { Lin,
					("50100154.json", "{ \"reply\": { \"friend_list\": [ { \"role_id\": 1003, \"name\": \"Mo\", \"level\": 8, \"career\": 1, \"is_online\": 1 } ] } }"),
					("50100153.json", "{ \"reply\": { \"friend_info\": { \"role_id\": 1002, \"name\": \"Lin\", \"level\": 12, \"career\": 1, \"is_online\": 1 } } }"),
					("50100151.json", "{ \"reply\": { \"des_friend_type\": 1, \"role_id\": [ 1003 ] } }"),
					("50100155.json", "{ \"reply\": { \"friend_info\": { \"role_id\": 1003, \"name\": \"Mo\", \"level\": 8, \"career\": 1, \"is_online\": 1 } } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + Friends + "tabContent/myTabbutton#5", "wait 1", "show " + Recommended,
				"click " + Find + "findBtn", "show @OperateAlert", "wait 1",
				"type " + Find + "nameInput Lin", "click " + Find + "findBtn", "wait 1", "show " + Find + "find_playerNameLabel",
				"click " + Find + "findAddBtn", "show @OperateAlert", "wait 1",
				"click " + Recommended + "/cell000", "click " + Find + "addBtn", "wait 1", "show @OperateAlert", "show " + Recommended,
				"click " + Friends + "tabContent/myTabbutton", "wait 2",
				"click " + FriendList + "/cell000", "wait 1", "show " + FriendList,
				"click @windowUI/friendPanel/friend/content/FriendMenu/delFriendBtn", "wait 1", "show " + FriendList);
			Assert.Contains ("10100154 {}", shown [6] + shown [7]);
			Assert.Contains ("playerNameLabel  label \"Mo\"", shown [8]);
			Assert.Contains ("label \"[ffee02]100010[-]\"", shown [10]);
			Assert.DoesNotContain ("10100153", string.Join ("", shown [9..13]));
			Assert.Contains ("10100153 {\"name\":\"Lin\"}", shown [13] + shown [14]);
			Assert.Contains ("find_playerNameLabel  label \"Lin\"", shown [15]);
			Assert.Contains ("label \"[ffee02]107499[-]\"", shown [17]);
			Assert.DoesNotContain ("10100151", string.Join ("", shown [16..20]));
			Assert.Contains ("10100151 {\"friend_type\":1,\"role_id\":[1003]}", shown [20] + shown [21]);
			Assert.Contains ("10100155 {\"role_id\":1003}", shown [20] + shown [21]);
			Assert.Contains ("label \"[ffee02]100073[-]\"", shown [22]);
			Assert.DoesNotContain ("cell000", shown [23]);
			Assert.Contains ("playerNameLabel  label \"Lin\"", shown [28]);
			Assert.Contains ("10100152 {\"role_id\":[1002],\"src_friend_type\":1}", shown [29] + shown [30]);
			Assert.DoesNotContain ("cell000", shown [31]);
		}

		// The manager tab lists Lin; its delete-all button's confirm sends his deletion and the reply
		// takes him from the open manager tab.
		[Fact]
		public void FriendDeletedLeavesTheManagerTab ()
		{
			const string Manager = Friends + "contents/FriendManager/";
			string[] shown = Stage.PlayWith (new[] { Lin },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + Friends + "tabContent/myTabbutton#6", "wait 1", "show " + Manager + "dragList/content/myDragScrollList/UIGrid",
				"click " + Manager + "allDelBtn", "wait 1", "click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1",
				"show " + Manager + "dragList/content/myDragScrollList/UIGrid");
			Assert.Contains ("cell000/playerNameLabel  label \"Lin\"", shown [8]);
			Assert.Contains ("10100152 {\"role_id\":[1002],\"src_friend_type\":1}", shown [11] + shown [12]);
			Assert.DoesNotContain ("cell000", shown [13]);
		}

		// Lin deleted from the manager tab redraws the friend tab's rows under the manager tab (Mo
		// in the first row); back on the friend tab the first row shows its send-strength button.
		[Fact]
		public void FriendTabShowsTheStrengthButtonAfterTheManagerTab ()
		{
			const string Manager = Friends + "contents/FriendManager/";
			string[] shown = Stage.PlayWith (new[] { ("50100150.json", "{ \"reply\": { \"friend_type\": 1, \"friend_list\": [ { \"role_id\": 1002, \"name\": \"Lin\", \"level\": 12, \"career\": 1, \"sex\": 1, \"is_online\": 1, \"friend_type\": 1 },"
					+ " { \"role_id\": 1003, \"name\": \"Mo\", \"level\": 8, \"career\": 1, \"sex\": 1, \"is_online\": 1, \"friend_type\": 1 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + Friends + "tabContent/myTabbutton#6", "wait 1",
				"click " + Manager + "dragList/content/myDragScrollList/UIGrid/cell000", "wait 1",
				"click " + Manager + "chooseDelBtn", "wait 1", "click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1",
				"click " + Friends + "tabContent/myTabbutton", "wait 2", "show " + FriendList);
			Assert.Contains ("cell000/gameObject/bg  sprite food", shown [16]);
		}

		// The top right mail icon lists the reply's mails, the unread first; a mail clicked is asked
		// by its id and the read window shows its sender, text and gold.
		[Fact]
		public void MailIsListedAndRead ()
		{
			const string Read = "@windowUI/readMailPanel/readMail/content";
			string[] shown = Stage.PlayWith (new[] {
					("51400301.json", "{ \"reply\": { \"mail_list\": [ { \"mail_id\": 8, \"mail_title\": \"Old news\", \"role_name\": \"Mo\", \"mail_type\": 1, \"has_read\": 1, \"left_minute\": 1440 }, "
						+ "{ \"mail_id\": 7, \"mail_title\": \"Harvest\", \"role_name\": \"Lin\", \"mail_type\": 1, \"left_minute\": 1440 } ] } }"),
					("51400302.json", "{ \"reply\": { \"mail_id\": 7, \"mail_title\": \"Harvest\", \"mail_content\": \"See you at the gate\", \"gold\": 3, \"role_name\": \"Lin\" } }") },
				"click @mainUI/mainPanel/topRightPanel/mail", "wait 2",
				"show @windowUI/mailPanel/mail/content/mailPanel/mailGrid/itemPanels1/mail0/titleLab",
				"click @windowUI/mailPanel/mail/content/mailPanel/mailGrid/itemPanels1/mail0", "wait 2",
				"show " + Read + "/sendName", "show " + Read + "/contentArea", "show " + Read + "/yblab");
			Assert.Contains ("11400301 {}", shown [0] + shown [1]);
			Assert.Contains ("titleLab  label \"100062Harvest\"", shown [2]);
			Assert.Contains ("11400302 {\"mail_id\":7}", shown [3] + shown [4]);
			Assert.Contains ("sendName  label \"Lin\"", shown [5]);
			Assert.Contains ("MailContent  label \"See you at the gate\"", shown [6]);
			Assert.Contains ("yblab  label \"3\"", shown [7]);
		}

		// The mall lists the goods of its first category, a horn and a stone; the horn's buy window
		// shows its description from the item table, and a purchase is sent with the item and its
		// reply's money push shows the gold left.
		[Fact]
		public void MallPurchaseShowsTheGoldLeft ()
		{
			const string Mall = "@windowUI/MallPanel/Mall/content/";
			string[] shown = Stage.PlayWith (new[] {
					("51405401.json", "{ \"reply\": { \"shop_type\": 1, \"mall_list\": [ { \"item_id\": 204000010, \"item_type_list\": [ 1001 ], \"money_type\": 3, \"prime_price\": 20, \"cur_price\": 10 },"
						+ " { \"item_id\": 201300013, \"item_type_list\": [ 1001 ], \"money_type\": 3, \"prime_price\": 15, \"cur_price\": 5 } ] } }"),
					("51405403.json", "{ \"pushes\": [ { \"id\": 81400103, \"body\": { \"gold\": 975, \"copper\": 1000 } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpMall", "wait 3",
				"show " + Mall + "dragList/content/myDragScrollList/UIGrid/cell000/itemNameText",
				"click " + Mall + "dragList/content/myDragScrollList/UIGrid/cell000/buyBtn", "wait 1",
				"show @windowUI/MallBuyWindowPanel/MallBuyWindow/content/desLabel",
				"click @windowUI/MallBuyWindowPanel/MallBuyWindow/content/gameObject/mybutton", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 2",
				"show " + Mall + "goldText");
			Assert.Contains ("11405401 {\"shop_type\":1}", shown [2] + shown [3] + shown [4]);
			Assert.Contains ("itemNameText  label \"[000000]Horn[-]\"", shown [4]);
			Assert.Contains ("desLabel  label \"Horn\"", shown [7]);
			Assert.Contains ("11405403 {\"item_amount\":1,\"item_id\":204000010,\"shop_type\":1}", shown [10] + shown [11] + shown [12]);
			Assert.Contains ("goldText  label \"975\"", shown [12]);
		}

		// A team created lists its members in the team tab with the leave button; leaving it brings
		// the create button back.
		[Fact]
		public void TeamCreatedAndLeft ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51405602.json", "{ \"reply\": { \"leader_id\": 1001, \"team_state\": 1, \"mem_list\": [ { \"role_id\": 1001, \"role_name\": \"Hero\", \"role_level\": 1 },"
				+ " { \"role_id\": 1004, \"role_name\": \"Yun\", \"role_level\": 33 } ] } }") },
				"click @mainUI/mainPanel/taskAndTeam/gameObject#3/off_btn_icon1", "wait 2",
				"click " + Team + "/createTeamBtn", "wait 2", "show " + Team,
				"click " + Team + "/exitTeamBtn", "wait 2", "show " + Team);
			Assert.Contains ("11405602 {\"roleId\":0}", shown [2] + shown [3]);
			Assert.Contains ("member1  label \"Yun  33\"", shown [4]);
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
			string[] shown = Stage.PlayWith (new[] { ("51405803.json", "{ \"pushes\": [ { \"id\": 80400101, \"body\": { \"role_id\": 1001, \"name\": \"Hero\", \"level\": 1, \"career\": 1,"
				+ " \"scene_id\": 10400, \"pixel_x\": 1200, \"pixel_y\": 1000, \"blood\": 500, \"max_blood\": 500, \"speed\": 250 } } ] }") },
				"click @mainUI/miniMap/miniMapBg", "wait 1",
				"click " + Map + "npc", "wait 1", "click " + Map + "gameObject/npc", "wait 1",
				"click " + Map + "gameObject#2/transferBtn", "wait 1",
				"click @windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/okBtn", "wait 3",
				"show @mainUI/miniMap/lblPoint");
			Assert.Contains ("11405803 {\"posX\":1800,\"posY\":1300,\"sceneId\":10400}", shown [8] + shown [9] + shown [10]);
			Assert.Contains ("lblPoint  label \"37,31\"", shown [10]);
		}

		// Walking to the matchmaker sends the proposal, whose reply opens the wedding window; its
		// confirm gives the code's own notice to a role that leads no team.
		[Fact]
		public void ProposalAtTheMatchmakerOpensTheWeddingWindow ()
		{
			const string Wedding = "@windowUI/GodsentMarriageWindowPanel/GodsentMarriageWindow/";
			string[] shown = Stage.PlayWith (new[] { ("51405803.json", "{ \"pushes\": [ { \"id\": 80400101, \"body\": { \"role_id\": 1001, \"name\": \"Hero\", \"level\": 1, \"career\": 1,"
				+ " \"scene_id\": 10400, \"pixel_x\": 1200, \"pixel_y\": 1000, \"blood\": 500, \"max_blood\": 500, \"speed\": 250 } } ] }") },
				"click @mainUI/miniMap/miniMapBg", "wait 1",
				"click " + Map + "npc", "wait 1", "click " + Map + "gameObject/npc", "wait 1",
				"click " + Map + "gameObject#2/walkBtn", "wait 4",
				"show " + Wedding + "lblText",
				"click " + Wedding + "content/confirmbutton", "wait 1", "show @OperateAlert");
			Assert.Contains ("11405502 {}", shown [6] + shown [7] + shown [8]);
			Assert.Contains ("lblText  label \"107901\"", shown [8]);
			Assert.Contains ("label \"[ffee02]110291[-]\"", shown [11]);
		}

		// A friend's flower button opens the flower picker; the second flower's give button sends
		// that flower to the friend.
		[Fact]
		public void FlowerIsGivenToTheFriend ()
		{
			string[] shown = Stage.PlayWith (new[] { Lin },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click " + FriendList + "/cell000/flowerBnt", "wait 1",
				"click @windowUI/chooseFlowerWindowPanel/chooseFlowerWindow/content/gameObject#3/giveBtn", "wait 1");
			Assert.Contains ("11405501 {\"item_id\":200001005,\"role_id\":1002}", shown [8] + shown [9]);
		}

		// The settings' customer service button opens the feedback tab: a submit with no title gets
		// the code's alert and sends nothing; a typed feedback is sent and the reply's code gives
		// the sent alert; the replies tab lists the staff's answer.
		[Fact]
		public void FeedbackIsSentAndItsReplyListed ()
		{
			const string Tabbed = "@windowUI/customServicePanel/customService/content/tabbed/";
			string[] shown = Stage.PlayWith (new[] { ("51405703.json", "{ \"reply\": { \"code\": 1 } }"),
					("51405704.json", "{ \"reply\": { \"record_list\": [ { \"record_id\": 1, \"record_type\": 1, \"record_status\": 1, \"title\": \"Lost sword\", \"content\": \"My sword is gone\", \"replay_content\": \"It is back in your pack\", \"send_tick\": 1700000000 } ] } }") },
				"click @mainUI/mainPanel/topRightPanel/setting", "wait 1",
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

		// The staff's answer, once shown, is deleted (the server's confirmation 51405705 comes after
		// the read): the detail area is blank, with no rating dots and no commit button to rate
		// record 0.
		[Fact]
		public void DeletedReplyLeavesNoRatingToCommit ()
		{
			const string Tabbed = "@windowUI/customServicePanel/customService/content/tabbed/";
			string[] shown = Stage.PlayWith (new[] { ("51405704.json", "{ \"reply\": { \"record_list\": [] }, \"pushes\": [ { \"id\": 51405705, \"body\": {} } ] }") },
				"click @mainUI/mainPanel/topRightPanel/setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/customServiceBtn", "wait 2",
				"click " + Tabbed + "tabContent/myTabbutton#2", "wait 2", "show " + Tabbed + "contents/ReplyPanel");
			Assert.Contains ("11405704 {\"record_id\":1}", shown [4] + shown [5]);
			Assert.Contains ("replyLabel  label \"\"", shown [6]);
			Assert.DoesNotContain ("commitBtn", shown [6]);
			Assert.DoesNotContain ("ReplyPanel/5", shown [6]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// A sworn role (the login's brother_id) opens the friend window's sworn tab and its missions:
		// the reply has both members done with the first mission; the push after it brings a new
		// mission nobody has done, and the row then shows no member's check and no complete mark.
		[Fact]
		public void SwornMissionsRefreshedClearTheOldChecks ()
		{
			string login = System.IO.File.ReadAllText (System.IO.Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json")).Replace ("\"vip_type\": 0", "\"vip_type\": 0, \"brother_id\": 7");
			string mission = "{ \"name_list\": [ \"Hero\", \"Lin\" ], \"brother_task\": [ { \"task_id\": {0}, \"finished_num\": {1}, \"finished_player\": [ {2} ] } ] }";
			string[] shown = Stage.PlayWith (new[] { ("50100001.json", login),
				("50101707.json", "{ \"reply\": " + mission.Replace ("{0}", "1").Replace ("{1}", "0").Replace ("{2}", "0, 1")
					+ ", \"pushes\": [ { \"id\": 50101707, \"body\": " + mission.Replace ("{0}", "2").Replace ("{1}", "3").Replace ("{2}", "") + " } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpSocialize", "wait 1",
				"click @windowUI/ExpPanel/gameObject/friend", "wait 2",
				"click @windowUI/friendPanel/friend/content/ButtonList/content/Sworn", "wait 2",
				"click @windowUI/SwornPanel/Sworn/content/tabbed/tabContent/myTabbutton#2", "wait 2",
				"show @windowUI/SwornPanel/Sworn/content/tabbed/contents/SwornMissionPanel");
			Assert.Contains ("10101707 {}", shown [8] + shown [9]);
			Assert.Contains ("playerName  label \"[u]Lin[/u]\"", shown [10]);
			Assert.DoesNotContain ("sprite nike", shown [10]);
			Assert.DoesNotContain ("sprite mission_compelete", shown [10]);
		}

		// The draft's type (2, as sent) ticks its own box; left for the replies tab the draft is kept
		// with that type, opened again the tab shows its boxes, and the window closes from the
		// replies tab with no exception.
		[Fact]
		public void FeedbackDraftKeepsItsTypeWhenTheTabOpensAgain ()
		{
			const string Tabbed = "@windowUI/customServicePanel/customService/content/tabbed/";
			string[] shown = Stage.PlayWith (new[] { ("51405701.json", "{ \"reply\": { \"type\": 2, \"title\": \"Lost sword\", \"content\": \"My sword is gone\", \"contact\": \"QQ 10001\" } }") },
				"click @mainUI/mainPanel/topRightPanel/setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/customServiceBtn", "wait 2",
				"show " + Tabbed + "contents/FeedBackPanel/feedCK/bg",
				"click " + Tabbed + "tabContent/myTabbutton#2", "wait 2",
				"click " + Tabbed + "tabContent/myTabbutton", "wait 2", "show " + Tabbed + "contents/FeedBackPanel/feedCK/bg",
				"click " + Tabbed + "tabContent/myTabbutton#2", "wait 2",
				"click @windowUI/customServicePanel/frameGo/closeButton", "wait 1");
			Assert.Contains ("feedCK/bg  sprite CheckBox_selectedImage", shown [4]);
			Assert.Contains ("11405703 {\"content\":\"My sword is gone\",\"isSubmit\":0,\"title\":\"Lost sword\",\"type\":2}", shown [5] + shown [6]);
			Assert.Contains ("feedCK/bg  sprite CheckBox_selectedImage", shown [9]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}
	}
}
