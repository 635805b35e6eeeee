using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the change-life and exchange notifications to ChangeLifeProxy. "sQuickBuy" carries the
/// item id as a boxed int.
/// </summary>
public class ChangeLifeCommand : SimpleCommand
{
	private ChangeLifeProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (ChangeLifeProxy.NAME) as ChangeLifeProxy;
		}

		switch (notification.Name) {
		case "sEnterChangeLife":
			proxy.sEnterChangeLife ();
			break;
		case "sDoChangeLife":
			proxy.sDoChangeLife ();
			break;
		case "sEnterExchange":
			proxy.sEnterExchange ();
			break;
		case "sDoExchange":
			proxy.sDoExchange ();
			break;
		case "sQuickBuy":
			proxy.sQuickBuy ((int)notification.Body);
			break;
		}
	}
}
