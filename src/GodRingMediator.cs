/*
 * Routes god-ring reply notifications to GodRingWindow, casting each body to its expected message
 * type. Info, upgrade and crit-tip replies are passed on, while rWearGodRing is accepted but does
 * nothing.
 */
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class GodRingMediator : Mediator {
	public new const string NAME = "GodRingMediator";

	public GodRingMediator(object viewComponent) : base(NAME,viewComponent) {
    }
    
    /// <summary>
    /// Returns null when the view component is not a GodRingWindow.
    /// </summary>
    public GodRingWindow view{
    	get{ return ViewComponent as GodRingWindow; }
    }
    
    public override IList<string> ListNotificationInterests(){
        List<string> list = new List<string>();
        list.Add("rGodRingInfo");
        list.Add("rUpgradeGodRing");
        list.Add("rWearGodRing");
        list.Add("aShowCastingMoreTips");
    	return list;
    }
    
    public override void HandleNotification(INotification notification)
    {
        string eventName = notification.Name;
        object v = notification.Body;
        switch (eventName)
        {
            case "rGodRingInfo": view.setData(v as Proto51403301); break;
            case "rUpgradeGodRing": view.upgradeGodRing(v as Proto51403303); break;
            case "rWearGodRing": break;
            case "aShowCastingMoreTips": view.showCritTips(v as Proto81400110); break;
        }
    }
}
