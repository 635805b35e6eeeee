using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.open;

/// <summary>
/// The customer service window's mediator: the feedback draft and the submit result go to the
/// feedback tab, the feedbacks and their replies, a reading, a deletion and a rating to the reply
/// tab.
/// </summary>
public class CustomServiceMediator : Mediator
{
	public new const string NAME = "CustomServiceMediator";

	public CustomServiceMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public CustomServiceWin view {
		get { return ViewComponent as CustomServiceWin; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> ();
		lst.Add ("rOpenFeedBack");
		lst.Add ("rSubmitFb");
		lst.Add ("rOpenReply");
		lst.Add ("rReadReply");
		lst.Add ("rDelReply");
		lst.Add ("rAssess");
		return lst;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rOpenFeedBack":
			view.getTab<FeedBackPanel> (0).setData (body as Hashtable);
			break;
		case "rSubmitFb":
			view.getTab<FeedBackPanel> (0).rSubmit (body);
			break;
		case "rOpenReply":
			view.getTab<ReplyPanel> (1).setData (body);
			break;
		case "rReadReply":
			view.getTab<ReplyPanel> (1).ReSort (body as Hashtable);
			break;
		case "rDelReply":
			view.getTab<ReplyPanel> (1).rDelReply ();
			break;
		case "rAssess":
			view.getTab<ReplyPanel> (1).rAssess (body);
			break;
		}
	}
}
