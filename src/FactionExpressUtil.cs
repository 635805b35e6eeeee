/*
 * Static state and lookups for the faction express feature: paging counters, a car position list,
 * a faction name, a flag and the last received ranking. Four switches map a FactionExpressCarType
 * to an atlas path or a localized string. Because every field is static, all screens that use this
 * class share one copy of the state.
 */
using System.Collections.Generic;
using UnityEngine;
public class FactionExpressUtil
{
	public static int currPage=1;
	public static int allPage=1;
	public static List<FECarInfoVO> positionList=new List<FECarInfoVO>();
	public static bool ClickRankRoad=false;
	public static string factionName="";
	/// <summary>
	/// Filled by FERankProxy from server message 80400365 and read by FERankRooView when the
	/// ranking window builds.
	/// </summary>
	public static List<object> lastRankList=new List<object>();
	public FactionExpressUtil()
	{
	}
	/// <summary>
	/// In this method and the three below, any type other than Bronze, Silver or Gold falls to the
	/// default branch and returns an empty string.
	/// </summary>
	public static string SpriteNameWithCarType(FactionExpressCarType type)
	{
		string url="";
		switch (type) {
		case FactionExpressCarType.Bronze:
			url=UrlManager.ModuleAtlasPath("factionExpress","greenCar","uiatlas");
			break;
		case FactionExpressCarType.Silver:
			url=UrlManager.ModuleAtlasPath("factionExpress","blueCar","uiatlas");
			break;
		case FactionExpressCarType.Gold:
			url=UrlManager.ModuleAtlasPath("factionExpress","goldCar","uiatlas");
			break;
		default :
			break;
		}
		return url;
	}
	public static string TitleNameWithCarType(FactionExpressCarType type)
	{
		string name="";
		switch (type) {
		case FactionExpressCarType.Bronze:
			name=LanUtil.getValue(102406);
			break;
		case FactionExpressCarType.Silver:
			name=LanUtil.getValue(102407);
			break;
		case FactionExpressCarType.Gold:
			name=LanUtil.getValue(102408);
			break;
		default :
			break;
		}
		return name;
	}
	public static string LevelStringWithCarType(FactionExpressCarType type)
	{
		string str="";
		switch (type) {
		case FactionExpressCarType.Bronze:
			str=LanUtil.getValue(102403);
			break;
		case FactionExpressCarType.Silver:
			str=LanUtil.getValue(102404);
			break;
		case FactionExpressCarType.Gold:
			str=LanUtil.getValue(102405);
			break;
		default :
			break;
		}
		return str;
	}
	public static string CostStringWithCarType(FactionExpressCarType type)
	{
		string str="";
		switch (type) {
		case FactionExpressCarType.Bronze:
			str=LanUtil.getValue(102400);
			break;
		case FactionExpressCarType.Silver:
			str=LanUtil.getValue(102401);
			break;
		case FactionExpressCarType.Gold:
			str=LanUtil.getValue(102402);
			break;
		default :
			break;
		}
		return str;
	}
	/// <summary>
	/// type 1 moves forward and clamps to allPage, type -1 moves back and clamps to 1, and any
	/// other value resets to 1. With allPage 3 and currPage 3, type 1 gives 4 then 3; with currPage
	/// 1, type -1 gives 0 then 1. If allPage is below 1, type 1 sets currPage to allPage.
	/// </summary>
	public static int CalcPageNum(int type)
	{
		if(type==1)
		{
			currPage++;
			currPage=((currPage>allPage)?allPage:currPage);
		}
		else
		{
			if(type==-1)
			{
				currPage--;
				currPage=((currPage<1)?1:currPage);
			}
			else
			{
				currPage=1;
			}
		}
		return currPage;
	}
}
