/*
 * Passes two notifications to MasterpieceSoulWindow: a selected skill index goes to selected, and
 * a "rMasterpieceSoul" result goes to rUpgrade. view casts ViewComponent with "as", so it is null
 * if the component is another type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using Proto;

public class MasterpieceSoulMediator : Mediator
{
	public new const string NAME = "MasterpieceSoulMediator";

	public MasterpieceSoulMediator(object viewComponent) : base(NAME, viewComponent)
	{ }

	public new MasterpieceSoulWindow view
	{
		get
		{
			return ViewComponent as MasterpieceSoulWindow;
		}
	}


	public override IList<string> ListNotificationInterests()
	{
		List<string> notifications = new List<string>();

		notifications.Add("selectMasterpieceSoulSkill");
		notifications.Add("rMasterpieceSoul");
		
		return notifications;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "selectMasterpieceSoulSkill":
			// The body must be a boxed int, or the cast throws.
			view.selected((int)body);
			break;
		case "rMasterpieceSoul":
			// MasterpieceProxy sends skill_info here. If that is not a ProtoFairyAct, rUpgrade
			// receives null.
			view.rUpgrade(body as ProtoFairyAct);
			break;
		}
	}

}
