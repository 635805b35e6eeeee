/*
 * Plain record for one mall entry, holding shop, id, prices, currency, limits and tag codes, all
 * zero or empty by default. The cells read typeList as numeric codes for tags, VIP requirements
 * and limit types.
 */
using System.Collections.Generic;

public class MallItemVO
{
	public int shop_type = 0;
	public int index = 0;
	public int id = 0;
	/// <summary>
	/// Ordered codes; a code's position also picks the tag image slot in MallItemCell.
	/// </summary>
	public List<int> typeList = new List<int>();
	public int money_type = 0;
	public int base_price = 0;
	public int curr_price = 0;
	public int vip_price = 0;
	public int limit_type = 0;
	public int item_bind = 0;
	public int person_limit_num = 0;
	public int server_limit_num = 0;
	public int left_num = 0;
	public int max_num = 0;
	public string desc = string.Empty;
	public bool isFashionPanel = false;
	public bool isPanicPanel = false;
	public bool isPropSalePanel = false;

	public MallItemVO()
	{
	}
}
