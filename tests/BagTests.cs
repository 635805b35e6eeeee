using Xunit;

namespace Tests
{
	// The bag's jobs, played by the Player from the start: the pack's list (Herbs first), an item's
	// detail window and its use and sell buttons, the compound tab.
	public class BagTests
	{
		const string Head = "click @mainUI/mainPanel/playerPanel/headImage";
		const string Pack = "@windowUI/packPanel/pack/content/";
		const string Cell = "listContainer/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1/image";
		const string Detail = "@windowUI/itemDetailPanel/itemDetail/";

		// The Herbs' detail window shows their name; its use button brings the use window for a
		// batch item held 4 times (nothing sent yet), whose MAX and OK send the use of all 4; held
		// once, the use button sends its use at once.
		[Fact]
		public void HerbsAreDetailedAndUsedInABatch ()
		{
			const string Use = "@windowUI/ToolUseWindowPanel/ToolUseWindow/content/";
			string[] shown = Stage.PlayWith (new[] { ("51406405.json", "{ \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": "
				+ "[ { \"id\": 200000003, \"index\": 0, \"amount\": 4 }, { \"id\": 200000003, \"index\": 1, \"amount\": 1 } ] } } ] }") },
				Head, "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + Cell, "wait 1", "show " + Detail + "NormalItem/itemNameText",
				"click " + Detail + "itemDetail/onUseBtn", "wait 1",
				"click " + Use + "batchAdd", "click " + Use + "mybutton", "wait 1",
				"click " + Pack + Cell + "#2", "wait 1",
				"click " + Detail + "itemDetail/onUseBtn", "wait 1");
			Assert.Contains ("itemNameText  label \"[000000]Herb[-]\"", shown [6]);
			Assert.DoesNotContain ("11400106", shown [7] + shown [8]);
			Assert.Contains ("11400106 {\"amount\":4,\"index\":0,\"pack_type\":2}", shown [10] + shown [11] + shown [12]);
			Assert.Contains ("11400106 {\"amount\":1,\"index\":1,\"pack_type\":2}", shown [14] + shown [15]);
		}

		// In the shop (play drop-down's npc shop; the bag listed at the start) the bag's Herbs get
		// the sell button, which sends
		// the sale of the stack; the reply's push takes them from the shop's bag list and the reply
		// asks the buyback list again.
		[Fact]
		public void HerbsAreSoldInTheShop ()
		{
			const string Shop = "@windowUI/shopPanel/shop/content/";
			string[] shown = Stage.PlayWith (new[] { ("51406405.json", "{ \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ { \"id\": 200000003, \"index\": 0, \"amount\": 3 } ] } } ] }"),
				("51400110.json", "{ \"reply\": {}, \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 2, \"del_item_list\": [ { \"del_index\": 0, \"del_amount\": 3 } ] } } ] }") },
				"click @mainUI/mainPanel/topRightPanel/funcIconPanel/playFun", "wait 1",
				"click @mainUI/mainPanel/topRightPanel/PlayFunPanel/npcShop", "wait 2",
				"show " + Shop + Cell, "click " + Shop + Cell, "wait 1",
				"click " + Detail + "itemDetail/onShopSaleBtn", "wait 2", "show " + Shop + Cell, "wait 1");
			Assert.Contains ("image/count  label \"3\"", shown [4]);
			Assert.Contains ("11400110 {\"amount\":3,\"index\":0,\"pack_type\":2}", shown [7] + shown [8]);
			Assert.Contains ("11400133 {}", string.Join ("", shown [7..]));
			Assert.DoesNotContain ("image/count  label \"3\"", shown [9]);
		}

		// The pack's compound tab asks the recipes of its first type; the reply's one recipe (a
		// Ruby from 2 Herbs) is chosen and shown, and with 5 Herbs the list counts 2, which the one-key button sends.
		[Fact]
		public void CompoundMakesAsManyAsTheBagAllows ()
		{
			const string Compound = "@windowUI/CompoundWindowPanel/CompoundWindow/content/";
			string[] shown = Stage.PlayWith (new[] { ("51401601.json", "{ \"reply\": { \"shop_type\": 101, \"item_list\": [ { \"item_id\": 201101001, \"bind_status\": 0, \"need_item\": [ { \"obj_id\": 200000003, \"obj_value\": 2 } ] } ] } }") },
				Head, "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + "ButtonList/content/CompoundWindow", "wait 2",
				"show " + Compound + "nameLabel", "show " + Compound + "materialLabel",
				"show " + Compound + "dragList/content/myDragScrollList/UIGrid/cell000/Num/numLabel",
				"click " + Compound + "oneKeyBtn", "wait 1");
			Assert.Contains ("11401601 {\"shop_type\":101}", shown [4] + shown [5]);
			Assert.Contains ("nameLabel  label \"[000000]Ruby[-]\"", shown [6]);
			Assert.Contains ("materialLabel  label \"107407[000000]Herb[-]x2  \"", shown [7]);
			Assert.Contains ("numLabel  label \"2\"", shown [8]);
			Assert.Contains ("11401602 {\"buy_amount\":2,\"is_force_buy\":0,\"item_id\":201101001,\"pay_type\":2,\"shop_type\":101}", shown [9] + shown [10]);
		}

		// A recipe chosen, the tab of another type, whose reply lists none, leaves nothing to make:
		// the compound button then sends no request for the first tab's recipe.
		[Fact]
		public void CompoundSendsNothingAfterATabWithoutRecipes ()
		{
			const string Compound = "@windowUI/CompoundWindowPanel/CompoundWindow/content/";
			string[] shown = Stage.PlayWith (new[] { ("51401601.json", "{ \"reply\": { \"shop_type\": 101, \"item_list\": [ { \"item_id\": 201101001, \"bind_status\": 0, \"need_item\": [ { \"obj_id\": 200000003, \"obj_value\": 2 } ] } ] } }"),
					("51401601.shop_type=102.json", "{ \"reply\": { \"shop_type\": 102, \"item_list\": [] } }") },
				Head, "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + "ButtonList/content/CompoundWindow", "wait 2",
				"click " + Compound + "102", "wait 2",
				"click " + Compound + "compoundBtn", "wait 1");
			Assert.Contains ("11401601 {\"shop_type\":102}", shown [6] + shown [7]);
			Assert.DoesNotContain ("11401602", string.Join ("", shown));
		}

		// The compound's answer pushes its result, 2 Rubies, into the bag's second cell; the pack's
		// tab shows them beside the 5 Herbs (the bag listed by 51400101 when the pack went, the pack
		// window's cell request 11400102 answered without a list, so the result is not listed away).
		[Fact]
		public void CompoundResultComesIntoTheBag ()
		{
			const string Compound = "@windowUI/CompoundWindowPanel/CompoundWindow/content/";
			string[] shown = Stage.PlayWith (new[] { ("51400101.json", "{ \"reply\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ { \"id\": 200000003, \"index\": 0, \"amount\": 5 } ] } }"),
					("51401601.json", "{ \"reply\": { \"shop_type\": 101, \"item_list\": [ { \"item_id\": 201101001, \"bind_status\": 0, \"need_item\": [ { \"obj_id\": 200000003, \"obj_value\": 2 } ] } ] } }"),
					("51401602.json", "{ \"pushes\": [ { \"id\": 81400101, \"body\": { \"pack_type\": 2, \"pack_item_list\": [ { \"id\": 201101001, \"index\": 1, \"amount\": 2 } ] } } ] }") },
				Head, "wait 1", "click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click " + Pack + "ButtonList/content/CompoundWindow", "wait 2",
				"click " + Compound + "oneKeyBtn", "wait 1",
				"click " + Compound + "ButtonList/content/pack", "wait 2", "show " + Pack + Cell + "#2");
			Assert.Contains ("11401602 {", shown [6] + shown [7]);
			Assert.Contains ("image/count  label \"2\"", shown [10]);
		}
	}
}
