/*
 * Extends AuctionVO with default base values into two types. A browse listing adds equipment, a
 * market index, time left and extras. A sale/buy entry adds a broadcast flag and an index.
 */
using System.Collections.Generic;

public class AuctionBrowseVO : AuctionVO
{
	public Proto.ProtoEquip equipInfo;
	public int market_index = -1;
	public int left_time = 0;
	public int moneyType = 0;
	public List<int> additionals = new List<int>();

	
	public AuctionBrowseVO () : base("",0,0,3)
	{
	}
}

public class AuctionSaleBuyVO : AuctionVO
{
	public bool broadCast = false;
	public int index = -1;
	public AuctionSaleBuyVO () : base("",0,0,3)
	{
	}
}
