using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the change-life replies to ChangeLifeWindow.
/// </summary>
public class ChangeLifeMediator : Mediator
{
	public new const string NAME = "ChangeLifeMediator";

	public ChangeLifeMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public ChangeLifeWindow view {
		get { return ViewComponent as ChangeLifeWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rEnterChangeLife");
		list.Add ("rDoChangeLife");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rEnterChangeLife":
			view.setData (body as Proto51402701);
			break;
		case "rDoChangeLife":
			view.ShowResult (body as Proto51402702);
			break;
		}
	}
}
