using System.Linq;
using Xunit;

namespace Tests
{
	// Jobs of several modules, played by the Player from the start with the shipped tables and the
	// game server stand-in's reply files.
	public class JobTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";
		const string Tips = "@windowUI/NoMoreTipsWindowPanel/NoMoreTipsWindow/content/";

		// The heart's upgrade is answered by 51403102 with level 2 and progress 150, which the panel
		// shows; a skill's window asks 11403104 and shows its reply's level 3.
		[Fact]
		public void HeartUpgradeAndSkillInfoShowTheirReplies ()
		{
			const string Heart = "@windowUI/HeartPanel/Heart/content/";
			string[] shown = Stage.PlayWith (new[] {
				("51403102.json", "{ \"class\": \"Proto51403101\", \"reply\": { \"is_max_level\": 0, \"level\": 2, \"progress\": 150, \"skill_level_list\": [ 2 ], \"skill_list\": [ 420000021 ] } }"),
				("51403104.json", "{ \"class\": \"Proto51403102\", \"reply\": { \"cost_item\": 3, \"is_max_level\": 0, \"skill_level\": 3 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/heart", "wait 2",
				"click " + Heart + "heartPropertyPanel/btnUpgrade", "wait 1",
				"click " + Tips + "okBtn", "wait 1",
				"show " + Heart + "heartPropertyPanel/myprogressbar",
				"click " + Heart + "bg#2/bg", "wait 1",
				"show @windowUI/HeartSkillWindowPanel/HeartSkillWindow/content/lblCurrLvl");
			Assert.Contains ("11403102 {\"auto_buy\":1}", shown [6] + shown [7]);
			Assert.Contains ("UILabel  label \"150/1000\"", shown [8]);
			Assert.Contains ("11403104 {\"skill_id\":420000021}", shown [9] + shown [10]);
			Assert.Contains ("lblCurrLvl  label \"Lv.3\"", shown [11]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The wing's level-up, confirmed, is answered with level 2, the last step of its skill: the
		// skill line takes text 106511 and the level-up button no longer takes a click.
		[Fact]
		public void WingAtItsLastStepShowsTheLastStepText ()
		{
			const string Wing = "@windowUI/wingWindowPanel/wingWindow/content/wingTabbedPane/contents/BaiShouWing/";
			string[] shown = Stage.PlayWith (new[] {
				("51401901.json", "{ \"reply\": { \"curr_wing_id\": 1, \"wing_list\": [ { \"wing_id\": 1, \"wing_level\": 1, \"wing_process\": 10 } ] } }"),
				("51401902.json", "{ \"reply\": { \"wing_id\": 1, \"wing_level\": 2, \"wing_process\": 0 } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/training", "wait 2",
				"click @windowUI/TrainingPanel/Training/content/lblGotoFeisheng", "wait 2",
				"click @windowUI/flyUpWindowPanel/flyUpWindow/content/ButtonList/content/wingWindow", "wait 2",
				"click " + Wing + "activityObj/lvlUpBtn", "wait 1",
				"click " + Tips + "okBtn", "wait 1",
				"show " + Wing + "skillName", "click " + Wing + "activityObj/lvlUpBtn");
			Assert.Contains ("11401902 {\"auto_buy\":1,\"wing_id\":1}", shown [10] + shown [11]);
			Assert.Contains ("skillName  label \": last step\"", shown [12]);
			Assert.Contains ("takes no click", shown [13]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The instrument icon asks 11403801; its reply's two instruments head the five cards, the
		// first with the name of its quality (3), and the window stays open.
		[Fact]
		public void InstrumentWindowListsTheRepliedInstruments ()
		{
			const string Grid = "@windowUI/MagicAppliancesPanel/MagicAppliances/dragList/content/myDragScrollList/UIGrid/";
			string[] shown = Stage.PlayWith (new[] { ("51403801.json", "{ \"reply\": { \"all_info\": ["
				+ " { \"type\": 1, \"quality\": 3, \"smelting_lvl\": 3, \"smelting_process\": 40, \"seal_soul_lvl\": 1, \"additionals\": [ 10 ] },"
				+ " { \"type\": 3, \"quality\": 1, \"smelting_lvl\": 1, \"smelting_process\": 0, \"seal_soul_lvl\": 0, \"additionals\": [ 5 ] } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/instrument", "wait 2",
				"show " + Grid + "cell000", "show " + Grid + "cell004");
			Assert.Contains ("11403801 {}", shown [2] + shown [3]);
			Assert.Matches ("cell000/gameObject  label \"\\[\\w+\\]112002\\[-\\]\"", shown [4]);
			Assert.Contains ("cell004  [click]", shown [5]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The login gift's second day is not reached: its button takes no click; the first day's
		// claim (11400118) is answered, and its button then takes no click.
		[Fact]
		public void LoginGiftClaimsOnlyAReachedDayOnce ()
		{
			const string Grid = "@windowUI/LoginGiftWindowPanel/LoginGiftWindow/content/gameObject/dragList/content/myDragScrollList/UIGrid/";
			string rewards = "";
			for (int day = 1; day <= 2; day++)
				rewards += (day > 1 ? ", " : "") + "{ \"id\": 1, \"amount\": " + day * 100 + ", \"type\": 1 }, { \"id\": 2, \"amount\": 10, \"type\": 1 }, { \"id\": 3, \"amount\": 1000, \"type\": 1 }, "
					+ "{ \"id\": 200000003, \"amount\": 1, \"type\": 2 }, { \"id\": 200000003, \"amount\": 2, \"type\": 2, \"vip_type\": 101 }";
			string[] shown = Stage.PlayWith (new[] { ("51400117.json", "{ \"reply\": { \"login_days\": 1, \"login_reward\": [ " + rewards + " ] } }"),
				("51400118.draw_day=1.json", "{ \"reply\": { \"draw_day\": 1 } }") },
				"click " + Fun + "funcIconPanel/logingift", "wait 2",
				"click " + Grid + "cell001/getBtn", "wait 1",
				"click " + Grid + "cell000/getBtn", "wait 1",
				"click " + Grid + "cell000/getBtn", "wait 1");
			Assert.Contains ("takes no click", shown [2]);
			Assert.DoesNotContain ("11400118", shown [2] + shown [3]);
			Assert.Contains ("11400118 {\"draw_day\":1}", shown [4] + shown [5]);
			Assert.Contains ("takes no click", shown [6]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// From the pack's warehouse tab: the start's listing push fills the warehouse (a Sword, 2
		// Horns); the put-in of the bag's Herbs and the take-out of the Sword are answered by pushes,
		// and both grids show the moved items (the bag then holds the Sword and the Horn).
		[Fact]
		public void WarehousePutInAndTakeOutMoveTheItems ()
		{
			const string W = "@windowUI/WarehousePanel/Warehouse/content/";
			const string Cells = "/dragList/content/myDragScrollList/UIGrid/cell000/imagePanel1";
			const string Detail = "@windowUI/itemDetailPanel/itemDetail/itemDetail/";
			const string Sword = "{ \"id\": 101000001, \"index\": 0, \"amount\": 1, \"equipment\": { \"refine_level\": 3, \"base_polish\": { \"cur_polish_info\": {}, \"single_polish_info\": {} }, \"extras_attr\": {} } }";
			// the start lists the bag (5 Herbs, a Horn) and the warehouse (a Sword, 2 Horns)
			string[] shown = Stage.PlayWith (new[] {
				("51406405.json", "{ \"pushes\": [ { \"id\": 51400101, \"body\": { \"pack_type\": 2, \"pack_size\": 25, \"item_list\": [ { \"id\": 200000003, \"index\": 0, \"amount\": 5 }, { \"id\": 204000010, \"index\": 2, \"amount\": 1 } ] } },"
					+ " { \"id\": 51400101, \"body\": { \"pack_type\": 5, \"pack_size\": 25, \"item_list\": [ " + Sword + ", { \"id\": 204000010, \"index\": 1, \"amount\": 2 } ] } } ] }"),
				("51402902.index=0.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 2, \"del_item_list\": [ { \"del_index\": 0, \"del_amount\": 5 } ] } },"
					+ " { \"id\": 81400101, \"body\": { \"pack_type\": 5, \"pack_item_list\": [ { \"id\": 200000003, \"index\": 2, \"amount\": 5 } ] } } ] }"),
				("51402906.index=0.json", "{ \"pushes\": [ { \"id\": 81400102, \"body\": { \"pack_type\": 5, \"del_item_list\": [ { \"del_index\": 0, \"del_amount\": 1 } ] } },"
					+ " { \"id\": 81400101, \"body\": { \"pack_type\": 2, \"pack_item_list\": [ " + Sword.Replace ("\"index\": 0", "\"index\": 1") + " ] } } ] }") },
				"click @mainUI/mainPanel/playerPanel/headImage", "wait 1",
				"click @windowUI/ExpPanel/ExpPack", "wait 2",
				"click @windowUI/packPanel/pack/content/ButtonList/content/Warehouse", "wait 2",
				"click " + W + "packContainer" + Cells + "/image", "wait 1",
				"click " + Detail + "onPutIn", "wait 1",
				"click " + W + "warehouse" + Cells + "/image", "wait 1",
				"click " + Detail + "onTakeOut", "wait 1",
				"show " + W + "warehouse" + Cells, "show " + W + "packContainer" + Cells);
			Assert.Contains ("11402902 {\"index\":0}", shown [8] + shown [9]);
			Assert.Contains ("11402906 {\"index\":0}", shown [12] + shown [13]);
			Assert.Equal (new[] { "\"2\"", "\"5\"" }, CountLabels (shown [14]));
			Assert.Equal (2, CountLabels (shown [15]).Length);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The role named "Novice" enters the newbie dungeon: its boss scene plays on blank art, the
		// hook's attack on the boss walks it out, its last-hit scene reports the last hit
		// (10400935), and the answer puts the role back in scene 10400.
		[Fact]
		public void NewbieDungeonPlaysToItsEnd ()
		{
			string[] shown = Stage.PlayAs ("Novice", new[] { ("50400935.json", Stage.EnterScene (10400)) }, "wait 12", "click " + Fun + "hookingOff", "wait 5",
				"show @mainUI/miniMap/lblName");
			Assert.Contains ("10400906 {\"novice_step\":4}", shown [0]);
			Assert.Contains ("10400935 {}", shown [1] + shown [2]);
			Assert.Contains ("lblName  label \"Scene 10400\"", shown [3]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		static string[] CountLabels (string shown)
		{
			return System.Array.FindAll (shown.Split ('\n'), line => line.Contains ("/count  label")).Select (line => line.Substring (line.IndexOf ("label ") + 6)).ToArray ();
		}
	}
}
