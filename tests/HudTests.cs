using System.IO;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The main screen's icons, played by the Player from the start with the shipped tables and the
	// game server stand-in's reply files.
	public class HudTests
	{
		const string Fun = "@mainUI/mainPanel/topRightPanel/";

		// The play drop-down's artifact icon opens the artifact window: the reply (level 1, degree
		// 170) against the table's cumulative thresholds [100, 250] shows 70 of the level's 150.
		[Fact]
		public void ArtifactWindowShowsTheProgressWithinItsLevel ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51401701.json", "{ \"reply\": { \"magic_info\": [ { \"magic_id\": 1000, \"active\": 1, \"level\": 1, \"degree\": 170, \"part\": [1, 2] } ] } }") },
				"click " + Fun + "funcIconPanel/playFun", "wait 1",
				"click " + Fun + "PlayFunPanel/artifact", "wait 2",
				"show @windowUI/ArtifactPanel/Artifact/content/propertyPanel/myprogressbar");
			Assert.Contains ("11401701 {}", string.Join ("", shown [2..]));
			Assert.Contains ("myprogressbar/UILabel  label \"70/150\"", shown [4]);
		}

		// The hook icon starts auto-play and stops it again: the setting command hands the hooking
		// state to the icon.
		[Fact]
		public void HookIconTurnsAutoPlayOnAndOff ()
		{
			string[] shown = Stage.Play ("click " + Fun + "hookingOff", "show " + Fun + "hookingOff",
				"click " + Fun + "hookingOff", "show " + Fun + "hookingOff");
			Assert.Contains ("sprite hookingOn", shown [1]);
			Assert.Contains ("sprite hookingOff", shown [3]);
		}

		// The field window's go button is answered with a role push naming scene 50101: a role push
		// after the login changes the scene, whose kind puts up its side panel; the exit's confirm
		// is answered with scene 10400, where the dungeon panels go.
		[Fact]
		public void RolePushAfterLoginChangesTheSceneAndItsPanels ()
		{
			const string Fuben = "@mainUI/mainPanel/taskAndTeam/gameObject/fubenPanel";
			string[] shown = Stage.PlayWith (new[] { ("50401511.json", Stage.EnterScene (50101)), ("50400902.json", Stage.EnterScene (10400)) },
				"click " + Fun + "funcIconPanel/xianzhong", "wait 1",
				"click @windowUI/greenFieldWindowPanel/greenFieldWindow/mybutton", "wait 3",
				"show " + Fuben,
				"click " + Fun + "pauseAndExit/btnExit", "wait 1",
				"click @windowUI/myAlertPanel/myAlert/content/mybutton", "wait 2",
				"show " + Fuben, "show @mainUI/miniMap/lblName");
			Assert.Contains ("XianZhongInfoPanel/lblName  label \"Scene 50101\"", shown [4]);
			Assert.Contains ("10400902 {}", shown [7] + shown [8] + shown [9]);
			Assert.Contains ("player: no object", shown [9]);
			Assert.Contains ("lblName  label \"Scene 10400\"", shown [10]);
		}

		// The reward panel's download icon shows for the state reply's reward to take (state 1),
		// its window's reward button sends 11407905 and the reply (state 2) takes the tip away.
		[Fact]
		public void DownloadRewardWindowTakesTheReward ()
		{
			const string Window = "@windowUI/updateResourceBgPanel/updateResourceBg/";
			string[] shown = Stage.PlayWith (new[] { ("51407904.json", "{ \"reply\": { \"state\": 1 } }"), ("51407905.json", "{ \"reply\": { \"state\": 2 } }") },
				"click " + Fun + "funcIconPanel/reward", "wait 1", "click " + Fun + "AwardPanel/download", "wait 2",
				"show " + Window + "tipText", "click " + Window + "content/rewardBtn", "wait 2", "show " + Window + "tipText");
			Assert.Contains ("tipText  label", shown [4]);
			Assert.Contains ("11407905 {}", shown [5] + shown [6]);
			Assert.Contains ("no object", shown [7]);
		}

		// Tip states pushed by the server (81407901, after the HUD's first reply) light the boss
		// icon's red dot (tip 1090 of the tips table) and the play drop-down's instrument icon's (tip
		// 1080, one of the instruments'); the boss icon's click tells the server the tip was seen.
		[Fact]
		public void PushedTipLightsItsRedDotAndItsClickIsSent ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51407904.json", "{ \"pushes\": [ { \"id\": 81407901, \"body\": { \"tips\": [ { \"obj_id\": 1090, \"obj_value\": 1 }, { \"obj_id\": 1080, \"obj_value\": 1 } ] } } ] }") },
				"show " + Fun + "funcIconPanel/bosssystem", "click " + Fun + "funcIconPanel/bosssystem", "wait 1",
				"click " + Fun + "funcIconPanel/playFun", "wait 1", "show " + Fun + "PlayFunPanel/instrument");
			Assert.Contains ("bosssystem/tipsSprite  sprite tipsIcon", shown [0]);
			Assert.Contains ("11407902 {\"tip_id\":1090}", shown [1] + shown [2]);
			Assert.Contains ("instrument/tipsSprite  sprite tipsIcon", shown [5]);
		}

		const string Ring = "@mainUI/mainPanel/SkillIconPanel/";

		// The task list brings a monster beside the role that strikes it, so it becomes the role's
		// target (more pushes may follow).
		static (string, string) StruckByAMonster (string pushes)
		{
			return ("51400325.json", "{ \"pushes\": [ { \"id\": 80400111, \"body\": { \"ai_id\": 900001, \"ai_sort\": 501000001, \"ai_blood\": 100, \"max_blood\": 100, "
				+ "\"pixel_x\": 1900, \"pixel_y\": 1200, \"speed\": 100, \"scene_id\": 10400 } }, { \"id\": 80400201, \"body\": { \"fighter_id\": 900001, \"skill_id\": 101, "
				+ "\"skill_level\": 1, \"skill_step\": 1, \"skill_pixel_x\": 1600, \"skill_pixel_y\": 1200, \"target_id\": 1001, \"target_list\": [ { \"target_id\": 1001 } ] } }" + pushes + " ] }");
		}

		// The skill list asked at the start fills the skill ring from its scheme (slots 1 and 2: 102
		// and 103); a click on slot 1 casts 102 at the role's target.
		[Fact]
		public void RingSlotFilledFromTheStartsSkillListCastsItsSkill ()
		{
			string[] shown = Stage.PlayWith (new[] { StruckByAMonster ("") },
				"show " + Ring, "click " + Ring + "102", "wait 1");
			Assert.Contains ("SkillIconPanel/102/102  sprite loaded_icon", shown [0]);
			Assert.Contains ("SkillIconPanel/103/103  sprite loaded_icon", shown [0]);
			Assert.Contains ("10400201 {\"attack_step\":1,\"pixel_x\":1900,\"pixel_y\":1200,\"skill_id\":102,\"target_list\":[900001]}", shown [1] + shown [2]);
		}

		// With the role's magic (20) below the cost of slot 1's skill (102: 30), the slot is grey:
		// its click shows alert 101730 and sends no attack.
		[Fact]
		public void RingSlotAboveTheMagicIsGreyAndSendsNothing ()
		{
			string[] shown = Stage.PlayWith (new[] { StruckByAMonster (", { \"id\": 80400202, \"body\": { \"fighter_id\": 1001, \"fight_info\": { \"type\": 2, \"value\": 20 } } }") },
				"click " + Ring + "102", "show @OperateAlert", "wait 1");
			Assert.Contains ("label \"[ffee02]101730[-]\"", shown [1]);
			Assert.DoesNotContain ("10400201 ", string.Join ("", shown));
		}

		// The mountain king's icon (the role "Guide"'s start) enters the battle (50401601.json): its
		// info push in the frame the side panel is made fills the panel (the enemy's summon, the
		// points' holders) and its score push shows the score alert (101415).
		[Fact]
		public void MountainKingBattleShowsItsPanelAndScoreAlert ()
		{
			string[] shown = Stage.PlayAs ("Guide", "click " + Fun + "activityIconPanel/100000050", "wait 0.3",
				"show @OperateAlert", "wait 2", "show @mainUI/mainPanel/MountainKingInfoPanel");
			Assert.Contains ("label \"[ffee02]101415[-]\"", shown [2]);
			Assert.Contains ("MountainKingInfoPanel/gameObject  label \"211705\"", shown [4]);
			Assert.Contains ("MountainKingInfoPanel/gameObject  label \"211708\"", shown [4]);
			Assert.DoesNotContain ("exception", Stage.Output);
		}

		// The mountain king's info push naming a single boss still fills the side panel (the
		// points' holders) and throws nothing.
		[Fact]
		public void MountainKingInfoWithOneBossFillsThePanel ()
		{
			string reply = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50401601.json")).Replace ("\"left_tick\": 600", "\"boss_id\": [ 5001 ], \"left_tick\": 600");
			string[] shown = Stage.PlayAs ("Guide", new[] { ("50401601.json", reply) }, "click " + Fun + "activityIconPanel/100000050", "wait 2",
				"show @mainUI/mainPanel/MountainKingInfoPanel");
			Assert.Contains ("MountainKingInfoPanel/gameObject  label \"211708\"", shown [2]);
			Assert.DoesNotContain ("exception", Stage.Output);
		}

		// A morale push with one side's value (30 of 120) shows it on the bar's label and the other
		// side at zero.
		[Fact]
		public void MountainKingMoraleWithOneValueShowsBothSides ()
		{
			string reply = File.ReadAllText (Path.Combine (GameServer.Server.DefaultDataDir, "50401601.json")).Replace ("{ \"id\": 80100505", "{ \"id\": 80401602, \"body\": { \"pre_morale\": [ 30 ], \"total\": 120 } },\n    { \"id\": 80100505");
			string[] shown = Stage.PlayAs ("Guide", new[] { ("50401601.json", reply) }, "click " + Fun + "activityIconPanel/100000050", "wait 2",
				"show @mainUI/MountainKingRankPanel");
			Assert.Contains ("leftValue  label \"30/120\"", shown [2]);
			Assert.Contains ("rightValue  label \"0/120\"", shown [2]);
		}

		// The guild duel (scene 30102, its start push 80400337) shows the fighters' panel; the
		// fighters' push (80400340, here with each heartbeat) sets its life percentages.
		[Fact]
		public void DuelPanelFollowsTheFightersLife ()
		{
			string[] shown = Stage.PlayWith (new[] { ("51400332.json", Stage.EnterScene (30102, pushes: ", { \"id\": 80400337, \"body\": { \"first_role\": { \"role_id\": 1001, \"role_name\": \"Hero\" },"
					+ " \"second_role\": { \"role_id\": 1002, \"role_name\": \"Lin\" }, \"left_time\": 60 } }")),
				("50100002.json", "{ \"pushes\": [ { \"id\": 80400340, \"body\": { \"first_cur_blood\": 250, \"first_total_blood\": 500, \"first_cur_magic\": 100,"
					+ " \"first_total_magic\": 200, \"second_cur_blood\": 300, \"second_total_blood\": 1000, \"second_cur_magic\": 100, \"second_total_magic\": 200 } } ] }") },
				"wait 8", "show @mainUI/mainPanel/FightingInfoPanel/gameObject");
			Assert.Contains ("persent1  label \"50%\"", shown [1]);
			Assert.Contains ("persent2  label \"30%\"", shown [1]);
		}

		const string Guide = "UI Root (2D)/Camera/Anchor/NewBieWindow/cubParent";

		// A button at (100, 50) of the anchor, under a 2D UI camera (orthographic, its near plane
		// before the widgets, as NGUI's).
		static GameObject GuideButton ()
		{
			Stage.Reset ();
			GameObject button = new GameObject ("button");
			button.transform.parent = Stage.UIRoot ().transform;
			button.transform.localPosition = new Vector3 (100, 50, 0);
			button.AddComponent<BoxCollider> ().size = new Vector3 (80, 40, 0);
			UICamera.mainCamera.orthographic = true;
			UICamera.mainCamera.nearClipPlane = -10;
			return button;
		}

		// A finger's tap on the guide's highlight.
		static void TapGuide ()
		{
			GameObject spot = GameObject.Find (Guide);
			Input.SetMousePosition (UICamera.mainCamera.WorldToScreenPoint (spot.transform.position));
			Assert.True (UICamera.Click (spot));
		}

		// The guide on a button of its own (the main screen's icons): a tap on the highlight clicks
		// the button and the guide goes.
		[Fact]
		public void GuideTapClicksItsButtonAndGoes ()
		{
			GameObject button = GuideButton ();
			int clicks = 0;
			UIEventListener.Get (button).onClick = go => clicks++;
			NewBieUtil.ShowGuiding (button, 80, 40);
			Stage.Frames (3);
			TapGuide ();
			Assert.Equal (1, clicks);
			Assert.False (NewBieWindow.isShow);
		}

		// A plain NGUI button (no event listener) under the guide gets the tap as its OnClick.
		[Fact]
		public void GuideTapClicksAPlainButton ()
		{
			GameObject button = GuideButton ();
			int clicks = 0;
			button.AddComponent<UIButton> ().onClick.Add (new EventDelegate (() => clicks++));
			NewBieUtil.ShowGuiding (button, 80, 40);
			Stage.Frames (3);
			TapGuide ();
			Assert.Equal (1, clicks);
		}

		// A guide step at a place of the screen (no target, as the pet window's tab guide): a tap
		// on its highlight reaches the button under it, not the guide's own mask.
		[Fact]
		public void GuideStepWithoutTargetPassesTheTapToTheButtonUnder ()
		{
			GameObject button = GuideButton ();
			int clicks = 0;
			UIEventListener.Get (button).onClick = go => clicks++;
			NewBieVo vo = new NewBieVo ();
			vo.shapeType = 1;
			vo.w = 80;
			vo.h = 40;
			vo.x = 100;
			vo.y = 50;
			NewBieUtil.ShowGuiding (vo);
			Stage.Frames (3);
			TapGuide ();
			Assert.Equal (1, clicks);
		}

		// The same guide step on a button shown again puts the highlight on the button again.
		[Fact]
		public void GuideStepShownAgainStaysOnItsButton ()
		{
			GameObject button = GuideButton ();
			NewBieVo vo = NewBieUtil.ShowGuiding (button, 80, 40);
			Stage.Frames (3);
			NewBieWindow.getInstance ().show (vo, 0f, button);
			Stage.Frames (1);
			Assert.Equal (new Vector3 (100, 50, -1), GameObject.Find (Guide).transform.localPosition);
		}
	}
}
