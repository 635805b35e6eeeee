using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the faction notifications here. Only "sCrystal_FactionList" (the page number as a
/// boxed int) has a message named in the project; the other names reach no request.
/// </summary>
public class FactionCommand : SimpleCommand
{
	private FactionProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (FactionProxy.NAME) as FactionProxy;
		}

		switch (notification.Name) {
		case "sCrystal_FactionList":
			proxy.sCrystalFactionList ((int)notification.Body);
			break;
		case "sHasFaction":
			// The membership is the role data's league id (Proto80400101); no message asks it again.
			AssemblyCSharp.FactionUtil.rHasFaction ();
			break;
		}
	}
}
