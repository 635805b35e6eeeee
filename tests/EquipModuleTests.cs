using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	// The forge's and the mount equipment's requests, played by the Player from the start; the
	// replies whose values are shown are the test's own (forge.txt plays the same on the stand-in's).
	public class EquipModuleTests
	{
		const string Win = "@windowUI/";
		const string Forge = Win + "equipintensifyPanel/equipintensify/content/";
		const string Popup = Win + "NoMoreTipsWindowPanel/NoMoreTipsWindow/content/";
		const string Cell = "/dragList/content/myDragScrollList/UIGrid/cell000";
		const string Head = "click @mainUI/mainPanel/playerPanel/headImage";
		const string Alert = "show @OperateAlert";

		// the pack's lists put the Blade on the body and a Sword and a Bind Charm in the pack
		static List<string> WithPack (params string[] commands)
		{
			List<string> list = new List<string> { Head, "wait 1", "click " + Win + "ExpPanel/ExpPack", "wait 2",
				"click " + Win + "packPanel/frameGo/closeButton", "wait 1" };
			list.AddRange (commands);
			return list;
		}

		// what the nth play of the command printed
		static string At (string[] shown, List<string> commands, string command, int nth = 0)
		{
			int i = -1;
			for (int k = 0; k <= nth; k++)
				i = commands.IndexOf (command, i + 1);
			return shown [i];
		}

		// Intensify: the Stone lacking, the button brings the code's auto-buy popup, whose ok sends
		// the request with autoUse 1; the level up raises the attack shown. Upgrade: the reply's new
		// tier shows its attack. Inherit (opened from the upgrade window, whose equipment list leaves
		// its mediator to the new window's): nothing chosen gives the code's alert, then the Blade +1
		// and the pack's Sword are sent and the reply shows the success effect.
		[Fact]
		public void IntensifyUpgradeAndInheritReachTheServer ()
		{
			const string Upgrade = Win + "equipupgradePanel/equipupgrade/content/gameObject/";
			const string Inherit = Win + "EquipInheritPanel/EquipInherit/content/";
			const string Tabs = Inherit + "PlayerequipPanel/equipTabbedPane/";
			List<string> c = WithPack (Head, "wait 1", "click " + Win + "ExpPanel/ExpEquip", "wait 2",
				"click " + Forge + "oneBtn", "wait 1", "show " + Popup + "contentLabel",
				"click " + Popup + "okBtn", "wait 1", "show " + Forge + "currProText",
				"click " + Forge + "ButtonList/content/equipupgrade", "wait 2",
				"click " + Upgrade + "oneBtn", "wait 1", "show " + Upgrade + "currProText",
				"click " + Upgrade + "ButtonList/content/EquipInherit", "wait 2",
				"click " + Inherit + "inheritBtn", Alert,
				"click " + Tabs + "tabContent/myTabbutton", "wait 1", "click " + Tabs + "contents/EquipOnBody" + Cell, "wait 1",
				"click " + Tabs + "tabContent/myTabbutton#2", "wait 1", "click " + Tabs + "contents/EquipOnPack" + Cell, "wait 1",
				"click " + Inherit + "inheritBtn", "wait 2", "show " + Inherit + "GUI_jiCheng_chenggongZITI");
			string[] shown = Stage.PlayWith (new[] { ("51404002.json", "{ \"reply\": { \"packType\": 1, \"index\": 1, \"intensifyValue\": 100, \"isUpgrade\": 1 } }"),
				("51404102.json", "{ \"reply\": { \"newId\": 101000003 } }"), ("51404201.json", "{ \"reply\": { \"itemId\": 101000001 } }") }, c.ToArray ());
			string all = string.Join ("", shown);
			Assert.Contains ("contentLabel  label \"100521\"", At (shown, c, "show " + Popup + "contentLabel"));
			Assert.Contains ("11404002 {\"autoUse\":1,\"id\":101000002,\"index\":1,\"onekey\":0,\"packType\":1,\"usePerfect\":0}", all);
			Assert.Contains ("label \"104903：10\\n\"", At (shown, c, "show " + Forge + "currProText"));
			Assert.Contains ("11404102 {\"autoBuy\":0,\"id\":101000002,\"index\":1,\"packType\":1}", all);
			Assert.Contains ("label \"104903：20\\n\"", At (shown, c, "show " + Upgrade + "currProText"));
			Assert.Contains ("label \"[ffee02]107675[-]\"", At (shown, c, Alert));
			Assert.Contains ("11404201 {\"autoBuy\":0,\"des_item\":{\"item_id\":101000001,\"item_index\":3,\"item_type\":2},\"operate\":1,\"src_item\":{\"item_id\":101000002,\"item_index\":1,\"item_type\":1}}", all);
			Assert.Contains ("GUI_jiCheng_chenggongZITI(Clone)", shown [c.Count - 1]);
		}

		// Resolve: nothing put in gives the code's alert; the pack's Sword is sent and the result
		// window shows the reply's Stones. Bind: the Bind Charm's use opens the bind window on the
		// Blade; the confirmed request's reply empties the chosen equipment and takes the charm, so a
		// second bind gives the window's alert for the missing charm.
		[Fact]
		public void ResolveAndBindReachTheServer ()
		{
			const string Resolve = Win + "EquipResolvePanel/EquipResolve/content/";
			const string Bind = Win + "EquipBindPanel/EquipBind/content/";
			List<string> c = WithPack (Head, "wait 1", "click " + Win + "ExpPanel/ExpPack", "wait 2",
				"click " + Win + "packPanel/pack/content/ButtonList/content/EquipResolve", "wait 2",
				"click " + Resolve + "handleBtn", Alert,
				"click " + Resolve + "oneKeyBtn", "click " + Resolve + "handleBtn", "wait 2",
				"show " + Win + "ResolveResultWindowPanel/ResolveResultWindow/content" + Cell + "/nameLabel",
				"click " + Win + "ResolveResultWindowPanel/ResolveResultWindow/content/tips",
				"click " + Win + "EquipResolvePanel/frameGo/closeButton", "wait 1",
				Head, "wait 1", "click " + Win + "ExpPanel/ExpPack", "wait 2",
				"click " + Win + "packPanel/pack/content/listContainer" + Cell + "/imagePanel1/image#5", "wait 1",
				"click " + Win + "itemDetailPanel/itemDetail/itemDetail/onUseBtn", "wait 2",
				"show " + Bind + "image/icon",
				"click " + Bind + "mybutton", "wait 1", "click " + Win + "myAlertPanel/myAlert/content/mybutton", "wait 2",
				"show " + Bind + "image/icon",
				"click " + Bind + "gameObject#3/equipTabbedPane/contents/EquipOnBody" + Cell, "wait 1",
				"click " + Bind + "mybutton", Alert);
			string[] shown = Stage.PlayWith (new[] { ("51404301.json", "{ \"reply\": { \"item_list\": [ { \"id\": 201300013, \"amount\": 2, \"bind\": 0, \"index\": 5 } ] } }"),
				("51404302.json", "{ \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ { \"id\": 101000001, \"index\": 3, \"amount\": 1 } ] } } ] }") }, c.ToArray ());
			string all = string.Join ("", shown);
			Assert.Contains ("label \"[ffee02]107554[-]\"", At (shown, c, Alert));
			Assert.Contains ("11404301 {\"bodyEquip\":[],\"packEquip\":[{\"item_id\":101000001,\"item_index\":3,\"item_type\":2},{\"item_id\":101000005,\"item_index\":7,\"item_type\":2}]}", all);
			Assert.Contains ("nameLabel  label \"Stone\"", all);
			Assert.Contains ("icon  sprite loaded_icon", At (shown, c, "show " + Bind + "image/icon"));
			Assert.Contains ("11404302 {\"id\":101000002,\"index\":1,\"packType\":1}", all);
			Assert.Contains ("icon  sprite \n", At (shown, c, "show " + Bind + "image/icon", 1) + "\n");
			Assert.Contains ("绑定符数量不足", At (shown, c, Alert, 1));
		}

		// Wash: the info reply shows the luck and current stats; lacking the Stones, the button
		// brings the code's auto-buy popup, whose ok sends the wash; its reply shows the new stat,
		// which the save's reply makes current.
		[Fact]
		public void WashReachesTheServer ()
		{
			const string Wash = Win + "equipwashPanel/equipwash/content/gameObject/";
			List<string> c = WithPack (Head, "wait 1", "click " + Win + "ExpPanel/ExpEquip", "wait 2",
				"click " + Forge + "ButtonList/content/equipwash", "wait 2",
				"show " + Wash + "expBar/UILabel", "show " + Wash + "currProObj/currProText1",
				"click " + Wash + "washBtn", "wait 1", "show " + Popup + "contentLabel",
				"click " + Popup + "okBtn", "wait 1", "show " + Wash + "washProObj/washProText1",
				"click " + Wash + "saveBtn", "wait 1", "show " + Wash + "currProObj/currProText1");
			const string Blade = "\"id\": 101000002, ";
			string[] shown = Stage.PlayWith (new[] { ("51404401.json", "{ \"reply\": { " + Blade + "\"luckValue\": 40, \"is_batch\": 0, \"info\": [ { \"equip_polish_info\": [ " + Stat (15) + " ] } ] } }"),
				("51404402.json", "{ \"reply\": { " + Blade + "\"luck_num\": 50, \"washResult\": [ { \"equip_polish_info\": [ " + Stat (30) + " ] } ] } }"),
				("51404403.json", "{ \"reply\": { " + Blade + "\"info\": { \"equip_polish_info\": [ " + Stat (30) + " ] } } }") }, c.ToArray ());
			string all = string.Join ("", shown);
			Assert.Contains ("11404401 {\"is_batch\":0,\"item\":{\"item_id\":101000002,\"item_index\":1,\"item_type\":1}}", all);
			Assert.Contains ("label \"40/100\"", At (shown, c, "show " + Wash + "expBar/UILabel"));
			Assert.Contains ("label \"104903: +15\"", At (shown, c, "show " + Wash + "currProObj/currProText1"));
			Assert.Contains ("contentLabel  label \"100521\"", At (shown, c, "show " + Popup + "contentLabel"));
			Assert.Contains ("11404402 {\"id\":101000002,\"index\":1,\"is_auto_buy\":1,\"is_batch\":0,\"is_special\":0,\"lockList\":[],\"type\":1}", all);
			Assert.Contains ("label \"104903: +30\"", At (shown, c, "show " + Wash + "washProObj/washProText1"));
			Assert.Contains ("11404403 {\"id\":101000002,\"index\":0,\"is_batch\":0,\"lockList\":[],\"packIndex\":1,\"type\":1}", all);
			Assert.Contains ("label \"104903: +30\"", At (shown, c, "show " + Wash + "currProObj/currProText1", 1));
		}

		// Wash with a stat locked: the pack holds the lock's Crystals but no Stones, so the button
		// brings the auto-buy popup and sends no wash without auto-buy.
		[Fact]
		public void WashWithALockAsksToBuyTheLackingStones ()
		{
			const string Wash = Win + "equipwashPanel/equipwash/content/gameObject/";
			List<string> c = WithPack (Head, "wait 1", "click " + Win + "ExpPanel/ExpEquip", "wait 2",
				"click " + Forge + "ButtonList/content/equipwash", "wait 2",
				"click " + Wash + "lockObj/lockbtn1", "wait 1",
				"click " + Wash + "washBtn", "wait 1", "show " + Popup + "contentLabel");
			string[] shown = Stage.PlayWith (new[] { ("51404401.json", "{ \"reply\": { \"id\": 101000002, \"luckValue\": 40, \"is_batch\": 0, \"info\": [ { \"equip_polish_info\": [ " + Stat (15) + ", " + Stat (15) + " ] } ] },"
				+ " \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ { \"id\": 201300014, \"index\": 0, \"amount\": 5 } ] } } ] }") }, c.ToArray ());
			Assert.Contains ("contentLabel  label \"100521\"", shown [c.Count - 1]);
			Assert.DoesNotContain ("11404402", string.Join ("", shown));
		}

		// a wash stat: the attack (104903) at the value
		static string Stat (int value)
		{
			return "{ \"attr_type\": 2, \"color\": 3, \"cur_value\": " + value + ", \"lock_index\": 1, \"max_value\": 50 }";
		}

		// a Saddle in the cell of the index
		static string Saddle (int index)
		{
			return "{ \"id\": 104000001, \"index\": " + index + ", \"amount\": 1, \"equipment\": { \"base_polish\": { \"cur_polish_info\": {}, \"single_polish_info\": {} }, \"extras_attr\": {} } }";
		}

		// Mount equipment: the panel's request is answered with a worn Saddle and five in the bag
		// (shown on the next open); a bag piece and the worn one send their cell index; the compound
		// window's button with nothing put in gives the code's alert, then the five are sent and the
		// reply fills the result slot.
		[Fact]
		public void MountEquipmentReachesTheServer ()
		{
			const string Mount = Win + "MountEquipPanel/MountEquip/content/";
			const string Compound = Win + "MECompoundPanel/MECompound/content/";
			string open = "click " + Win + "cutePetPanel/cutePet/content/ButtonList/content/MountEquip";
			List<string> c = new List<string> { Head, "wait 1", "click " + Win + "ExpPanel/ExpPet", "wait 2", open, "wait 2",
				"click " + Win + "MountEquipPanel/frameGo/closeButton", "wait 1",
				"click " + Win + "ExpPanel/ExpPet", "wait 2", open, "wait 2",
				"click " + Mount + "image", "wait 1", "click " + Mount + "modelContent/image", "wait 1",
				"click " + Mount + "compoundBtn", "wait 2",
				"click " + Compound + "btnCompound", Alert,
				"click " + Compound + "btnEasyPutIn", "click " + Compound + "btnCompound", "wait 3",
				"show " + Compound + "image#6/icon" };
			string[] shown = Stage.PlayWith (new[] { ("51404501.json", "{ \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 7, \"pack_size\": 6, \"item_list\": [ " + Saddle (1) + " ] } },"
				+ " { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ " + string.Join (", ", Enumerable.Range (10, 5).Select (Saddle)) + " ] } } ] }"),
				("51404504.json", "{ \"reply\": { \"id\": 104000002 } }") }, c.ToArray ());
			string all = string.Join ("", shown);
			Assert.Contains ("11404501 {}", all);
			Assert.Matches ("11404502 {\"index\":1[0-4]}", all);
			Assert.Contains ("11404503 {\"index\":1}", all);
			Assert.Contains ("label \"[ffee02]110920[-]\"", At (shown, c, Alert));
			Assert.Matches ("11404504 {\"compoundIndexList\":\\[(1[0-4],){4}1[0-4]\\]}", all);
			Assert.Contains ("icon  sprite loaded_icon", shown [c.Count - 1]);
		}
	}
}
