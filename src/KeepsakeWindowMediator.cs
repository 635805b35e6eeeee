/*
 * Asks only for rJieYuanInfo and passes its body unchanged to the MarriageKeepsakeWindow it wraps.
 * The handler does not check the name, because it has that single interest.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the marriage info reply to the window.</summary>
public class KeepsakeWindowMediator : Mediator
{
	public new const string NAME = "KeepsakeWindowMediator";

	public KeepsakeWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rJieYuanInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as MarriageKeepsakeWindow).setJieYuanInfo(notification.Body);
	}
}
