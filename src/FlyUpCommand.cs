using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the fly up requests to FlyUpProxy.
/// </summary>
public class FlyUpCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		FlyUpProxy proxy = Facade.RetrieveProxy (FlyUpProxy.NAME) as FlyUpProxy;

		switch (notification.Name) {
		case "sFlyUpInfo":
			proxy.sFlyUpInfo ();
			break;
		case "sFlyUp":
			proxy.sFlyUp ();
			break;
		}
	}
}
