/*
 * Relays two notifications to PeakJoinTeamWindow. A received page of teams goes to setData, and
 * "rPeakJoinTeam" makes the window refresh every visible cell.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class PeakJoinTeamMediator : Mediator
{
	/// <summary>
	/// new hides the base constant, and PeakJoinTeamWindow.destroy removes the mediator by this
	/// name.
	/// </summary>
	public new const string NAME = "PeakJoinTeamMediator";
	
	public PeakJoinTeamMediator(object viewComponent):base(NAME,viewComponent)
	{
	}

	public PeakJoinTeamWindow view
	{
		get{ return ViewComponent as PeakJoinTeamWindow; }
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> arr = new List<string>();
		arr.Add("rPeakTeamList");
        arr.Add("rPeakJoinTeam");
        return arr;
	}

	public override void HandleNotification(INotification notification)
	{
		string cmd = notification.Name;
		object data = notification.Body;
		
		switch (cmd)
		{
            case "rPeakTeamList":
                // A body that is not a List<ProtoTravelTeam> becomes null, and setData then throws
                // on it.
                view.setData(data as List<Proto.ProtoTravelTeam>);
                break;
            case "rPeakJoinTeam":
                view.update();
                break;
		}
	}
}
