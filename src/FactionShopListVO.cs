using System.Collections;

public class FactionShopListVO
{
	/// <summary>
	/// Key for the shop entry; also parsed as an int on exchange.
	/// </summary>
	public string id="";//装备或道具的编号
	public int materialType;//1弹劾令 2族贡 3帮贡 4联盟资金 5攻城器材，5攻城器材使用materialArr
	
	public int times;//可以兑换的数量，联盟资金不需要
	public int shopType;//1铜钱商店 2元宝商店 3名将函商店 4 族贡商店 5 帮贡兑换
	public int bind;
	public int lvl;//转职等级
	public ArrayList materialArr=null;//材料，当所需物品为多种时使用
	public int donateCost=0;//捐献值
	public int price=0;//价值折合铜钱,用于显示价格
	
	
	public FactionShopListVO ()
	{
	}
}
