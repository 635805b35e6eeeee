/*
 * Fetches WonderActivityProxy once and keeps it in a field, then forwards either the info request
 * or the award claim, whose body is the award's index as an int.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the wonder activity requests to WonderActivityProxy.
/// </summary>
public class WonderActivityCommand : SimpleCommand
{
	private WonderActivityProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (WonderActivityProxy.NAME) as WonderActivityProxy;
		}

		switch (notification.Name) {
		case "S_GetWonderActivityInfo":
			proxy.sGetWonderActivityInfo ();
			break;
		case "S_GetWonderAcitvityAward":
			proxy.sGetWonderActivityAward ((int)notification.Body);
			break;
		}
	}
}
