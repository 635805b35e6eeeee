/*
 * Listens for the two ranking replies and asks AIFuBenRankWindow to redraw: the list on the rank
 * data reply, or the reward text on the reward reply. Neither case passes the notification body,
 * because the window reads what it shows from AIFuBenData, which the proxy has already filled.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Refreshes AIFuBenRankWindow from AIFuBenData when the rank data or the reward reply arrives.
/// </summary>
public class AIFuBenRankMediator : Mediator
{
	/// <summary>
	/// "new" hides the base Mediator's NAME, so registering and removing by this name finds this
	/// mediator.
	/// </summary>
	public new const string NAME = "AIFuBenRankMediator";

	public AIFuBenRankMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public AIFuBenRankWindow view {
		get { return ViewComponent as AIFuBenRankWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("R_AIFUBEN_RANKDATA");
		list.Add ("R_AIFUBEN_REWARD");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "R_AIFUBEN_RANKDATA":
			view.setListData ();
			break;
		case "R_AIFUBEN_REWARD":
			view.setRewardTxt ();
			break;
		}
	}
}
