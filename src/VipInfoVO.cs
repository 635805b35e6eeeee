/*
 * Data holder for the player's VIP state; VipProxy.rVipInfo builds a new one on each successful
 * reply and stores it in VipDataCenter.vipInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
public class VipInfoVO {
	
	public int vipType = 0; // VIP类型	
	public int leftTimes = 0; // 剩余小时数	
	public int isHaveGift = 0; // 是否有礼包	
	public int free_divine_reset = 0; // 免费重置次数	
	public int freeTransferCounts = 0; // 免费传送次数	
	public int free_divine_get = 0; // 免费领悟次数
	public int freePracticeCounts = 0; // 免费修炼次数	
	public int freeReliveTimes = 0; // 免费原地复活时间
	public int need_gold = 0; // 升级需要的元宝	
	public int gold = 0; // VIP当前的元宝数量	
	public List<Proto.ProtoVipGift> vip_gift = null;
	
}
