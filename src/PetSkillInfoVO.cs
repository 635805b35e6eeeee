/*
 * Pairs a skill with a type code; PetSkillPackCell sets 1, PetSkillListCell 2 and PetSkillCell 3.
 */
using UnityEngine;
using Proto;

public class PetSkillInfoVO
{
	public int type ;
	public  ProtoBeastSkill petskillInfo;
}
