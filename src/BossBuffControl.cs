/*
 * Keeps, per fight id, the list of buffs currently on a boss, and asks the boss head panel to
 * redraw its buff icons after each change. AddBuff stores a new BossBuffVO unless that buff id is
 * already listed for the fight, and RemoveBuff drops entries with the given id. The single shared
 * instance is created on first access to Instance.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// boss buff 控制器
/// </summary>
public class BossBuffControl
{
    private static BossBuffControl instance;
    public static BossBuffControl Instance
    {
        get
        {
            if (instance == null) instance = new BossBuffControl();
            return instance;
        }
    }

    public Dictionary<Int64, List<BossBuffVO>> BossBuffDic = new Dictionary<long, List<BossBuffVO>>();

    //添加buff
    public void AddBuff(Int64 fightId, int buffId, int last, Int64 check_tick)
    {
        List<BossBuffVO> list;
        BossBuffVO bv = new BossBuffVO();
        bv.buff = buffId;
        bv.last = last;
        bv.check_tick = check_tick;
        
        // If the buff id is already present, the stored entry keeps its old last and check_tick
        // values.
        if (BossBuffDic.ContainsKey(fightId))
        {
            list = BossBuffDic[fightId];
            if (list == null)
            {
                list = new List<BossBuffVO>();
                list.Add(bv);
            }
            else
            {
                Boolean alreadyAdded = false;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].buff == buffId) alreadyAdded = true;
                }

                if (!alreadyAdded) list.Add(bv);
            }
        }
        else
        {
            list = new List<BossBuffVO>();
            list.Add(bv);
            BossBuffDic[fightId] = list;
        }
        RefreshImage();
    }

    //移除buff
    public void RemoveBuff(Int64 fightId,int buffId)
    {
        
        // An unknown fight id still triggers a redraw, whereas a fight mapped to a null list
        // returns without one.
        if (BossBuffDic.ContainsKey(fightId))
        {
            List<BossBuffVO> list = BossBuffDic[fightId];
            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].buff == buffId) list.Remove(list[i]);
            }
        }
        RefreshImage();
    }

    public void RefreshImage()
    {
            // The redraw happens only while the boss head panel exists.
            if (BossHeadPanel.instance != null) BossHeadPanel.instance.RefreshBuffImage();
    }


}
public class BossBuffVO
{
    public int buff;
    public int last;
    public Int64 check_tick;

}
