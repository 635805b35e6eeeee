/*
 * Connects the VIP window to PureMVC notifications by subscribing to the names listed below and
 * forwarding each one to a method on the VipWindow view.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class VipMediator : Mediator
{
	public new const string NAME = "VipMediator";
	
	public VipMediator(object viewComponent):base(NAME,viewComponent){}
	
	public VipWindow getView()
	{
		// Returns null if the view component is not a VipWindow.
		return ViewComponent as VipWindow;
	}
	
	public override IList<string> ListNotificationInterests()
    {
        List<string> result = new List<string>();
        result.Add("rVipInfo");
        result.Add("rGetGifts");
		result.Add("changeVipType");
		result.Add("rBuyVipCard");
		result.Add("rGetFashion");
		result.Add("rUseFashion");
		result.Add("rGetVipPrice");
		result.Add("rGetGiftsError");
        return result;
    }
	
	public override void HandleNotification(INotification notification)
    {
        string name = notification.Name;
		object body = notification.Body;
		switch(name)
		{
			case "rVipInfo":
                getView().setVipInfo();
			break;
			case "rGetGifts":
				getView().flyImage();
			break;
			case "rGetGiftsError":
				getView().flyImage2();
			break;
			case "rBuyVipCard":
			break;
			case "changeVipType":
				// The body must be a boxed int, as sent by VipItem.onAllClick and
				// VipProxy.rVipUpgrade.
				getView().changeInfo((int)body, false);
			break;
			case "rGetFashion":
				// The body is the vip_fashion_set list sent by VipProxy.rGetFashion.
				getView().rGetFashion(body);
			break;
			case "rUseFashion":
				getView().rUseFashion();
			break;
			case "rGetVipPrice":
				getView().buyHandler(body);
			break;
		}
    }
}
