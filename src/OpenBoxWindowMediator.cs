/*
 * Routes the box-opening replies to the OpenBoxWindow it wraps. The rank reply goes to setRank
 * with its body unchanged, and each other subscribed reply goes to setScore as a score.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>Passes the score and ranking replies to the window.</summary>
public class OpenBoxWindowMediator : Mediator
{
	public new const string NAME = "OpenBoxWindowMediator";

	public OpenBoxWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "R_OPENBOX_RANK", "R_OPENBOX_INFO", "R_OPENBOX_REWARD", "R_OPENBOX_REWARD2", "R_OPENBOX_MULTIREWARD" };
	}

	public override void HandleNotification(INotification notification)
	{
		// Every name but the rank ends up in the else branch, so each of the four other replies
		// must carry an int body, or the unboxing cast throws.
		if (notification.Name == "R_OPENBOX_RANK")
			(ViewComponent as OpenBoxWindow).setRank(notification.Body);
		else
			(ViewComponent as OpenBoxWindow).setScore((int)notification.Body);
	}
}
