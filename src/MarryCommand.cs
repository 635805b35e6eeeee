using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the flower gift, the proposal and the wedding tier to MarryProxy.
/// </summary>
public class MarryCommand : SimpleCommand
{
	private MarryProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (MarryProxy.NAME) as MarryProxy;
		}

		switch (name) {
		case "sGiveFlower":
			proxy.sGiveFlower (body);
			break;
		case "sRequestMarry":
			proxy.sRequestMarry ();
			break;
		case "sRequestMarryType":
			proxy.sRequestMarryType (body);
			break;
		}
	}
}
