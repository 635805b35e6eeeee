using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// After a guide task: the popup that offers the career's index-th skill (skillList of the
/// skill table; 0 is the base attack).
/// </summary>
public class DramaExeRealizeSkill
{
	public void start(int index)
	{
		List<object> list = JsonUtil.getMiniObject(SkillConfig.getConfig(), "skillList." + PlayerData.getInstance().data.career + ".skill") as List<object>;
		if (list == null || index < 0 || index >= list.Count) return;
		string skillId = list[index].ToString();
		string name = JsonUtil.getString(SkillConfig.getConfig(), skillId + ".name");
		NewBieSkill.getInstance().showWindow(name, skillId);
	}
}
