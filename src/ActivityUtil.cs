/*
 * Holds shared activity state and the client-side rules for activities. It turns day numbers and
 * condition keys into localized text, checks the player's level against a range, gates entry by
 * feature flags and display level, and maps an activity id to the notification or window that
 * starts it. The static actList and isSelfDouble are written by ActivityProxy's response handlers.
 * openActivity is reached from ActivityProxy.rClickActivity after the server accepts a click,
 * while canJumpToActivityWindow is a local check that sends nothing to the server.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class ActivityUtil
{
	/// <summary>
	/// True only while activity 100000031 had state 2 in the last list or state update that
	/// contained it; updates without that id leave it unchanged.
	/// </summary>
	public static Boolean isSelfDouble = false;
	/// <summary>
	/// Activity id to its latest VO. A full list reply replaces the whole dictionary, while single
	/// refreshes and state pushes overwrite or add one entry at a time.
	/// </summary>
	public static Dictionary<int, ActivityListVO> actList = new Dictionary<int, ActivityListVO>();
    public static bool isFirstOpen = false;

	public ActivityUtil ()
	{
	}

	/** 转化数字 为 中文称呼*/
	public static string switchNumToDay(int num)
	{
		// Both operands before the empty string are ints, so they are added before the
		// concatenation: num 3 gives key "101108". Day 7 maps to the base key 101105, the same key
		// num 0 would produce.
		if (num == 7)
			return LanUtil.getValue(101105 + "");
		else
			return LanUtil.getValue(101105 + num + "");
	}


	/** 条件不符合*/
	public static string switchConditionToString(string condition)
	{
		string conditionText = "";
		// A condition with no case returns the empty string.
		switch(condition)
		{
		case "level":
			conditionText = LanUtil.getValue("101116");
			break;
		case "team":
			conditionText = LanUtil.getValue("101117");
			break;
		}
		return conditionText;
	}


	/** 判断条件是否满足*/
	public static bool switchConditionEnough(string condition, int min, int max)
	{
		bool isEnough = false;
		// Only "level" can return true; "team" and any other key leave isEnough false. The range
		// is inclusive: min 10 and max 20 accept levels 10 and 20.
		switch(condition)
		{
		case "level":
			if (PlayerData.getInstance().data.lvl >= min && PlayerData.getInstance().data.lvl <= max)
				isEnough = true;
			break;
		case "team":
			break;
		}
		return isEnough;
	}


	public static void openActivity(string actId)
	{
		// Ids arrive as strings from rClickActivity; an id with no case does nothing.
		switch(actId)
		{
		//旱魃在世
		case "100000004":
			// Already in scene 30101 the window is shown directly; elsewhere the enter request is
			// sent and the faction menu is opened as a window.
			if(PlayerData.getInstance().data.sceneId == 30101)
				FactionFightingWindow.getInstance().showWindow();
			else
			{
				AppFacade.getInstance().SendNotification("sEnterFactionFighting");
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction", 0, ModuleType.WINDOW));
			}
			break;
		//至尊封测
		case "100000007":
			HegemontUtil.enterHegemont();
			break;
		//家族秘境
		case "100000005":
			AppFacade.getInstance().SendNotification("sEnterFactionProtect");
			break;
		//凶兽袭城
		case "100000006":
			AppFacade.getInstance().SendNotification("sEnterFactionBorFire");
			break;
		//世界BOSS
		case "100000001":
			AppFacade.getInstance().SendNotification("sEnterWorldBoss");
			break;
		//城战
		case "100000002":
			AppFacade.getInstance().SendNotification("sJoinFactionWar");
			break;
		//神龙宝箱
		case "100000022":
			openBoxPanel(100000022);
			break;
		//新手豪礼
		case "100000032":
			openBoxPanel(100000032);
			break;
		//新手场地图42*42
		case "100000040":
			// The transfer to scene 10400 at fixed coordinates is requested only outside the main
			// city; inside it an alert is shown instead.
			if (!FuBenUtil.isMainCity())
			{
				BaseVo ba = new BaseVo();
				ba.sceneId = 10400;//新手场 id
				ba.posX = 5050;
				ba.posY = 4745;
				
				AppFacade.getInstance().SendNotification("sTransferNewBie", ba);
			}
			else
				OperateAlert.getInstance().show(LanUtil.getValue("110557"));
			break;
		case "100000038":		// 限时boss
			// Both boss cases open the same panel and differ only in the currentSelect value set
			// before menuOpen is sent.
			BossMainWindow.currentSelect = 4;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, ModuleType.PANEL));
			break;
		case "100000035":
			BossMainWindow.currentSelect = 1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", 0, ModuleType.PANEL));
			break;
		case "100000049":		// 卅神限时开放中！
			AppFacade.getInstance().SendNotification("sEnterFourXiang");
			break;
		case "100000050":		// 玩家无法进行操作，倒计时结束后会进入山神秘域
			AppFacade.getInstance().SendNotification("sMountainKingEnter");
			break;
		case "100000054":		// 玩家无法进行操作，倒计时结束后会进入山神秘境
			AppFacade.getInstance().SendNotification("sFaeriesIsland");
			break;
		}
	}

	/// <summary>
	/// Checks run in order and the first failing one shows an alert and returns false. Ids
	/// 100000047, 100000044, 100000048, 100000049, 100000050, 100000053 and 100000054 each need
	/// their open flag. After that, every id must reach the display_lvl_low level read from
	/// ActivityConfig.
	/// </summary>
	public static bool canJumpToActivityWindow(int act_id)
	{
		if (100000047 == act_id)
        {
            if (!MainWinUtil.isOpenSecretTreasure)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false; 
            }
        }

        if (act_id == 100000044)//封疆战
        {
            if (!MainWinUtil.isOpenPeakVS)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }

        if (act_id == 100000048)//家族战
        {
            if (!MainWinUtil.isOpenFactionVS)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }

        if (act_id == 100000049)//绑卅神
        {
            if (!MainWinUtil.isOPenFourMagic)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }

        if (act_id == 100000050)//绑山神
        {
            if (!MainWinUtil.isOPenMountainKing)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }
        if (act_id == 100000053)
        {
            if (!TaskUtil.IsOpenQuartetTask)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }
        if (act_id == 100000054)//仙岛
        {
            if (!MainWinUtil.isOPensFaeries)
            {
                OperateAlert.getInstance().show("该功能暂未开启");
                return false;
            }
        }

		// With limitLvl 30, a level 29 player gets the ChangeLvl text plus the open suffix and
		// false; level 30 passes.
		int limitLvl = JsonUtil.getInt(ActivityConfig.getConfig(), act_id.ToString() + ".display_lvl_low");

		if(PlayerData.getInstance().data.lvl >= limitLvl)
			return true;
		else
		{
			string str = PlayerInfoUtil.ChangeLvl(limitLvl);
			OperateAlert.getInstance().show(str + "开启");
			return false;
		}
	}

	public static void openBoxPanel(int activity_id)
	{
		// The id is handed to the box window through this static field rather than the
		// notification body, so it must be set before menuOpen is sent.
		OpenBoxWindow.activity_id = activity_id;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("OPENBOX", 0, ModuleType.PANEL));
	}
		
}
