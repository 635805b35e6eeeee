using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the faction express car notifications here; each goes to FECarProxy.
/// </summary>
public class FECarCommand : SimpleCommand
{
	private FECarProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FECarProxy.NAME) as FECarProxy;
		}

		switch (notification.Name) {
		case "s_FECarInfo":
			proxy.sFECarInfo ();
			break;
		case "s_FEChooseCar":
			proxy.sFEChooseCar ((int)notification.Body);
			break;
		case "s_FECarPositionInfo":
			proxy.sFECarPositionInfo ();
			break;
		case "s_FactionExpressEnter":
			proxy.sFactionExpressEnter ();
			break;
		}
	}
}
