/*
 * Static store shared by LoginGiftProxy, which fills it from server replies, and LoginGiftWindow,
 * which reads the gift list and records claimed days.
 */
using System.Collections.Generic;
using Proto;

public class LoginGiftDataCenter
{
	// 图标是否显示
	public static bool showIcon;
	
	// 登陆界面是否显示
	public static bool showWin;
	
    public static int loginDays;
    public static List<int> drawDays;
    public static List<TipsItem> giftList;
    public static List<int> drawVips;
	
	/// <summary>
	/// True only while the icon is shown and fewer than seven login days have passed.
	/// </summary>
	public static bool HasNextDayGifts()
	{
		if(showIcon && loginDays<7)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Gets the next day gifts.
	/// </summary>
	/// <returns>
	/// The next day gifts.
	/// </returns>
	public static List<TipsItem> GetNextDayGifts()
	{
		// Returns the five items in the block after the current day's count. With loginDays 2 it
		// returns items 10–14, which setListData shows as day 3.
		int d = loginDays;
		List<TipsItem> ls = new List<TipsItem>();
		int n = 5;        
        int speIndex = d * n;
        for (int i = speIndex; i < speIndex + n; i++)
        {
            ls.Add(giftList[i]);
        }
		return ls;
	}
	
}
