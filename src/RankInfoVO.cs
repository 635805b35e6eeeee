using UnityEngine;

/// <summary>
/// 记录排行信息
/// </summary>
public class RankInfoVO
{
    /// <summary>
    /// Which ranking category this row belongs to.
    /// </summary>
    public int rankType;            //排行类型
    public int rankHang;            //排行名次
    public int lastRankHang;        //上次排名
    public string rankName;           //角色名
    public int rankFighting;        //战斗力

    public long rankPlayerID;        //角色ID
    /// <summary>
    /// Meaning depends on rankType: a guild, pet or mount value.
    /// </summary>
    public long otherID;             //帮派ID/宠物ID/坐骑等级
    public int kill;                //角色是否在线（）

}
