/// <summary>
/// 签到系统的数据类
/// </summary>
public class SignVo
{
	public ToolVO toolVo;  //物品需要传输的数据
    /// <summary>
    /// Zero-based day slot, compared with WelfareUtil.currentIndex.
    /// </summary>
    public int index; //index为0表示当前天数；index增加，表示天数增加（index为3：最进签到）对应数组下标 + 1
    /// <summary>
    /// -1 means this day has no VIP double reward.
    /// </summary>
    public int vipLvl = -1;//等级限定
    public int countNum = -1;//双倍次数
    public int needShowLvl = -1;//显示的vip等级
}
