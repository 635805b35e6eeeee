/*
 * Keeps pet skills in two static collections: allSkillList, and skillDic keyed by skill_index.
 * Both must be assigned before any call. upgradeData replaces or appends by skill_index in both
 * collections, and deleteSkill removes an entry.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class PetSkillDataCenter : MonoBehaviour
{
	public static List<object> allSkillList;
	
	public static Dictionary<int, object> skillDic;
	public static bool isLockState = false;
	
	public static void upgradeData(ProtoBeastSkill vo)
	{
		skillDic[vo.skill_index] = vo;
		int len = allSkillList.Count;
		bool flog = false;
		for (int i = 0; i < len; i++)
		{
			// Every list entry must be a ProtoBeastSkill, or the cast yields null and the access
			// throws.
			if (vo.skill_index == (allSkillList[i] as ProtoBeastSkill).skill_index)
			{
				allSkillList[i] = vo;
				flog = true;
			}
		}
		if (!flog)
		{
			allSkillList.Add(vo);
		}
	}
	
	/// <summary>
	/// index is used both as a position in the list and as a key in the dictionary.
	/// </summary>
	public static void deleteSkill(int index)
	{
		if (allSkillList[index] != null)
		{
			allSkillList.Remove(allSkillList[index]);
		}
		if (skillDic.ContainsKey(index))
		{
			skillDic.Remove(index);
		}
	}
}
