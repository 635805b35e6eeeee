/*
 * Routes fight-soul request notifications to FightSoulProxy, which is looked up once and cached;
 * sFightSoulUpgrade needs a boxed int body, and other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

internal class FightSoulCommand : SimpleCommand
{
	private FightSoulProxy proxy;

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string name = notification.Name;
		object body = notification.Body;
		if (proxy == null)
		{
			proxy = base.Facade.RetrieveProxy(FightSoulProxy.NAME) as FightSoulProxy;
		}
		switch (name)
		{
		case "sFightSoulInfo":
			proxy.sFightSoulInfo();
			break;
		case "sFightSoulRefine":
			proxy.sFightSoulRefine(body);
			break;
		case "sFightSoulUpgrade":
			proxy.sFightSoulUpgrade((int)body);
			break;
		}
	}
}
