/*
 * Static task helpers. autoFill copies a task's config entry from TaskConfig into a TaskVO,
 * getAwardVO builds that task's rewards for the player's career and level, and isQuartetNPC tests
 * NPC ids. The quartet fields hold state shared across calls. autoFill stores the latest type-6
 * task in quartetTask, and a quartetCurrProgress above zero scales the rewards of tasks that have
 * a sub_type.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class TaskUtil
{
	public static List<Hashtable> quartetTaskList = new List<Hashtable>();
	public static TaskVO quartetTask;
	
	public static int quartUIType = 1;
	public static int quartUIQuality = 1;

	private static AutoRouteVO quartetXianNvRouteVo;
	private static AutoRouteVO quartetDigRouteVo;
	private static AutoRouteVO quartetChaseRouteVo;

	public static int quartetCurrProgress = 0;
	public static int quartetTotalProgress = 0;
	public static int quartetRescueKeyNum = 0;
	public static int quartetRescueCurNum = 0;
	public static int quartetRescueTotalNum = 0;

	public static List<long> quartetRescueIDList = new List<long>();

	public static long quartetChaseTime = 0; //上次追击副本号
	public static int quartetChaseQuality = 1; //正在追击妖兽品质
	public static bool isQuartetDigPoint = false;
	
	private static bool isOpenQuartetTask = true;

	public static AutoRouteVO QuartetXianNvRouteVo 
	{
		get{ return quartetXianNvRouteVo;}
		set{	quartetXianNvRouteVo = value; }
	}

	public static AutoRouteVO QuartetDigRouteVo {
		get {
			return quartetDigRouteVo;
		}
		set {
			quartetDigRouteVo = value;
		}
	}
	
	public static AutoRouteVO QuartetChaseRouteVo {
		get {
			return quartetChaseRouteVo;
		}
		set {
			quartetChaseRouteVo = value;
		}
	}

	public static bool IsOpenQuartetTask
	{
		get{return isOpenQuartetTask;}
		set
		{
			isOpenQuartetTask = value;

			// Setting this to false while in the main city also removes thing 801040023 from the
			// scene.
			if(FuBenUtil.isMainCity() && !isOpenQuartetTask)
			{
				ThingUtil.removeThing(801040023);
			}
		}
	}
	
	public static void autoFill(TaskVO vo)
    {
        object temp = TaskConfig.getObject(vo.id.ToString());
        vo.type = JsonUtil.getInt(temp, "task_type"); //任务类型
        vo.name = JsonUtil.getString(temp, "task_name");
		
		vo.acceptNPC = JsonUtil.getInt(temp, "before_accept.npc");
		vo.completeNPC = JsonUtil.getInt(temp, "finish.npc");

        vo.track_accept = new TaskTrackVO(JsonUtil.getString(temp, "before_accept.desc"));
        vo.track_accepted = new TaskTrackVO(JsonUtil.getString(temp, "after_accept.desc"));
        vo.track_comp = new TaskTrackVO(JsonUtil.getString(temp, "finish.desc"));
        vo.track_accept.openStr = JsonUtil.getString(temp, "before_accept.open");
        vo.track_accepted.openStr = JsonUtil.getString(temp, "after_accept.open");
        vo.track_comp.openStr = JsonUtil.getString(temp, "finish.open");
		
		// Words may be split by gender; when a "gender" node exists, the node for the player's
		// gender replaces the whole words object.
		object words = JsonUtil.getMiniObject(temp, "words");
		if (JsonUtil.getMiniObject(words, "gender")!=null)
		{
			int gender = RolePlayer.getInstance().data.gender;
			words = JsonUtil.getMiniObject(words, "gender." + gender);
		}
		
		vo.defultDesc = JsonUtil.getString(words, "default");
		vo.acceptDesc = JsonUtil.getMiniObject(words, "accept"); 
		vo.acceptedDesc = JsonUtil.getMiniObject(words, "accepted");
		vo.completeDesc = JsonUtil.getMiniObject(words, "complete");
		
		vo.taskLvl = JsonUtil.getInt(temp, "before_accept.level.1");
		
		vo.abandon = JsonUtil.getInt(temp, "exec.abandon") == 1;
		vo.fash_finish = JsonUtil.getInt(temp, "exec.fast_finish.is_fast") == 1;
		
		vo.isFuben = JsonUtil.getInt(temp, "exec.fbjudge") == 1;
		vo.fubenID = JsonUtil.getInt(temp, "exec.condition.0.id.0");
		
		vo.postcondition = JsonUtil.getInt(temp, "postcondition");
		
		vo.trial_lvl = JsonUtil.getInt(temp, "trial_lvl");
		
        // getAwardVO rereads the same config entry by id.
        vo.award = getAwardVO(vo.id);

        if(vo.type == 6)
        {
            vo.subType = JsonUtil.getInt(temp, "sub_type");
            // Each type-6 task filled replaces the shared quartetTask, so the last one filled
            // wins.
            quartetTask = vo;
        }
		
		int totalChild = vo.childList.Count;
		NodeValue child;
		
		for(int i = 0; i<totalChild; i++)
		{
			child = vo.childList[i];
			// A child's value is kept when already non-zero, but type and logoSrc are always
			// overwritten, and every child takes them from condition 0.
			if (child.value==0)
				child.value = JsonUtil.getInt(temp, "exec.condition.0.value");
			child.type = JsonUtil.getString(temp, "exec.condition.0.type");
			child.logoSrc = JsonUtil.getString(temp, "exec.condition.0.logoSrc");
		}
    }

	public static TaskAwardVO getAwardVO(int tid)
	{
		object temp = TaskConfig.getObject(tid.ToString());

		// Config arrays are zero-based while career starts at 1, so career 1 reads index 0.
		int career_idx = PlayerData.getInstance().data.career-1;
		TaskAwardVO award = new TaskAwardVO();
		List<object> goodsArr = JsonUtil.getMiniObject(temp, "award.career_indentify.goods") as List<object>;
		// This first count only decides whether goods are read again; with no career goods, the
		// list stays null or empty in either branch.
		int goodsNum = goodsArr == null?0:goodsArr.Count;

		// When there is no career-split exp, the normal award block applies, read at index 0.
		if (JsonUtil.getString(temp, "award.career_indentify.exp")==null)
		{
			award.experience = JsonUtil.getInt(temp, "award.normal.exp.0");
			award.anima = JsonUtil.getInt(temp, "award.normal.anima.0");
			award.gold = JsonUtil.getInt(temp, "award.normal.money.0.0");
			award.gift = JsonUtil.getInt(temp, "award.normal.money.0.1");
			award.copper = JsonUtil.getInt(temp, "award.normal.money.0.2");
			award.b_copper = JsonUtil.getInt(temp, "award.normal.money.0.3");

			if (goodsNum!=0)
				goodsArr = JsonUtil.getMiniObject(temp, "award.normal.goods.0") as List<object>;
		}else{
			award.experience = JsonUtil.getInt(temp, "award.career_indentify.exp."+career_idx);
			award.anima = JsonUtil.getInt(temp, "award.career_indentify.anima."+career_idx);
			award.gold = JsonUtil.getInt(temp, "award.career_indentify.money."+career_idx+".0");
			award.gift = JsonUtil.getInt(temp, "award.career_indentify.money."+career_idx+".1");
			award.copper = JsonUtil.getInt(temp, "award.career_indentify.money."+career_idx+".2");
			award.b_copper = JsonUtil.getInt(temp, "award.career_indentify.money."+career_idx+".3");

			if (goodsNum!=0)
				goodsArr = JsonUtil.getMiniObject(temp, "award.career_indentify.goods."+career_idx) as List<object>;
		}

		// Recounted because the goods list may have been replaced above.
		goodsNum = goodsArr == null?0:goodsArr.Count;

		for (int i = 0; i<goodsNum; i++)
		{
			// Each goods entry is a three-value array read by position 0, 1 and 2.
			award.goods.Add(new TaskGoodVO(JsonUtil.getInt(goodsArr, i+".0"),
			                               JsonUtil.getInt(goodsArr, i+".1"),
			                               JsonUtil.getInt(goodsArr, i+".2")));
		}
		// A task with a non-zero sub_type, once progress is above zero, gets its rewards
		// multiplied by the suppress ring_times entry for progress minus one; progress 3 reads
		// ring_times.2.
		if(JsonUtil.getInt(temp,"sub_type") != 0 && quartetCurrProgress > 0)
		{
			List<object> levelArr = JsonUtil.getMiniObject(temp,"level_award.level") as List<object>;
			float percent = JsonUtil.getFloat(ConfigManager.getInstance().getMiniJson("suppress"),"ring_times."+(quartetCurrProgress-1).ToString());
			// Experience changes only when the player's level equals an entry of
			// level_award.level, using the exp at the same index, while money is replaced at any
			// level. Example: exp 1000 with percent 1.5 gives 1500; Convert.ToInt32 rounds halves
			// to even.
			for(int j = 0; j < levelArr.Count; j++)
			{
				if(PlayerData.getInstance().data.lvl == Convert.ToInt32(levelArr[j]))
				{
					award.experience = Convert.ToInt32(JsonUtil.getFloat(temp,"level_award.normal.exp."+j)*percent);
				}
			}

			award.gold = Convert.ToInt32(JsonUtil.getFloat(temp,"level_award.normal.money.0.0")*percent);
			award.gift = Convert.ToInt32(JsonUtil.getFloat(temp,"level_award.normal.money.0.1")*percent);
			award.copper = Convert.ToInt32(JsonUtil.getFloat(temp,"level_award.normal.money.0.2")*percent);
			award.b_copper = Convert.ToInt32(JsonUtil.getFloat(temp,"level_award.normal.money.0.3")*percent);
		}

		return award;
	}
	
	public static string getTaskTip(TaskVO task)
	{
		// Always returns an empty string, whatever the task.
		return "";
	}
	
	public TaskUtil()
	{
	}

    public static bool isQuartetNPC(int id)
    {
        for(int i = 0; i < quartetTaskList.Count; i++)
        {
            Hashtable tempHashtable = quartetTaskList[i];
            if(id == Convert.ToInt32(tempHashtable["npcId"]))
            {
                return true;
            }
        }

		// Besides the listed quartet NPCs, the five ids from 506000133 to 506000137 and also
		// 801040025 count.
		for(int i = 0; i <= 4; i++)
		{
			if(id == 506000133 + i)
			{
				return true;
			}
		}
		if (id==801040025)
			return true;

        return false;
    }
}
