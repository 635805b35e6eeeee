/*
 * Maps three fund notifications to FundProxy calls, looking up the proxy on the first Execute and
 * caching it. The buy and award bodies are unboxed to int, so a body of another type throws
 * InvalidCastException. Names other than these three are ignored.
 */
using Proto;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

public class FundCommand : SimpleCommand
{
	private FundProxy proxy;
	
	public override void Execute(INotification notification)
	{
		if(proxy == null)
		{
			proxy = Facade.RetrieveProxy(FundProxy.NAME) as FundProxy;
		}
		string name = notification.Name;
		object o = notification.Body;
		
		switch(name)
		{
			case "S_FundBuy":
				proxy.SBuyFund((int)o);
				break;
			case "S_FundGetAward":
				proxy.SGetFundAward((int)o);
				break;
			case "S_FundInformation":
				proxy.SGetFundInfo();
				break;
		}
	}
}
