/*
 * Forwards five notifications to PeakVSWindow. Team info, division info and the scheme list go to
 * their setters, and the "rGetOtherInfo" reply goes to setModelInfo. A scene change destroys the
 * window.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;

public class PeakVSMediator : Mediator
{
	public new const string NAME = "PeakVSMediator";

	public PeakVSMediator(object viewComponent):base(NAME,viewComponent)
	{
    }

	public PeakVSWindow view
	{
		get{ return ViewComponent as PeakVSWindow; }
	}

    public override IList<string> ListNotificationInterests()
    {
        List<string> arr = new List<string>();
        arr.Add("rPeakMyTeamInfo");
        arr.Add("rPeakDivisionInfo");
        arr.Add("rPeakVsSchemeList");
        arr.Add("rSceneChanged");
        arr.Add("rGetOtherInfo");

        
        return arr;
    }

    public override void HandleNotification(INotification notification)
    {
        string cmd = notification.Name;
        object data = notification.Body;

        switch (cmd)
        {

            case "rPeakMyTeamInfo":
                view.setTeamInfo(data as Proto50101501);
                break;
            case "rPeakDivisionInfo":
                view.setOtherTeam(data as Proto50101509);
                break;
            case "rPeakVsSchemeList":
                view.setSchemeList(data as Proto50101516);
                break;
            case "rGetOtherInfo":
                // This is the reply to the "sGetOtherInfo" request that PeakTeamCell.setData
                // sends.
                view.setModelInfo(data as Proto50100156);
                break;

            // Leaving the scene closes the window.
            case "rSceneChanged":
                view.destroy();
                break;
        }
    }
}
