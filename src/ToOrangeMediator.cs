/*
 * Connects the wrapped ToOrangeWindow to two notifications. "TransEquipInfo" passes its body to
 * setEquipData, and "r_ToOrange" passes the new item id to rToOrange. That body must be a boxed
 * int, which ToOrangeProxy supplies from aim_item_id.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class ToOrangeMediator : Mediator
{
	public new const string NAME = "ToOrangeMediator";

	public ToOrangeMediator(object viewComponent) :
		base(NAME, viewComponent)
	{
		
	}

	public ToOrangeWindow view
	{
		get { return ViewComponent as ToOrangeWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> listNofi = new List<string>();
		listNofi.Add("TransEquipInfo");
		listNofi.Add("r_ToOrange");
		return listNofi;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "TransEquipInfo":
			view.setEquipData(body);
			break;
		case "r_ToOrange":
			view.rToOrange((int)body);
			break;
		}
	}
}
