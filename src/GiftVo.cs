public class GiftVo
{
    public int id;      //itemID
    public string name; //名字
    public string desc; //描述
    public int icon_id; //IconId
    /// <summary>
    /// 1 means 7 days in a row, 2 means 14 days in a row.
    /// </summary>
    public int type;    //礼包类型 1:连续登陆7天 2:连续登陆14天
    public int count;   //礼包领取数量
    public int left_times; //剩余领取次数
}
