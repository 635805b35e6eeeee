/*
 * Holds one pet's details as plain public fields with no logic. petName and skillList start
 * non-null, so they can be read before they are filled; every numeric field starts at zero.
 */
using System.Collections.Generic;
using Proto;

/// <summary>
/// The details of one pet as the pet windows show them.
/// </summary>
public class PetDetailInfoVO
{
	public long petID;
	public int petTypeID;
	public string petName = "";
	public int beastLevel;
	public int evolveLvl;
	public int beastAbility;
	public int beastGrowth;
	public float ability_trans_rate;
	public int actionState;
	public int is_guard;
	public int attack;
	public int crite;
	public int hit;
	public int elementAtack;
	public int growgrowth_attack;
	public int growth_crit;
	public int growth_hit;
	public int skySoul;
	public int earthSoul;
	public int liftSoul;
	public int skySoulValue;
	public int earthSoulValue;
	public int lifeSoulValue;
	public int conbine_value;
	public int total_value;
	public int skill_block;
	/// <summary>
	/// The pet's skills as ProtoBeastSkill records, the type PetSkillCell2 shows in a skill slot.
	/// </summary>
	public List<ProtoBeastSkill> skillList = new List<ProtoBeastSkill> ();
}
