/*
 * Loads the dailyTask config once into a singleton, turning each entry of its tasks array into a
 * DailyTaskConfigObject keyed by id string, with rewards keyed by target value. Protocol task
 * records become DailyTaskVOs, and voList holds them as objects. getList and isHasReward filter
 * voList by each task's config type. SortList reorders a list in place so claimable tasks lead and
 * finished ones trail.
 */
using System;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

/**
 * 日常任务
 * */
public class DailyTaskUtil
{
    public Dictionary<string, object> config;

    /// <summary>
    /// Created lazily by GetInstance, so the config is parsed on first use only.
    /// </summary>
    private static DailyTaskUtil instance = null;

    public Dictionary<string, DailyTaskConfigObject> taskDict;

    public static int gridCellHeight = 125;

    public static DailyTaskUtil GetInstance()
    {
        if (instance == null)
        {
            instance = new DailyTaskUtil();
        }
        return instance;
    }
    public DailyTaskUtil()
    {
        this.config = ConfigManager.getInstance().getMiniJson("dailyTask");

        // When the config is missing, taskDict stays null and every later lookup in it fails.
        if (this.config == null || this.config.Count < 0) return;

        ParseConfig();
    }

    public List<object> voList = new List<object>();

    private void ParseConfig()
    {
        taskDict = new Dictionary<string, DailyTaskConfigObject>();

        List<object> list = JsonUtil.getMiniObject(config, "tasks") as List<object>;

        if (list == null || list.Count < 0) return;

        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            Dictionary<string, object> obj = list[i] as Dictionary<string, object>;

            DailyTaskConfigObject cfg = new DailyTaskConfigObject();
            cfg.id = JsonUtil.getInt(obj, "id");
            cfg.type = JsonUtil.getInt(obj, "type");
            cfg.src = JsonUtil.getString(obj, "src");
            cfg.title = JsonUtil.getString(obj, "title");
            cfg.des = JsonUtil.getString(obj, "des");
            cfg.rewardDict = new Dictionary<string, ToolVO>();

            Dictionary<string, object> rewardObj = JsonUtil.getMiniObject(obj, "rewards") as Dictionary<string, object>;

            // A task without a rewards field is still added, with an empty reward list.
            if (rewardObj == null) rewardObj = new Dictionary<string, object>();

            foreach (string key in rewardObj.Keys)
            {
                // The value at key + ".0" is read as a list whose items "0", "1" and "2" give the
                // tool id, the count and the bind value.
                List<object> t1 = JsonUtil.getMiniObject(rewardObj, key + ".0") as List<object>;

                ToolVO vo = MoreUtil.getVoById(JsonUtil.getString(t1, "0"));
                vo.counts = JsonUtil.getInt(t1, "1");
                vo.bind = JsonUtil.getInt(t1, "2");
                cfg.rewardDict.Add(key, vo);
            }

            // Dictionary.Add throws on a repeated key, so each task id must be unique in the
            // config, and likewise each reward key above.
            taskDict.Add(cfg.id.ToString(), cfg);
        }
    }

    /**
     * 由协议生成DailyTaskVO
     * */
    public static DailyTaskVO CreateObjectWithProtoDailyRecord(ProtoDailyRecord record)
    {
        DailyTaskVO vo = new DailyTaskVO();
        vo.id = record.id;
        vo.curr_value = record.curr_value;
        vo.value = record.value;
        vo.has_reward = record.has_reward;
        vo.is_over = record.is_over;
        return vo;
    }

    /**
     * 修正List顺序
     * 可领取的排在没有领取的前面
     * 已领取的排在没有领取的末尾
     */
    public static void SortList(List<DailyTaskVO> list)
    {
        int totalCount = list.Count;

        int insertCount = 0;

        // Tasks that are over with no reward pending move to the end; the loop then shrinks its
        // range and revisits index i, so each moves once. Claimable tasks move to the front in the
        // order met, e.g. [A open, B claimable, C over] becomes [B, A, C].
        for (int i = 0; i < totalCount; i++)
        {
            DailyTaskVO vo = list[i];

            if (vo.is_over != 0 && vo.has_reward == 0)
            {
                list.Remove(vo);
                list.Insert(list.Count, vo);
                totalCount--;
                i--;
            }
            else if (vo.has_reward != 0)
            {
                list.Remove(vo);
                list.Insert(insertCount, vo);
                insertCount++;
            }
        }
    }

    public static void UpdateUISpriteWithID(UISprite sprite, int id)
    {
    }

    /**
     * 返回相应分类的日常任务
     * */
    public List<object> getList(int type)
    {
        List<object> list = new List<object>();
        for (int i = 0; i < voList.Count; i++)
        {
            DailyTaskVO vo = voList[i] as DailyTaskVO;
            // A task id missing from taskDict makes this lookup throw.
            if (taskDict[vo.id.ToString()].type == type)
                list.Add(vo);
        }
        return list;
    }

    /// <summary>
    /// 某个类型下是否有可领取的日常任务
    /// </summary>
    public bool isHasReward(int type = -1)
    {
        // A type of -1 matches any type; otherwise the first claimable task whose config type
        // matches returns true.
        if (voList == null || voList.Count <= 0)
            return false;
        int count = voList.Count;
        for (int i = 0; i < count; i++)
        {
            DailyTaskVO vo = voList[i] as DailyTaskVO;
            if (vo.has_reward != 0)
            {
                if (type == -1)
                {
                    return true;
                }
                else if (taskDict[vo.id.ToString()].type == type)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
