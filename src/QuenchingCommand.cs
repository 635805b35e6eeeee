/*
 * Passes the body of an "sQuenchingItem" notification to QuenchingProxy.sQuenchingItem and ignores
 * every other name. The proxy is looked up once, in the constructor.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/*
 * 淬炼命令
 */ 
public class QuenchingCommand : SimpleCommand, ICommand
{
	private QuenchingProxy proxy;
	public QuenchingCommand()
	{
		proxy = Facade.RetrieveProxy (QuenchingProxy.NAME) as QuenchingProxy;
	}
	
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		switch(name)
		{
			case"sQuenchingItem":
				proxy.sQuenchingItem(body);
				break;
		}
	}
}
