/*
 * Holds the data for fusing one skill slot into another: indexes, skill types, pet id, flag and
 * experience.
 */
using UnityEngine;
using Proto;

public class PetSkillFuseVO
{
	public int fromIndex;
	public int targetIndex;
	public long petId;
	public int fuseFlag;
	public int fuseExps;
	public int fromSkillTypeID;
	public int targetSkillTypeID;
}
