using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// The side panel's team tab hears the player's team change and shows it again.
/// </summary>
public class TeamPanelMediator : Mediator
{
	public new const string NAME = "TeamPanelMediator";

	public TeamPanelMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public TeamPanel view {
		get { return ViewComponent as TeamPanel; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> ();
		lst.Add ("rTeamInfo");
		return lst;
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
		case "rTeamInfo":
			view.refresh ();
			break;
		}
	}
}
