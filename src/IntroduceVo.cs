/*
 * Plain data holders with public fields and no behaviour: an introduction entry, a charge entry
 * with page and status pair, a target with item list, and a discounted pack with prices and stock.
 */
using System.Collections.Generic;
using Proto;

	
	
public class IntroduceVo
{		
		
    public string name;		
    public string context;		
		
		
	}
	public class ChargeVO
    {
		public string name;
		public string money;
		public int pageIndex;
		public ProtoPairObj statue;
	}
	
	public class ZhanYaoVO
    {
        public int target;
        public List<object> item;
        public int statue;
	}
	
	public class DiscountVO
    {
//                1  盒子ID
//2  礼包标题
//3  礼包原价
//4  礼包现价
//5  剩余库存
		public int packId;
		public int count;//剩余库存
		public int beforePrice;
		public int currentPrice;
		public string name;
	}
