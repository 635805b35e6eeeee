// The project's own command of the main window's requests: the role's new name (sChangeRoleName) goes to the server, the rest to MainWinProxy.
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MainWinCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		MainWinProxy proxy = Facade.RetrieveProxy (MainWinProxy.NAME) as MainWinProxy;
		switch (notification.Name) {
		case "sChangeRoleName":
			TaskProxy taskProxy = Facade.RetrieveProxy (TaskProxy.NAME) as TaskProxy;
			taskProxy.finishChangeRoleName (notification.Body as string);
			break;
		case "sClickTipIcon":
			proxy.sClickTipIcon ((int)notification.Body);
			break;
		case "ignoreTipsItem":
			proxy.sIgnoreTipsItem ();
			break;
		case "sResourceRewardState":
			proxy.sResourceRewardState ();
			break;
		case "sResourceRewardGet":
			proxy.sResourceRewardGet ();
			break;
		}
	}
}
