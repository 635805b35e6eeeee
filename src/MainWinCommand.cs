// The project's own command of the main window's requests: the role's new name (sChangeRoleName) goes to the server.
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MainWinCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		switch (notification.Name) {
		case "sChangeRoleName":
			TaskProxy taskProxy = Facade.RetrieveProxy (TaskProxy.NAME) as TaskProxy;
			taskProxy.finishChangeRoleName (notification.Body as string);
			break;
		}
	}
}
