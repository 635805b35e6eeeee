/*
 * Routes three peak-bid notifications to a FactionBidWindow: the bid list, the team info and the
 * bid turns. Each notification body is cast to the type that the matching window method expects.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsBidMediator : Mediator
{
	public const string NAME = "FactionVsBidMediator";
	public FactionVsBidMediator(System.Object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionBidWindow view
	{
		get { return (ViewComponent as FactionBidWindow); }
	}

	public override IList<string> ListNotificationInterests() {
		List<string> lst  = new List<string> ();

		lst.Add ("rPeakTeamInfo");
		lst.Add ("sPeakBidTurns");
		lst.Add ("rPeakBidList");
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rPeakBidList":
			view.setBidList(body as List<int>);
			break;
		case "rPeakTeamInfo":
			view.setData(body as PTLeagueItem);
			break;
		case "sPeakBidTurns":
			// The same notification carries either a full Proto50401704 bid-turn message or a bare
			// value whose text is parsed as the bid index; int.Parse throws if that text is not an
			// integer.
			if (body is Proto50401704) {
				view.setBidInfo (body as Proto50401704);
			}
			else
				view.setBidIndex (int.Parse (body.ToString ()));
			break;
		}
	}
}
