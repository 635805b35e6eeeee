/*
 * Routes the ZhanYao star chest notifications to ZhanyaoAwardWindow, sending the info reply with
 * its Proto50400933 body to awardInfo.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>Passes the chest state and the claim replies to the window.</summary>
public class ZhanyaoAwardMediator : Mediator
{
	public new const string NAME = "ZhanyaoAwardWindowMediator";

	public ZhanyaoAwardMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rZhayaoAwardInfo", "rGetZhanyaoAward" };
	}

	public override void HandleNotification(INotification notification)
	{
		ZhanyaoAwardWindow view = ViewComponent as ZhanyaoAwardWindow;
		// Any other name, which here can only be rGetZhanyaoAward, calls awardGot, and awardGot
		// asks for the chest state again.
		if (notification.Name == "rZhayaoAwardInfo")
			view.awardInfo(notification.Body as Proto50400933);
		else
			view.awardGot();
	}
}
