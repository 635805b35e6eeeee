/*
 * Every notification it hears, which is only "onlineAwardNoti" from OnlineAwardProxy, goes with
 * its body, a table of left_time and award_num, to the window's setAwardInfo.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the online award state to the window.</summary>
public class OnlineAwardWindowMediator : Mediator
{
	public new const string NAME = "OnlineAwardWindowMediator";

	public OnlineAwardWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "onlineAwardNoti" };
	}

	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as OnlineAwardWindow).setAwardInfo(notification.Body);
	}
}
