using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

/// <summary>
/// The chat window's mediator: the lines the server sends back are added to the window, a
/// friend's private chat opens the window on the private channel, and chatOpenClose with 0 closes
/// it.
/// </summary>
public class ChatMediator : Mediator
{
	public new const string NAME = "ChatMediator";

	public ChatMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public ChatWindow view {
		get { return ViewComponent as ChatWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> ();
		lst.Add ("chatMsgNormal");
		lst.Add ("chatMsgPrivate");
		lst.Add ("chatMsgHorn");
		lst.Add ("chatOpenPrivtae");
		lst.Add ("chatOpenClose");
		return lst;
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
		case "chatMsgNormal":
		case "chatMsgPrivate":
		case "chatMsgHorn":
			view.addMsg (notification.Body as ProtoChatInfo);
			break;
		case "chatOpenPrivtae":
			view.openPrivate (notification.Body as PrivateChatVO);
			break;
		case "chatOpenClose":
			if ((int)notification.Body == 0)
				view.onClose (null);
			break;
		}
	}
}
