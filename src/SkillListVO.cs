/// <summary>
/// Per-skill state: level, maximum level, mana cost and attack range.
/// </summary>
public class SkillListVO
{
    public int skillID;
    public int skillLvl = 0;
    public int maxLvl = 41;
    public int mp;
    public bool IsMaxLevel { get { return skillLvl == maxLvl; } }
    public bool isCanUse = true;
    public int attackDistance = 180;
}
