using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the game box gift request to DownloadGetGiftProxy.
/// </summary>
public class DownloadGetGiftCommand : SimpleCommand
{
	private DownloadGetGiftProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (DownloadGetGiftProxy.NAME) as DownloadGetGiftProxy;
		}

		switch (notification.Name) {
		case "sGetGameBox":
			proxy.sGetGameBox ();
			break;
		}
	}
}
