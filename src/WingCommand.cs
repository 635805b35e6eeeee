/*
 * Sends wing request notifications to WingProxy by name and passes response notifications to
 * WingWindow through WingMediator. S_LvlUpWing passes Body through unchanged, because sLvlUpWing
 * reads it as a Hashtable.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;
using System.Collections;
using Proto;

 public class WingCommand:SimpleCommand {

	private WingProxy proxy;

	public WingCommand() {
		// WingProxy must already be registered, or the as cast leaves proxy null.
		proxy = Facade.RetrieveProxy(WingProxy.NAME) as WingProxy;
	}
	
	
	public override void Execute (PureMVC.Interfaces.INotification notification){
		object value = notification.Body;
		string name = notification.Name;
		
		switch(name) {
	    case "S_GetWingInfo":
			proxy.sGetWingInfo();
			break;
		case "S_LvlUpWing":
			proxy.sLvlUpWing(value);
			break;
		case "S_ChangeWing":
			// Body must be a boxed int here, or the cast throws.
			proxy.sChangeWing((int)value);
			break;
		case "sGetWingIllusion":
			proxy.sGetWingIllusionInfo();
			break;
		case "sSelectWingIllusion":
			proxy.sSelectWingIllusion((int)value);
			break;
		case "sRelieveWingIllusion":
			proxy.sRelieveWingIllusion();
			break;
		}
		
	}
}


public class WingMediator:PureMVC.Patterns.Mediator{

	
	public const string NAME="ActivityMediator";
	

	public WingMediator(object viewComponent):base(NAME,viewComponent){}

	public WingWindow view{get{return ViewComponent as WingWindow;}}

	public override IList<string> ListNotificationInterests(){
		List<string> list=new List<string>();
		list.Add("R_GetWingInfo");
		list.Add("R_LvlUpWing");
		list.Add("R_ChangeWing");
		list.Add("UpdateWing");
		return list;
	}

	public override void HandleNotification (PureMVC.Interfaces.INotification notification){
		string name=notification.Name;
		object value=notification.Body;
		switch(name){
		case "R_GetWingInfo":
			view.SetData();
			break;
		case "R_LvlUpWing":
			// Body is the WingInfo built by WingProxy.rLvlUpWing.
			view.rLvlUpWing((WingInfo)value);
			break;
		case "R_ChangeWing":
			view.rChangeWing();
			break;

		}
	}
}
