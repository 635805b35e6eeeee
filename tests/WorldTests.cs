using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Tasks, the NPC talk, the world map and a fight, played by the Player from the start with the
	// shipped tables and the game server stand-in's reply files.
	public class WorldTests
	{
		const string Tasks = "@mainUI/mainPanel/taskAndTeam/gameObject/gameObject/gameObject/content/";

		// A click on the task row of "Task 19" walks to its NPC, whose talk asks for the NPC's tasks
		// and says the task's line; at its end it accepts the task, and the reply's update push
		// turns the row to the accepted task's text.
		[Fact]
		public void TaskRowWalksToItsNpcWhoseTalkAcceptsTheTask ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400326.json", "{ \"pushes\": [ { \"id\": 81400104, \"body\": { \"cmd\": 3, \"task_info\": "
				+ "{ \"task_id\": 100100019, \"status\": 3, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0 } ] } } } ] }") },
				"show " + Tasks + "100100019",
				"click " + Tasks + "100100019/cutoffRule3", "wait 2",
				"show @windowUI/npcTalkPanel/npcTalk/TalkContent", "wait 4",
				"show " + Tasks + "100100019");
			Assert.Contains ("gameObject  label \"[url=route,10400,1400,1200,801040001]NPC[/url]\"", shown [0]);
			Assert.Contains ("11400329 {\"npc_id\":801040001}", shown [2] + shown [3]);
			Assert.Contains ("TalkContent/gameObject  label \"Hello\"", shown [3]);
			Assert.Contains ("11400326 {\"task_id\":100100019}", shown [4] + shown [5]);
			Assert.Contains ("gameObject  label \"Task 19\"", shown [5]);
			Assert.DoesNotContain ("[url=route", shown [5]);
		}

		// The mini map opens the world map on the current scene with its NPCs; a click on the map
		// walks the player there (steps sent, the mini map's point moves).
		[Fact]
		public void WorldMapShowsTheSceneAndAClickOnItWalks ()
		{
			const string Map = "@windowUI/mapWorldPanel/mapWorld/content/currentMapPanel/gameObject/";
			string[] shown = Stage.Play ("show @mainUI/miniMap/lblPoint",
				"click @mainUI/miniMap/miniMapBg", "wait 1",
				"show " + Map + "TitleLabel", "show " + Map + "dragList",
				"click " + Map + "gameObject/image", "wait 3",
				"show @mainUI/miniMap/lblPoint");
			Assert.Contains ("lblPoint  label \"50,37\"", shown [0]);
			Assert.Contains ("TitleLabel  label \"Scene 10400\"", shown [3]);
			Assert.Contains ("cell000/name  label \"Matchmaker\"", shown [4]);
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1572,\"pixel_y\":1215}", shown [5] + shown [6] + shown [7]);
			Assert.DoesNotContain ("\"50,37\"", shown [7]);
		}

		// The joystick held pushed right walks the role right by its cells, each step sent (10400101,
		// the pixel x growing) and the mini map's point following; let go, it stops; pushed up, it
		// walks up the map (the pixel y falls).
		[Fact]
		public void JoystickPushWalksTheRoleInItsDirection ()
		{
			const string Stick = "hold @mainUI/bottomLeft/joystick/black_bg ";
			string[] shown = Stage.Play (Stick + "40 0 2", "show @mainUI/miniMap/lblPoint", "wait 1", Stick + "0 40 1");
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1632,\"pixel_y\":1200}],\"toward\":0}", shown [0]);
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1728,\"pixel_y\":1200}],\"toward\":0}", shown [0] + shown [1]);
			Assert.Contains ("lblPoint  label \"54,37\"", shown [1]);
			Assert.DoesNotContain ("10400101", shown [2]);
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1760,\"pixel_y\":1168}],\"toward\":270}", shown [3]);
		}

		// While the role may not move, here in the jump that the server's answer to its first step
		// makes (80400210), a push sends no step and walks nothing: landed, the role stays.
		[Fact]
		public void JoystickPushWalksNothingWhileTheRoleMayNotMove ()
		{
			const string Stick = "hold @mainUI/bottomLeft/joystick/black_bg ";
			string[] shown = Stage.PlayWith (new[] { ("50400101.toward=0.json", "{ \"pushes\": [ { \"id\": 80400210, \"body\": { \"mover_id\": 1001, \"location\": { \"pixel_x\": 1600, \"pixel_y\": 300 } } } ] }") },
				Stick + "40 0 0.1", Stick + "0 40 1", "wait 4", "show @mainUI/miniMap/lblPoint");
			Assert.Contains ("\"toward\":0}", shown [0]);
			Assert.DoesNotContain ("10400101", shown [1] + shown [2]);
			Assert.Contains ("lblPoint  label \"50,9\"", shown [3]);
		}

		// The answer to the role's first step pushes the name colour (80400208, type 11) of a player
		// who is not in the scene: it is taken without an exception and the role walks on.
		[Fact]
		public void NameColourOfAPlayerNotInTheSceneIsTaken ()
		{
			const string Stick = "hold @mainUI/bottomLeft/joystick/black_bg ";
			string[] shown = Stage.PlayWith (new[] { ("50400101.json", "{ \"pushes\": [ { \"id\": 80400208, \"body\": { \"role_id\": 1003, \"update_type\": 11, \"value\": 4 } } ] }") },
				Stick + "40 0 2", "show @mainUI/miniMap/lblPoint");
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1632,\"pixel_y\":1200}],\"toward\":0}", shown [0]);
			Assert.Contains ("lblPoint  label \"54,37\"", shown [1]);
			Assert.DoesNotContain ("exception", string.Join ("", shown));
		}

		// The server slides the role to a point (80400214, pushed with the task list): the role ends
		// there, the mini map's point with it.
		[Fact]
		public void SlidePushMovesTheRoleToItsPoint ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400325.json", "{ \"reply\": { \"task_list\": [] }, \"pushes\": [ { \"id\": 80400214, \"body\": { \"mover_id\": 1001, \"pixel_x\": 2300, \"pixel_y\": 1300 } } ] }") },
				"wait 1", "show @mainUI/miniMap/lblPoint");
			Assert.Contains ("lblPoint  label \"71,40\"", shown [1]);
		}

		// After Task 19's row walked the role to its NPC (his talk, 11400329), a push walks on its own:
		// its steps are sent and none of them arrives at the NPC again (no second talk request).
		[Fact]
		public void JoystickPushAfterAWalkToAnNpcAsksNoTalk ()
		{
			string[] shown = Stage.Play ("click " + Tasks + "100100019/cutoffRule3", "wait 10",
				"hold @mainUI/bottomLeft/joystick/black_bg 40 0 2");
			Assert.Contains ("11400329 {\"npc_id\":801040001}", shown [0] + shown [1]);
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":1504,\"pixel_y\":1200}],\"toward\":0}", shown [2]);
			Assert.DoesNotContain ("11400329", shown [2]);
		}

		const string Map = "@windowUI/mapWorldPanel/mapWorld/content/currentMapPanel/gameObject/";

		// The current map's exit icon (its exit tab), then its menu's walk button.
		static readonly string[] WalkToTheExit = { "click @mainUI/miniMap/miniMapBg", "wait 2", "click " + Map + "exit", "wait 1",
			"click " + Map + "gameObject/exit", "click " + Map + "gameObject#2/walkBtn", "wait 10" };

		// Entering scene 10400 places the scene table's exit (Thing/50) and NPCs, named over their
		// heads; the walk onto the exit asks for the exit's scene (11405801), whose reply enters 10500,
		// where 10400's NPCs are gone and Thing/50 is the exit back.
		[Fact]
		public void ExitWalkedOntoChangesTheScene ()
		{
			string[] shown = Stage.Play (new[] { "show Thing/50", "show Thing/801040001/801040001/root/name/UILabel" }.Concat (WalkToTheExit)
				.Concat (new[] { "show @mainUI/miniMap/lblName", "show Thing/801040001", "show Thing/50" }).ToArray ());
			Assert.DoesNotContain ("no object", shown [0]);
			Assert.Contains ("label \"Elder\"", shown [1]);
			Assert.Contains ("11405801 {\"sceneId\":10500}", shown [8] + shown [9]);
			Assert.Contains ("label \"Scene 10500\"", shown [9]);
			Assert.Contains ("player: no object Thing/801040001", shown [10]);
			Assert.DoesNotContain ("no object", shown [11]);
		}

		// After a change of scene the role still walks: in 10500, entered through 10400's exit, the
		// joystick held right sends its steps and the mini map's point moves off the exit back (25,37).
		[Fact]
		public void RoleWalksAfterAChangeOfScene ()
		{
			string[] shown = Stage.Play (WalkToTheExit.Concat (new[] { "hold @mainUI/bottomLeft/joystick/black_bg 40 0 2",
				"show @mainUI/miniMap/lblPoint" }).ToArray ());
			Assert.Contains ("10400101 {\"step_list\":[{\"pixel_x\":832,\"pixel_y\":1200}],\"toward\":0}", shown [7]);
			Assert.Contains ("lblPoint  label \"27,37\"", shown [8]);
		}

		// A role that enters standing on an exit (the login's role push on 10400's exit) does not take
		// it as it walks off (to Task 19's NPC); walked onto it again, the exit asks for its scene.
		[Fact]
		public void ExitTheRoleEntersOnIsTakenOnlyAfterItSteppedOff ()
		{
			string login = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50100001.json"))
				.Replace ("\"pixel_x\": 1600", "\"pixel_x\": 2050").Replace ("\"pixel_y\": 1200", "\"pixel_y\": 1400");
			string[] shown = Stage.PlayWith (new[] { ("50100001.json", login) },
				new[] { "click " + Tasks + "100100019/cutoffRule3", "wait 14" }.Concat (WalkToTheExit).Concat (new[] { "wait 1" }).ToArray ());
			Assert.Contains ("11400329 {\"npc_id\":801040001}", shown [0] + shown [1]);
			Assert.DoesNotContain ("11405801", shown [0] + shown [1] + shown [2]);
			Assert.Contains ("11405801 {\"sceneId\":10500}", shown [8] + shown [9]);
		}

		// A monster in view (pushed with the task list), its name from the table over its head:
		// auto-play attacks it with the base skill; the stand-in's attack push and life update kill
		// it, so no second attack goes out.
		[Fact]
		public void AutoPlayAttacksTheMonsterInViewUntilItDies ()
		{
			string[] shown = Stage.PlayWith (new[] {
					("51400325.json", "{ \"pushes\": [ { \"id\": 80400111, \"body\": { \"ai_id\": 900001, \"ai_sort\": 501000001, \"ai_blood\": 100, \"max_blood\": 100, "
						+ "\"pixel_x\": 1900, \"pixel_y\": 1200, \"speed\": 100, \"scene_id\": 10400 } } ] }"),
					("50400201.json", "{ \"pushes\": [ { \"id\": 80400201, \"body\": { \"fighter_id\": 1001, \"skill_id\": 101, \"skill_level\": 1, \"skill_step\": 1, "
						+ "\"skill_pixel_x\": 1900, \"skill_pixel_y\": 1200, \"target_id\": 900001, \"target_list\": [ { \"target_id\": 900001 } ] } }, "
						+ "{ \"id\": 80400202, \"body\": { \"fighter_id\": 900001, \"fight_info\": { \"type\": 1, \"value\": 0 } } } ] }") },
				"click @mainUI/mainPanel/topRightPanel/hookingOff", "wait 8", "show Thing/900001");
			string log = string.Join ("", shown);
			Assert.Contains ("10400201 {\"attack_step\":1,\"pixel_x\":1900,\"pixel_y\":1200,\"skill_id\":101,\"target_list\":[900001]}", log);
			Assert.Single (System.Text.RegularExpressions.Regex.Matches (log, "10400201 "));
			Assert.Contains ("root/name/UILabel  label \"Monster\"", shown [2]);
		}

		// A setting's box changed in the setting window is kept: the window, closed and opened again
		// (built anew), shows it as it was left (then it is set back, as the settings are saved).
		[Fact]
		public void SettingIsKeptWhenTheWindowOpensAgain ()
		{
			const string Box = "@windowUI/SettingWindowPanel/SettingWindow/content/performancePanel/Items/container/content/isShieldPet";
			const string Close = "@windowUI/SettingWindowPanel/frameGo/closeButton";
			string[] shown = Stage.Play ("click @mainUI/mainPanel/topRightPanel/setting", "wait 1", "show " + Box + "/bg",
				"click " + Box, "wait 1", "show " + Box + "/bg",
				"click " + Close, "wait 1", "show @windowUI/SettingWindowPanel",
				"click @mainUI/mainPanel/topRightPanel/setting", "wait 1", "show " + Box + "/bg",
				"click " + Box, "wait 1", "click " + Close, "wait 1");
			string before = System.Text.RegularExpressions.Regex.Match (shown [2], "sprite CheckBox_\\w+").Value;
			string changed = System.Text.RegularExpressions.Regex.Match (shown [5], "sprite CheckBox_\\w+").Value;
			Assert.NotEqual ("", before);
			Assert.NotEqual (before, changed);
			Assert.Contains ("player: no object", shown [8]);
			Assert.Contains (changed, shown [11]);
		}

		// A changed setting is sent with all the settings: the ten players' box goes out ticked and
		// the twenty players' unticked (this group is not saved, so it is not set back).
		[Fact]
		public void ChangedSettingIsSent ()
		{
			string[] shown = Stage.Play ("click @mainUI/mainPanel/topRightPanel/setting", "wait 1",
				"click @windowUI/SettingWindowPanel/SettingWindow/content/performancePanel/Items/container/content/isShowTenPlayer", "wait 1");
			Assert.Matches ("11406402 \\{.*\"isShowTenPlayer\":true,\"isShowTwentyPlayer\":false\\}", shown [2] + shown [3]);
		}

		// A finished task's row walks to the NPC of its finish line, whose talk shows the reward; a
		// click hands the task in, and the reply's push takes the row away.
		[Fact]
		public void FinishedTaskIsHandedInAtItsNpc ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400332.json", "{ \"pushes\": [ { \"id\": 81400104, \"body\": { \"cmd\": 1, \"task_info\": "
				+ "{ \"task_id\": 100100011, \"status\": 4, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 1 } ] } } } ] }"),
				("51400328.json", "{ \"pushes\": [ { \"id\": 81400104, \"body\": { \"cmd\": 2, \"task_info\": { \"task_id\": 100100011, \"status\": 4, \"type\": 1 } } } ] }") },
				"click " + Tasks + "100100011/cutoffRule3", "wait 4",
				"show @windowUI/npcTalkPanel/npcTalk/award",
				"click @windowUI/npcTalkPanel", "wait 1", "show " + Tasks + "100100011");
			Assert.Contains ("11400329 {\"npc_id\":801040002}", shown [0] + shown [1]);
			Assert.Contains ("award/image/count  label \"2\"", shown [2]);
			Assert.Contains ("11400328 {\"is_double\":0,\"task_id\":100100011}", shown [3]);
			Assert.Contains ("player: no object", shown [5]);
		}

		// A tap on the monster in the map (the main scene's press in the world, the raycast on its
		// collider) selects it, its head shows, and the role attacks it; it stands beside an NPC on
		// its row (the Smith at 2000,1200), both away from the role, and the tap reaches the monster.
		[Fact]
		public void TapOnTheMonsterAttacksIt ()
		{
			string[] shown = Stage.PlayWith (new[] { MonsterAt (2070) }, "wait 1", "click Thing/900001", "show @mainUI/mainPanel/npcHeadPanel", "wait 1");
			Assert.Contains ("npcHeadPanel/nameLabel  label \"[00ff00][Monster][-]\"", shown [2]);
			Assert.Contains ("10400201 {\"attack_step\":1,\"pixel_x\":2070,\"pixel_y\":1200,\"skill_id\":101,\"target_list\":[900001]}", string.Join ("", shown));
		}

		// A monster that the table makes unselectable (noSelect) refuses a tap: no head, no attack.
		[Fact]
		public void TapOnAMonsterThatCannotBeSelectedReachesNothing ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400325.json", MonsterAt (1900).Item2.Replace ("501000001", "501000002")) },
				"wait 1", "show Thing/900001", "click Thing/900001", "show @mainUI/mainPanel/npcHeadPanel", "wait 1");
			Assert.Contains ("Thing/900001  [click]", shown [1]);
			Assert.Contains ("player: no object", shown [3]);
			Assert.DoesNotContain ("10400201 ", string.Join ("", shown));
		}

		// A monster in view at x, pushed with the task list (Task 1, accepted).
		static (string, string) MonsterAt (int x)
		{
			return ("51400325.json", "{ \"reply\": { \"task_list\": [ { \"task_id\": 100100001, \"status\": 3, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0 } ] } ] }, \"pushes\": [ { \"id\": 80400111, \"body\": { \"ai_id\": 900001, \"ai_sort\": 501000001, \"ai_blood\": 100, \"max_blood\": 100, "
				+ "\"pixel_x\": " + x + ", \"pixel_y\": 1200, \"speed\": 100, \"scene_id\": 10400 } } ] }");
		}

		// A fighter's life update.
		static string Life (long fighter, int value)
		{
			return "{ \"id\": 80400202, \"body\": { \"fighter_id\": " + fighter + ", \"fight_info\": { \"type\": 1, \"value\": " + value + " } } }";
		}

		// The attack's answer takes the role's life too: the death window hides the main screen and
		// its count down asks the relive (10400202), whose answer gives the life back; the role
		// revives, the window closes and the main screen is back, its life label following.
		[Fact]
		public void RoleWhoseLifeComesBackIsRevived ()
		{
			string[] shown = Stage.PlayWith (new[] { MonsterAt (1900),
					("50400201.json", "{ \"pushes\": [ " + Life (900001, 0) + ", " + Life (1001, 0) + " ] }"),
					("50400202.json", "{ \"pushes\": [ " + Life (1001, 320) + " ] }") },
				"click @mainUI/mainPanel/topRightPanel/hookingOff", "wait 5", "show @mainUI/mainPanel/playerPanel/nameLabel",
				"wait 17", "show @windowUI/PlayerDeadWindowPanel", "show @mainUI/mainPanel/playerPanel/nameLabel",
				"show @mainUI/mainPanel/playerPanel/hpLabel");
			Assert.Contains ("player: no object", shown [2]);
			Assert.Contains ("10400202 {\"item_id\":0,\"relive_type\":1}", shown [3] + shown [4]);
			Assert.Contains ("player: no object", shown [4]);
			Assert.Contains ("nameLabel  label \"Hero\"", shown [5]);
			Assert.Contains ("hpLabel  label \"320/500\"", shown [6]);
		}

		// A monster beside the role, killed in a fight that the role survives (the default fight's
		// answer, the role's life 150), drops 3 Herbs at 1900,1200 (80400112) and finishes Task 1; the
		// attack over (its end event), the task walks the role on to its NPC past the drop, which it
		// picks up (10400102), the server's time (the heartbeat's answer) being past the drop's
		// protection and the bag (listed at the start, the pack never opened) having room; the
		// pick-up's answer takes the drop off the map (80400104).
		[Fact]
		public void DropBesideTheRoleShowsAndIsPickedUp ()
		{
			string fight = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50400201.json")).Replace (Life (1001, 0), Life (1001, 150));
			string[] shown = Stage.PlayWith (new[] { MonsterAt (1640), ("50400201.json", fight) },
				"click @mainUI/mainPanel/topRightPanel/hookingOff", "wait 8", "show Thing/7001/gameObject");
			Assert.Contains ("10400102 {\"item_id\":7001}", shown [1] + shown [2]);
			Assert.Contains ("player: no object Thing/7001/gameObject", shown [2]);
		}

		// The guide tasks that come with the new role: a finished one (task 11, deliverable) offers
		// the career's second skill, an accepted one gets its row.
		[Fact]
		public void GuideTasksOfTheNewRoleOfferTheSkillAndListTheRow ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400332.json", "{ \"pushes\": ["
				+ "{ \"id\": 81400104, \"body\": { \"cmd\": 1, \"task_info\": { \"task_id\": 100100011, \"status\": 4, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0 } ] } } },"
				+ "{ \"id\": 81400104, \"body\": { \"cmd\": 1, \"task_info\": { \"task_id\": 100100053, \"status\": 3, \"type\": 1, \"cond_list\": [ { \"index\": 0, \"value\": 0 } ] } } } ] }") },
				"show @windowUI/NewBieSkillPanel/NewBieSkill/Titlelabel", "show " + Tasks + "100100053");
			Assert.Contains ("Titlelabel  label \"Skill 2\"", shown [0]);
			Assert.Contains ("100100053/gameObject  label \"Task 53[ff0000]0/1[-]\"", shown [1]);
		}

		// The task reward list's optional cell given its task as soon as it is added, before its
		// Start: once started, its title shows the task's name.
		[Fact]
		public void OptionalRewardCellGivenItsTaskBeforeStartShowsItsName ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			TaskVO task = new TaskVO ();
			task.name = "Task 53";
			TaskCell3 cell = new GameObject ("cell").AddComponent<TaskCell3> ();
			cell.setValue (task);
			Stage.Frames (1);
			Assert.Contains (cell.GetComponentsInChildren<UILabel> (), l => l.text == "Task 53");
		}

		// An accepted chase task's cell in the task list counts its time down; at 0 its line is the
		// task's text again, with its progress.
		[Fact]
		public void ChaseTaskCellShowsItsTextWhenTheTimeRunsOut ()
		{
			Stage.Reset ();
			Stage.UIRoot ();
			TaskVO task = new TaskVO (100100308, TaskState.OnGet);
			task.subType = 308;
			task.track_accepted = new TaskTrackVO ("Chase him $");
			task.childList.Add (new NodeValue (0, 0, 1));
			TaskUtil.QuartetChaseRouteVo = new AutoRouteVO ();
			TaskUtil.quartetChaseTime = 2;
			TaskCell2 cell = new GameObject ("cell").AddComponent<TaskCell2> ();
			cell.data = task;
			Stage.Frames (90);
			TaskUtil.QuartetChaseRouteVo = null;
			Assert.Contains (cell.GetComponentsInChildren<UILabel> (), l => l.text == "Chase him [ff0000]0/1[-]");
		}
	}
}
