/*
 * Routes ladder ranking notifications to SpanRankProxy and caches the proxy after fetching it from
 * the facade on first use. Rank info passes its body to the proxy; activity info does not.
 */
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using AssemblyCSharp;

class SpanRankCommand : SimpleCommand
{
	private SpanRankProxy proxy;
	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string name = notification.Name;
		object body = notification.Body;
		if (proxy == null)
		{
			proxy = this.Facade.RetrieveProxy(SpanRankProxy.NAME) as SpanRankProxy;
		}
		switch (name)
		{
		case "sSpanRankInfo"://排行榜信息
			proxy.sSpanRankInfo(body);
			break;
		case "sSpanActivityInfo":
			proxy.sSpanActivityInfo();
			break;
		}
	}
}
