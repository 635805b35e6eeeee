/*
 * Sends four request notifications to PifengProxy methods. The proxy is looked up on the first
 * Execute and reused after that. "sPifengCarving" goes to sUpgradePiFengCorving.
 */
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class PiFengCommand:SimpleCommand
{

	private PifengProxy proxy;
	public override void Execute (INotification notification)
	{
		base.Execute (notification);
		string name = notification.Name;
		object body = notification.Body;
		
		if(proxy == null)
		{
			proxy=Facade.RetrieveProxy(PifengProxy.NAME) as PifengProxy;
		}
		switch(name)
		{
		case "sPiFengInfo":
			proxy.sPiFengInfo();
			break;
		case "sUpgradePiFeng":
			proxy.sUpgradePiFeng(body);
			break;
		case "sWearPiFeng":
			proxy.sWearPiFeng(body);
			break;
		case "sPifengCarving":
			proxy.sUpgradePiFengCorving(body);
			break;
		}
	}
}
