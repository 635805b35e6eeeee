/*
 * Fetches ChatProxy once and passes each known notification's untyped body to the same-named proxy
 * method, which does the casting; other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the chat, flaunt and horn requests to ChatProxy.
/// </summary>
public class ChatCommand : SimpleCommand
{
	private ChatProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (ChatProxy.NAME) as ChatProxy;
		}

		switch (name) {
		case "sSendMsgPublic":
			proxy.sSendMsgPublic (body);
			break;
		case "sSendMsgPrivate":
			proxy.sSendMsgPrivate (body);
			break;
		case "sSendFlaunt":
			proxy.sSendFlaunt (body);
			break;
		case "sGetFlauntInfo":
			// The body must be a numeric string, since the proxy parses it with int.Parse.
			proxy.sGetFlauntInfo (body);
			break;
		case "sSendHorn":
			proxy.sSendHorn (body);
			break;
		case "sBuyHorn":
			proxy.sBuyHorn (body);
			break;
		}
	}
}
