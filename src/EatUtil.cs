using System.Collections.Generic;
using Proto;

/// <summary>
/// The pet skill eating screen's state: the pet's skill list, the skill chosen in the list and
/// the one taken from the backpack.
/// </summary>
public static class EatUtil
{
	public static List<ProtoBeastSkill> listSkill = new List<ProtoBeastSkill>();
	public static PetSkillInfoVO selectSkillVo;
	public static PetSkillInfoVO removeSkillVo;
}
