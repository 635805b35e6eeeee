/*
 * Keeps the player's skill state as static data that the UI reads: the equipped slot list, the
 * per-skill records from the server, savvy and the highest mana cost among skills. UpdateSkillData
 * loads the records, and UpgradeSkill and SkillCool change them. Slot edits go through
 * UpdateSchemeSkill and InterchangeSkill, which send facade notifications so views can refresh.
 * UpdateMp raises maxMp as costs arrive, and UpdatePlayerMp compares the player's mana against it
 * to tell SkillIconPanel when mana runs short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class SkillDataCenter
{
    public static int savvy = 0;     //悟性值
    public static int maxMp = 0;
    public static List<int> skillIDList = new List<int>();
    public static Dictionary<int, SkillListVO> skillData = new Dictionary<int, SkillListVO>();
    /// <summary>
    /// Last state reported to SkillIconPanel. It starts true, so a first mana value at or above
    /// maxMp sends nothing.
    /// </summary>
    static bool isHasMp = true;
    public static bool isSilence = false;

    public static void Reset()
    {
        skillData.Clear();
        maxMp = 0;
    }

    public static bool HasData()
    {
        return skillData.Count > 0;
    }

    public static void UpdateSchemeSkill(List<int> skill_list)
    {
        // The caller's list is kept as the same object, so slot 0 is written into it. The list
        // must hold at least one element.
        skillIDList = skill_list;
        skillIDList[0] = PlayerData.getInstance().baseSkill;
    }

    static bool CheckIndex(int index)
    {
        // Slot 0 holds the base skill, so only indices 1 to Count-1 can be edited. With five
        // slots, indices 1 to 4 pass.
        if (index >= skillIDList.Count || index < 1)
        {
            DebugManager.LogError("Invalid Index Value: " + index);
            return false;
        }
        return true;
    }

    public static void UpdateSchemeSkill(int index, int skillID)
    {
        if (!CheckIndex(index)) return;
        int OldID = skillIDList[index];

        skillIDList[index] = skillID;

        Hashtable data = new Hashtable();

        data["index"] = index;
        data["skillID"] = skillID;
        AppFacade.getInstance().SendNotification("sChangeSkillScheme", data);
        // The removed skill and the new skill both get an equip-state update so their markers
        // refresh. Zero means an empty slot and is skipped.
        if (OldID > 0) AppFacade.getInstance().SendNotification("updateSkillEquipState", OldID);
        if (skillID > 0) AppFacade.getInstance().SendNotification("updateSkillEquipState", skillID);
    }

    public static void InterchangeSkill(int index1, int index2)
    {
        if (!CheckIndex(index1) || !CheckIndex(index2)) return;
        int tmp = skillIDList[index1];

        skillIDList[index1] = skillIDList[index2];
        skillIDList[index2] = tmp;

        Hashtable data = new Hashtable();
        data["index1"] = index1;
        data["index2"] = index2;
        AppFacade.getInstance().SendNotification("changeSkillPos", data);
    }

    /// <summary>
    /// 返回服务器下发的技能数据，包含技能在配置表里的索引数据
    /// </summary>
    public static void UpdateSkillData(Dictionary<int, SkillListVO> data)
    {
        skillData = data;
    }

    public static void UpdateSkillData(int skillID, SkillListVO data)
    {
        skillData[skillID] = data;
    }

    //更新最大所需Mp
    public static void UpdateMp(int mp)
    {
        // Keeps a running maximum that only Reset lowers. A cost of 40 after 30 leaves 40, and a
        // later 20 changes nothing.
        if (mp > maxMp) maxMp = mp;
    }
    //更新人物Mp
    public static void UpdatePlayerMp(int playerMp)
    {
        // Below maxMp the panel is told on every call; at or above it, only when switching back.
        // With maxMp 30, mana 20 sends false, then 40 sends true, then 50 sends nothing.
        if (playerMp < maxMp)
        {
            isHasMp = false;
            SkillIconPanel.getInstance().UpdateMp(isHasMp, playerMp);
        }
        else if (!isHasMp)
        {
            isHasMp = true;
            SkillIconPanel.getInstance().UpdateMp(isHasMp, playerMp);
        }
    }

    public static void UpgradeSkill(int skillId, int lvl)
    {
        SkillListVO item;
        if (skillData.TryGetValue(skillId, out item))
        {
            item.skillLvl = lvl;
            // The cost for the new level is read from config key "<skillID>.magic.<level>" and
            // passed to UpdateMp so that maxMp stays current.
            item.mp = JsonUtil.getInt(SkillConfig.getConfig(), item.skillID + ".magic." + item.skillLvl);
            UpdateMp(item.mp);
        }
    }

    public static void SkillCool(int skillId, bool start=true)
    {
        SkillListVO item;
        if (skillData.TryGetValue(skillId, out item))
        {
            if(start)
            {
			    item.isCanUse = false;
                SkillIconPanel.getInstance().SkillCool(skillId);
            }
            else
            {
			    item.isCanUse = true;
                // When a cooldown ends and the newbie guide is on this skill, the guide is shown
                // again.
                if (NewBieUtil.IsGuiding(skillId.ToString()))
                {
                    SkillIconPanel.getInstance().ShowNewbie();
                }
            }
        }
    }
    /// <summary>
    /// 是否装备
    /// </summary>
    public static bool HasEquipped(int skillID)
    {
        return skillIDList.IndexOf(skillID) >= 0;
    }
    //获取数据
    public static SkillListVO GetSkillDataByID(int skillID)
    {
        SkillListVO item = null;
        // Zero or negative IDs give null. An unknown positive ID gives a new record that is not
        // stored in skillData.
        if (skillID > 0 && !skillData.TryGetValue(skillID, out item))
        {
            item = new SkillListVO();

            item.skillID = skillID;
        }
        return item;
    }

    public static int GetSkillIdByIndex(int index)
    {
        if (skillIDList.Count > index) return skillIDList[index];
        return 0;
    }

    public static bool IsCanUseSkill(int skillID)
    {
        if (isSilence) return false;
        if(skillID != PlayerProxy.errorSkillId)
        {
            SkillListVO item;
            if (skillData.TryGetValue(skillID, out item))
            {
                // The cost must be strictly below current mana, so a cost of 20 with 20 mana
                // returns false.
                if (item.isCanUse && item.mp < PlayerData.getInstance().data.mp)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
