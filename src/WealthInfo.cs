/*
 * Holds the static rich-list data filled by WealthyFromSkyProxy and routes the open and close
 * notifications to that proxy's requests.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public static class WealthyData  
{
	public static ProtoRechargeExtraAwarder specialPrizerInfo;//没有不同信息时为null
	public static ProtoRoleShape SpecialData;
	public static int countPerPage = 8;
	public static List<ProtoRechargeRank> prizerList = new List<ProtoRechargeRank>();
}

public class WealthyFromSkyCommand : SimpleCommand 
{
	private WealthyFromSkyProxy proxy;
	public override void Execute(INotification notification) {
		object data = notification.Body;
		string name = notification.Name;
		// The proxy is looked up once and then cached; "s_GetWealthyInfo" sends both the info
		// request and the rank request.
		if(proxy == null)proxy = Facade.RetrieveProxy(WealthyFromSkyProxy.NAME) as WealthyFromSkyProxy;
		switch(name){
			case "s_GetWealthyInfo":
				proxy.sGetWealthyInfo();
				proxy.sGetWealthyRank();
				break;
			case "s_CloseWealthy":
				proxy.sCloseWindow();
				break;
		}
	}
}
