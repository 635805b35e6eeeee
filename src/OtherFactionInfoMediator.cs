/*
 * Connects OtherFactionInfoWindow to PureMVC. It subscribes only to "rOtherFactionInfo" and passes
 * the body, cast to Proto50401710, to the window's setData. A body of any other type arrives as
 * null.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class OtherFactionInfoMediator : Mediator
{
	public new const string NAME = "OtherFactionInfoMediator";
	
	public OtherFactionInfoMediator (object viewComponent):base(OtherFactionInfoMediator.NAME, viewComponent)
	{
		
	}
	
	public OtherFactionInfoWindow view {
		get {
			
			return ViewComponent as OtherFactionInfoWindow;
		}
	}
	
	#region implemented abstract members of Mediator
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> msgList = new List<string> ();
		
		msgList.Add ("rOtherFactionInfo");
		
		return msgList;
	}
	
	public override void  HandleNotification (INotification notification)
	{
		string noteName = notification.Name;
		object obj = notification.Body;
		
		switch (noteName) {
			
		case "rOtherFactionInfo":
				
			{
				// The break sits inside the case block, which ends the case the same way.
				view.setData(obj as Proto.Proto50401710);
				break;
			}
		}
	}
	
	#endregion
	
}
