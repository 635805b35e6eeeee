/*
 * Connects MedalShopWindow to two notifications. rBuybackOtherList passes its body to the window
 * as the item list, and UpdateMoney makes the window refresh its medal text. Both go to the view
 * component given at construction.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class MedalShopMediator : PureMVC.Patterns.Mediator
{
	new public const string NAME = "MedalShopMediator";
	
	public MedalShopMediator(object viewComponent) : base(NAME,viewComponent)
	{	
	}

	public MedalShopWindow getView()
	{
		return this.ViewComponent as MedalShopWindow;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> arr = new List<string>();
		arr.Add("rBuybackOtherList");
		arr.Add("UpdateMoney");
		
		return arr;
	}
	
	public override void HandleNotification(INotification  notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		
		switch (name)
		{
			case "rBuybackOtherList":
				getView().SetData (body as List<object>);
				break;
			case "UpdateMoney":
				getView().SetMoney();
				break;
		}
	}
}
