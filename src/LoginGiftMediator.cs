/*
 * Forwards rGetLoginGift, which LoginGiftProxy raises with the claimed day, to
 * LoginGiftWindow.TookGift. The window registers this mediator on start and removes it by NAME on
 * destroy, so claims reach it only while it is open.
 */
using PureMVC.Interfaces;
using AssemblyCSharp;

public class LoginGiftMediator:PureMVC.Patterns.Mediator
{
	public new const string NAME = "LoginGiftMediator";
	
	public LoginGiftMediator(object viewComponent):base(NAME,viewComponent)
	{	
		
	}
	
	public LoginGiftWindow getView()
	{
		return (ViewComponent as LoginGiftWindow);
	}
	
	public override System.Collections.Generic.IList<string> ListNotificationInterests ()
    {
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		list.Add("rGetLoginGift");
		return list;
	}
	
	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		switch(name)
		{
		case "rGetLoginGift":
			getView().TookGift((int)body);
			break;
		}
	}
}
