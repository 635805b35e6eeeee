/*
 * PureMVC mediator that routes three notifications to FuBenOverPopup, each body cast to its own
 * proto type: "rFubenResult" goes to setData, "rTurnCard" to setCardData and "rFubenList" to
 * onLeftTime.
 */
using UnityEngine;
using System.Collections;
using Proto;

public class FuBenOverMediator : PureMVC.Patterns.Mediator
{
	public new const string NAME = "FuBenOverMediator";
	
	public FuBenOverMediator (string mediatorName = null, Component viewComponent = null)
		: base (mediatorName, viewComponent)
	{
	}
	
	public FuBenOverPopup view {
		get {
			return ViewComponent as FuBenOverPopup;
		}
	}
	
	//监听消息
	public override System.Collections.Generic.IList<string> ListNotificationInterests ()
	{
		System.Collections.Generic.IList<string> list = new System.Collections.Generic.List<string> ();
		list.Add ("rFubenResult");
		list.Add ("rTurnCard");
		list.Add ("rFubenList");
		return list;
	}
	
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
	{
		var name = notification.Name;
		var data = notification.Body;
		switch (name) {
		case "rFubenResult":
			// A body of another type becomes null through the as cast and is passed on as null.
			view.setData (data as Proto80400906);
			break;
		case "rTurnCard":
			view.setCardData(data as Proto50400910);
			break;
		case "rFubenList":
			view.onLeftTime(data as Proto50400918);
			break;
		}
	}
}
