/*
 * Routes login gift notifications to LoginGiftProxy, which is fetched from the facade on first use
 * and then cached. sIsHaveLoginGift, sGetLoginGift (with the day in the body) and sObtainLoginGift
 * each call the proxy method of the same name.
 */
using Proto;


public class LoginGiftCommand:PureMVC.Patterns.SimpleCommand
{
	private LoginGiftProxy proxy;
	public override void Execute (PureMVC.Interfaces.INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		if(proxy == null)
		{
			proxy = Facade.RetrieveProxy(LoginGiftProxy.NAME) as LoginGiftProxy;
		}
		switch(name)
		{
		case "sIsHaveLoginGift":
			proxy.sIsHaveLoginGift();
			break;
		case "sGetLoginGift":
			proxy.sGetLoginGift((int)body);
			break;
		case "sObtainLoginGift":
			proxy.sObtainLoginGift();
			break;
		}
	}

}
