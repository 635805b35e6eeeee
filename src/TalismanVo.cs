/// <summary>
/// Per-artifact state. Two independent tracks, rank and quality, each have a level, grade, star and
/// running progress value.
/// </summary>
public class TalismanVo
{
    public int id;                      // 法宝ID
    public string srcId;                // 领取法宝时的道具id

    public int activityState;           // 激活状态，1表示已激活
    public int rankLvl;                 // 升阶品级
    public int rankGrade;               // 升阶品阶
    public int rankStar;                // 升阶星级
    public int rankValue;               // 升阶进阶积累值
    public int qualityLvl;              // 精魂品级
    public int qualityGrade;            // 精魂品阶
    public int qualityStar;             // 精魂星级
    public int qualityValue;            // 精魂进阶积累值
    public int skillId;                 // 法宝技能ID
    public int skillLvl;                // 法宝技能等级

    /// <summary>
    /// Picks which track GetForceWithTalisman reads: rank when true, quality when false.
    /// </summary>
    public bool isUpgrade;              // 右侧是升阶（还是精魂），用于计算战力
}
