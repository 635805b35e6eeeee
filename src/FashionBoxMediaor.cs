/*
 * Connects FashionBoxWindow to PureMVC. It subscribes to the two reply notifications and passes
 * each body unchanged to the matching window method. getView casts the view component, so the
 * mediator must be built with a FashionBoxWindow.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using System.Collections;
using System.Collections.Generic;

public class FashionBoxMediaor : Mediator
{
	public const string NAME = "FashionBoxMediaor";  

	public FashionBoxMediaor(object viewComponent): base(NAME,viewComponent)
	{
	}

	public FashionBoxWindow getView(){
        return base.ViewComponent as FashionBoxWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
        List<string> notification_cmds = new List<string>();
        notification_cmds.Add("rGetBoxInfo");
        notification_cmds.Add("rShowFashion");
        return notification_cmds;
    }

    public override void HandleNotification( INotification notification )
	{
		string noteName = notification.Name;
		object Data = notification.Body;
		switch (noteName) {
            case "rGetBoxInfo": 
                 getView().rGetBoxInfo(Data);
                 break;
            case "rShowFashion":
                 getView().rShowFashionView(Data);
                 break;
		}
	}
}
