using Xunit;

namespace Tests
{
	// The shops and the trade between players, played by the Player from the start; the replies
	// whose values are shown are the test's own.
	public class ShopTests
	{
		// The play drop-down's shop asks the drug shop's goods and lists the reply's Ruby at its
		// price; its buy button, the buy window and the alert's confirm buy one with money.
		[Fact]
		public void DrugShopListsTheGoodsAndBuysOne ()
		{
			const string Cell = "@windowUI/shopPanel/shop/dragList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] { ("51401601.json", "{ \"reply\": { \"shop_type\": 101, \"item_list\": [ { \"item_id\": 201101001, \"money_type\": 1, \"cur_money\": 30 } ] } }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/npcShop", "wait 2", "show " + Cell,
				"click " + Cell, "wait 1", "click @windowUI/itemDetailPanel/itemDetail/itemDetail/onShopBuyBtn", "wait 1",
				"click @windowUI/ShopBuyWindowPanel/ShopBuyWindow/content/mybutton", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 1");
			Assert.Contains ("11401601 {\"shop_type\":101}", shown [2] + shown [3]);
			Assert.Contains ("itemPriceText  label \"30\"", shown [4]);
			Assert.Contains ("itemNameText  label \"Ruby\"", shown [4]);
			Assert.Contains ("11401602 {\"buy_amount\":1,\"is_force_buy\":0,\"item_id\":201101001,\"pay_type\":1,\"shop_type\":101}", string.Join ("", shown [11..]));
		}

		// The guild hall's shop icon lists the reply's goods with the count left; an item's exchange
		// button and the exchange window's confirm exchange one for the guild's funds.
		[Fact]
		public void GuildShopListsTheGoodsAndExchangesOne ()
		{
			const string Cell = "@windowUI/factionShopPanel/factionShop/dragList/content/myDragScrollList/UIGrid/cell000";
			string[] shown = Stage.PlayWith (new[] { ("51405908.json", "{ \"reply\": { \"list\": [ { \"id\": \"201101001\", \"materialType\": 4, \"times\": 3, \"shopType\": 4, \"bind\": 1, \"lvl\": 1, \"donateCost\": 60 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpFaction", "wait 2",
				"click @windowUI/factionPanel/faction/content/mainPanel/tabbed/contents/HallPanel/iconList/content/myDragScrollList/UIGrid/cell001", "wait 2",
				"show " + Cell,
				"click " + Cell + "/image", "wait 1", "click @windowUI/itemDetailPanel/itemDetail/itemDetail/onShopFaction", "wait 1",
				"click @windowUI/FactionShopBuyWindowPanel/FactionShopBuyWindow/content/mybutton", "wait 1");
			Assert.Contains ("11405908 {\"type\":\"prop\"}", shown [4] + shown [5]);
			Assert.Contains ("itemNameText  label \"Ruby\"", shown [6]);
			Assert.Contains ("leftCountText  label \"1006553\"", shown [6]);
			Assert.Contains ("materialText  label \"10066260\"", shown [6]);
			Assert.Contains ("11405909 {\"count\":1,\"id\":201101001,\"type\":4}", string.Join ("", shown [11..]));
		}

		// A nearby player asks for a trade (pushed in answer to the nearby tab): the trade icon opens the
		// answer window, whose OK accepts it; the reply opens the trade window, where the horn from
		// the pack is put in (the reply's offer fills the first cell) and the lock marks the offer.
		[Fact]
		public void TradeIsAcceptedAnItemPutInAndLocked ()
		{
			const string Trade = "@windowUI/TradePanel/Trade/content/";
			string[] shown = Stage.PlayWith (new[] {
					("50100150.friend_type=6.json", "{ \"pushes\": [ { \"id\": 80400241, \"body\": { \"role_id\": 1003, \"role_name\": \"Mo\" } } ] }"),
					("51402402.json", "{ \"reply\": { \"condition\": 1 } }"),
					("51402403.json", "{ \"reply\": { \"item_list\": [ { \"id\": 204000010, \"index\": 2, \"amount\": 1 } ] } }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2", "click @windowUI/packPanel/frameGo/closeButton", "wait 1",
				"click @mainUI/mainPanel/taskAndTeam/gameObject#3/off_btn_icon1", "wait 1",
				"click @mainUI/mainPanel/taskAndTeam/gameObject#3/off_btn_icon1", "wait 1",
				"click @mainUI/mainPanel/IconPanel/tradeIcon", "wait 1",
				"click @windowUI/TradeRespondWindowPanel/TradeRespondWindow/content/btnOK", "wait 2",
				"show " + Trade + "gridGroup2/image",
				"click " + Trade + "packContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image#2", "wait 1",
				"click @windowUI/itemDetailPanel/itemDetail/itemDetail/onPutIn", "wait 2", "show " + Trade + "gridGroup2/image",
				"click " + Trade + "mybutton", "wait 2", "show @windowUI/TradePanel/Trade/content");
			Assert.Contains ("11402402 {\"respone_type\":1,\"role_id\":1003}", shown [12] + shown [13]);
			Assert.Contains ("gridGroup2/image/icon  sprite ", shown [14]);
			Assert.DoesNotContain ("loaded_icon", shown [14]);
			Assert.Contains ("11402403 {\"item_amount\":1,\"item_id\":204000010,\"pack_index\":2}", shown [17] + shown [18]);
			Assert.Contains ("image/icon  sprite loaded_icon", shown [19]);
			Assert.Contains ("11402405 {}", shown [20] + shown [21]);
			Assert.Contains ("content/cellSelect  sprite cellSelect", shown [22]);
		}
	}
}
