/*
 * Lazily created singleton that reads the fuben config once, in its constructor. It answers
 * queries about the entry under configId by difficulty index. GetInfo records the chosen index in
 * select and packs power, a formatted level requirement and the award list into a TowerVO.
 * FubenTeam then uses that same select to check the player's level, and on success fills
 * FuBenTeamWindow's static fields before returning true. Clean drops the singleton, so the next
 * access builds a new one and rereads the config.
 */
using System.Collections.Generic;
using AssemblyCSharp;

public class MagicInfoControl
{
    private static MagicInfoControl instance;
    public static MagicInfoControl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MagicInfoControl();
            }
            return instance;
        }
    }

    /// <summary>
    /// Root key of every lookup. Paths are built as "28100.field.index" or "28100.field.index.0".
    /// </summary>
    private int configId = 28100;
    private Dictionary<string, object> config;

    /// <summary>
    /// Shared between GetInfo and FubenTeam. FubenTeam acts on the index last passed to GetInfo, or
    /// 0 before any call.
    /// </summary>
    private int select = 0;//第select个副本

    public MagicInfoControl()
    {
        GetConfig();
    }

    /// <summary>
    /// 副本组队界面
    /// </summary>
    /// <returns></returns>
    public bool FubenTeam()
    {
        // On failure it shows an alert, returns false, and leaves FuBenTeamWindow unchanged.
        if (PlayerData.getInstance().data.lvl >= GetLevel(select))
        {
            FuBenTeamWindow.grade = select;
            FuBenTeamWindow.myData = JsonUtil.getMiniObject(config, configId.ToString()) as Dictionary<string, object>;
            List<object> listgrade = GetFubenGrade();
            // selectedId is set to a fixed 28110 whatever select is.
            FuBenTeamWindow.selectedId = 28110;
            return true;
        }
        else
        {
            OperateAlert.getInstance().show("等级不足");
            return false;
        }
    }

    /// <summary>
    /// 获取副本信息
    /// </summary>
    /// <param name="_select"></param>
    /// <returns></returns>
    public TowerVO GetInfo(int _select)
    {
        select = _select;
        TowerVO vo = new TowerVO();
        vo.select = select;
        vo.power = GetPower(select);
        vo.needLevel = ChangeTxtLvl(GetLevel(select));
        vo.awardList = GetAward(select);
        return vo;
    }

    void GetConfig()
    {
        config = ConfigManager.getInstance().getMiniJson("fuben");
    }

    /// <summary>
    /// 取副本难度相关数据
    /// </summary>
    /// <returns></returns>
    List<object> GetFubenGrade()
    {
        return JsonUtil.getMiniObject(config, string.Format("{0}.grade", configId)) as List<object>;
    }

    /// <summary>
    /// 取战力
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private int GetPower(int level)
    {
        // Builds a path such as "28100.power.2.0" for level 2 and reads it as an int.
        return JsonUtil.getInt(config, string.Format("{0}.power.{1}.0", configId, level));
    }

    /// <summary>
    /// 取副本通关可以获得的奖励
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private List<object> GetAward(int level)
    {
        return JsonUtil.getMiniObject(config, string.Format("{0}.awardUI.{1}", configId, level)) as List<object>;
    }

    /// <summary>
    /// 取副本等级限制
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetLevel(int level)
    {
        return JsonUtil.getInt(config, string.Format("{0}.level.{1}.0", configId, level));
    }

    /// <summary>
    /// Splits an encoded level: the thousands are the reincarnation count and the remainder is the
    /// level. For example, 2050 gives 2 and 50. An 80 gives 0 and 80, so only the level is printed.
    /// </summary>
    string ChangeTxtLvl(int lvl)
    {
        int reincarnate = lvl / 1000;//多少转
        int level = lvl % 1000;//等级为多少
        if (reincarnate == 0)
            return string.Format("{0}级", level);
        else
            return string.Format("{0}转{1}级", reincarnate, level);
    }

    public void Clean()
    {
        instance = null;
    }
}
