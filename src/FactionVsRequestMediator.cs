/*
 * Connects the request window to PureMVC notifications. It subscribes only to "rPeakRequestList"
 * and passes the body, cast to Proto50101505, to FactionVsRequestWindow.setData. A body of another
 * type reaches the window as null.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class FactionVsRequestMediator : Mediator
{
	/// <summary>
	/// `new` hides the base Mediator's NAME. This string is the key that the window uses to remove
	/// the mediator.
	/// </summary>
	public new const string NAME = "FactionVsRequestMediator";

	public FactionVsRequestMediator (object viewComponent):base(FactionVsRequestMediator.NAME, viewComponent)
	{
		
	}

	public FactionVsRequestWindow view {
		get {
			
			// This is null if the mediator was built with anything other than a
			// FactionVsRequestWindow.
			return ViewComponent as FactionVsRequestWindow;
		}
	}
	
	#region implemented abstract members of Mediator
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> msgList = new List<string> ();

		msgList.Add ("rPeakRequestList");
		
		return msgList;
	}
	
	public override void  HandleNotification (INotification notification)
	{
		string noteName = notification.Name;
		object obj = notification.Body;
		
		switch (noteName) {
			
		case "rPeakRequestList":
		{
				view.setData(obj as Proto.Proto50101505);
			}
			break;
		}
	}
	
	#endregion
}
