/*
 * Routes customer service notifications to CustomServiceProxy and passes the notification body on
 * unchanged.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the customer service requests to CustomServiceProxy.
/// </summary>
public class CustomServiceCommand : SimpleCommand
{
	private CustomServiceProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		// The proxy is looked up once and then reused.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (CustomServiceProxy.NAME) as CustomServiceProxy;
		}

		switch (name) {
		case "sOpenFeedBack":
			proxy.sOpenFeedBack ();
			break;
		case "sOpenReply":
			proxy.sOpenReply ();
			break;
		// The command does not check the body; the proxy casts it to the shape each request needs.
		case "sSubmitFb":
			proxy.sSubmitFb (body);
			break;
		case "sReadReply":
			proxy.sReadReply (body);
			break;
		case "sDelReply":
			proxy.sDelReply (body);
			break;
		case "sAssess":
			proxy.sAssess (body);
			break;
		}
	}
}
