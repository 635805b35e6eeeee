/*
 * Forwards the "r_GetWealthyInfo" and "r_NewWealthyInfo" notifications to the WealthyFromSkyWindow
 * passed in as its view, calling rSetData or rNewData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class WealthyFromSkyMediator : Mediator {
	public new const  string NAME = "WealthyFromSkyMediator";
	public WealthyFromSkyMediator( object viewComponent ):base(NAME, viewComponent)
	{
	}
	public WealthyFromSkyWindow getView()
	{
		// Returns null when the view is not a WealthyFromSkyWindow, and the handler calls would
		// then throw.
		return (ViewComponent as WealthyFromSkyWindow);
	}
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add ("r_GetWealthyInfo");
		list.Add ("r_NewWealthyInfo");
		return list;
	}
	
	public override void HandleNotification( INotification notification )
	{
		string name = notification.Name;
		object body = notification.Body;
		switch (name) {
		case "r_GetWealthyInfo":
			getView().rSetData();
			break;
		case "r_NewWealthyInfo":
			getView().rNewData ();
			break;
		}
	}
}
