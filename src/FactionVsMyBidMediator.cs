/*
 * Passes the player's own bid list from the rFactionMyBidInfo notification to
 * FactionVsMyBidWindow, which registers this mediator on start and removes it by NAME on destroy.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsMyBidMediator : Mediator
{
	public const string NAME = "FactionVsMyBidMediator";
	public FactionVsMyBidMediator(System.Object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionVsMyBidWindow view
	{
		get { return (ViewComponent as FactionVsMyBidWindow); }
	}
	
	public override IList<string> ListNotificationInterests()
	{

		List<string> lst = new List<string> ();
		lst.Add ("rFactionMyBidInfo");
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rFactionMyBidInfo":
			// The body must be a List<ProtoTravelPeakBet>; a body of any other type reaches
			// setData as null.
			view.setData (body as List<ProtoTravelPeakBet>);
			break;
		}
	}
}
