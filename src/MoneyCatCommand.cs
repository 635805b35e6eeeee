/*
 * Routes money cat notifications to MoneyCatProxy. Info, convert and slot each map to one proxy
 * call, and other names do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;



public class MoneyCatCommand : SimpleCommand
{
	MoneyCatProxy proxy;
	public override void Execute ( INotification notification )
	{
		base.Execute (notification);
		string name = notification.Name;
		
		object body = notification.Body;
		if(proxy == null)
		{
			// The proxy is looked up once and cached.
			proxy = Facade.RetrieveProxy(MoneyCatProxy.NAME) as MoneyCatProxy;
		}
		switch(name)
		{
		case "sMoneyCatInfo":
			proxy.sGetMoneyCatActivityInfo();
			break;
		case "sMoneyCatConvert":
			// The body must be a boxed int, or the cast throws.
			proxy.sMoneyCatConvert((int)body);
			break;
		case "sMoneyCatSlot":
			proxy.sMoneyCatSlot();
			break;
		}
		
	}
}
