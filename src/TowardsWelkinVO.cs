using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 活动相关
/// </summary>
public class TowardsWelkinVO
{
    /// <summary>
    /// 向阳光进发活动id
    /// </summary>
    public static int activityId = 100000019;
    /// <summary>
    /// 投票界面的第几条数据
    /// </summary>
    public static int voteIndex = 0;
    /// <summary>
    /// 是否能参加（判断活动开启状态）
    /// </summary>
    public static bool isCanJoin;
    /// <summary>
    /// 是否已经打开向阳光进发界面
    /// </summary>
    public static bool isOpen = false;
    /// <summary>
    /// 保存投票界面数据
    /// </summary>
    public static VoteData data;
    /// <summary>
    /// 所有进攻者数据
    /// </summary>
    public static List<AttackInfo> attackInfoList;
    /// <summary>
    /// 排名用数据
    /// </summary>
    public static List<object> rankingData;
    /// <summary>
    /// 玩家自己的排名信息
    /// </summary>
    public static RankingData myRank;
    /// <summary>
    /// 当前战斗状态
    /// </summary>
    public static bool isFighting = false;
    /// <summary>
    /// 是否能投票
    /// </summary>
    public static bool isCanVote = false;
    /// <summary>
    /// 自己的战斗状态
    /// </summary>
    public static int myStatue = -1;
    /// <summary>
    /// 剩余防守者人数
    /// </summary>
    public static int defenceCount;
    /// <summary>
    /// 当前投票界面防守者人数
    /// </summary>
    public static int voteCount;
    /// <summary>
    /// 通知栏时间轴
    /// </summary>
    public static ProtoPairObj timeNotices;
    
}


/// <summary>
/// 活动配置表
/// </summary>
public class TwConfig
{
    /// <summary>
    /// Loaded lazily once and cached for the life of the app.
    /// </summary>
    private static Dictionary<string, object> config = null;

    public static Dictionary<string, object> getConfig(){
        if (config == null) { 
            config =  ConfigManager.getInstance().getMiniJson("towardsWelkin");
        }
        return config;
    }
}

/// <summary>
/// 投票界面信息数据
/// </summary>
public class VoteData
{
    /// <summary>
    /// 进攻者ID
    /// </summary>
    public long attackId;
    /// <summary>
    /// 进攻者数据
    /// </summary>
    public UsData attackData;
    /// <summary>
    /// 进攻者投的钱数
    /// </summary>
    public long attackMoney;
    /// <summary>
    /// 防守者投的钱数
    /// </summary>
    public long defenceMoney;
    /// <summary>
    /// 玩家投的钱数
    /// </summary>
    public int myMoney;
    /// <summary>
    /// 防守者数据列表
    /// </summary>
    public List<UsData> defenceDataList = new List<UsData>();
    /// <summary>
    /// 是否能参与竞猜
    /// </summary>
    public bool isCanVote;
    /// <summary>
    /// 是否能观战
    /// </summary>
    public bool isCanWatch;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public int leftTime;
    /// <summary>
    /// 进攻者当前状态
    /// </summary>
    public int state;
    /// <summary>
    /// 所有进攻者ID列表
    /// </summary>
    public List<long> attackIdList = new List<long>();
    /// <summary>
    /// 界面显示进攻者的在json中的索引值
    /// </summary>
    public int index;

}

/// <summary>
/// 进攻者信息
/// </summary>
public class AttackInfo
{
    /// <summary>
    /// 战斗次序
    /// </summary>
    public int order;
    /// <summary>
    /// 进攻者id
    /// </summary>
    public long id;
    /// <summary>
    /// 进攻者名称
    /// </summary>
    public string name;
    /// <summary>
    /// 进攻者战斗状态
    /// </summary>
    public int state;
}

/// <summary>
/// 排名信息
/// </summary>
public class RankingData
{
    /// <summary>
    /// 角色名次
    /// （根据rank排好序）
    /// </summary>
    public int rank;
    /// <summary>
    /// 角色ID
    /// </summary>
    public long id;
    /// <summary>
    /// 角色姓名
    /// </summary>
    public string name;
    /// <summary>
    /// 角色点赞数
    /// </summary>
    public int score;
    /// <summary>
    /// 百人所用时间
    /// </summary>
    public int time;
}
