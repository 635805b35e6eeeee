/*
 * Passes the training replies that TrainingProxy sends as notifications on to the TrainingWindow
 * held as view component. PureMVC hands HandleNotification only the names
 * ListNotificationInterests returns, so a new reply needs an entry in both. Each body is cast with
 * as, so a body of another type reaches the window as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the training replies to TrainingWindow.
/// </summary>
public class TrainingMediator : Mediator
{
	public new const string NAME = "TrainingMediator";

	public TrainingMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public TrainingWindow view {
		get { return ViewComponent as TrainingWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rTrainingInfo");
		list.Add ("rYungong");
		list.Add ("rShougong");
		list.Add ("rXianqiExchange");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rTrainingInfo":
			view.setData (body as Proto51402205);
			break;
		case "rYungong":
			view.yungong (body as Proto51402201);
			break;
		case "rShougong":
			view.shougong (body as Proto51402203);
			break;
		case "rXianqiExchange":
			view.rXianqiExchange (body as Proto51402204);
			break;
		}
	}
}
