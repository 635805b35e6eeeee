/*
 * Holds one day's row for the login gift list. The constructor keeps its arguments only when
 * exactly five gifts are given; otherwise it logs and leaves day at 0 and giftsData null.
 */
using Proto;
using UnityEngine;

public class LoginGiftListVO
    {
	/// <summary>
	/// 第几天
	/// </summary>
	public int day;
	
	/// <summary>
	/// 礼品
	/// </summary>
	public TipsItem[] giftsData;
	
	public LoginGiftListVO(int day,TipsItem[] gifts)
	{
		if(gifts!=null && gifts.Length==5)
		{
			this.day = day;
			this.giftsData = gifts;
		}else
		{
			DebugManager.Log("参数不对!" + day + gifts);
		}						
	}
}
