/// <summary>
/// Shop type, price and sell-money type, each defaulting to -1.
/// </summary>
public class ShopData
{
	public int shopType = -1;
	public int shopPrice = -1;
	public int shopSellMoneyType = -1;
	
	public ShopData()
	{
	}
}
