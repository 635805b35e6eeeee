/*
 * Routes two request notifications to the proxy, each with an int body: S_AIFUBEN_INFO asks for
 * panel info and S_AIFUBEN_SINGLE for a single start.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;


public class AIFuBenCommand : SimpleCommand
{
	AIFuBenProxy proxy;
	
	public override void Execute(INotification notification)
	{   
		object body = notification.Body;
		string title = notification.Name;

		// The proxy is looked up on the first call and then reused.
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(AIFuBenProxy.NAME) as AIFuBenProxy;	
		}
		switch (title)
		{
		case "S_AIFUBEN_INFO":
			proxy.sGetPanelInfo((int)body);
			break;
		case "S_AIFUBEN_SINGLE":
			proxy.sEnterSigle((int)body);
			break;
		}
	}
}
