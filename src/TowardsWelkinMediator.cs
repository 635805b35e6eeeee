/*
 * Links the TowardsWelkin window to notifications. It listens only for "r_GetVotePanelInfo" and
 * then tells the window to refresh through SetData, without passing the notification body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TowardsWelkinMediator : Mediator
{
	public new const string NAME = "TowardsWelkinMediator";

	public TowardsWelkinMediator(object viewCompontent):base(NAME, viewCompontent){
	}

	public TowardsWelkinWindow getView(){
		// Returns null when the view component is not a TowardsWelkinWindow.
		return ViewComponent as TowardsWelkinWindow;
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> notifications = new List<string>();
		notifications.Add("r_GetVotePanelInfo");
		return notifications;
	}

	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name) {
		case "r_GetVotePanelInfo":
			{
				getView().SetData();
			}
			break;
		}
	}
}
