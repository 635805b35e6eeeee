using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the hegemony notifications here; each goes to HegemontProxy.
/// </summary>
public class HegemontCommand : SimpleCommand
{
	private HegemontProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (HegemontProxy.NAME) as HegemontProxy;
		}

		switch (notification.Name) {
		case "sRankHegemont":
			proxy.sRankHegemont ();
			break;
		case "sEnterHegemont":
			proxy.sEnterHegemont ();
			break;
		case "sHegemontAllRank":
			proxy.sHegemontAllRank ((int)notification.Body);
			break;
		}
	}
}
