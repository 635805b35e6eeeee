/*
 * Per-item shop entry holding the price, costs in several point currencies, a material list and
 * counts. Cost fields default to 0, so an unset currency reads as absent.
 */
using System.Collections;
public class ShopItemVO  
{
	public string id = "";
	public ArrayList materialArr = null;
	
	public int moneyType = 0;
	public int price = 0;
	public int shopType = -1;
	
	public int itemType = -1;
	public int counts = 1;
	
	public int bind = 0;
	
	public int index = -1;
	public int aifuben_price = 0;
	public int reputation = 0;
	public int exploit = 0;
	
	
	public int buyed_counts = 0;

    public int treasureScore = 0;
	
	public int honor = 0;
	public int maxBuyCount = 0;
    public int medal = 0;
    public int brave = 0;
    public int lucky_price = 0;
	public ShopItemVO ()
	{
	}
}
