/*
 * Routes three PureMVC notifications to a PeakBidWindow: bid amounts, team info and the chosen
 * turn. The view is cast from the view component on every access, so it is null if the constructor
 * was given another type.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using Proto;

public class PeakVsBidMediator : Mediator
{
	public const string NAME = "PeakVsBidMediator";
	public PeakVsBidMediator(object viewComponent) : base(PeakVsBidMediator.NAME, viewComponent)
	{
		
	}
	public PeakBidWindow view
	{
		get
		{
			return this.ViewComponent as PeakBidWindow;
		}
	}

	override public IList<string>ListNotificationInterests()
	{
		List<string> list = new List<string>();
		
		list.Add("rPeakTeamInfo");
		list.Add("sPeakBidTurns");
		list.Add("rPeakBidList");
		return list;
	}
	override public void HandleNotification (INotification notification)
	{
		string Name = notification.Name;
		object Body = notification.Body;
		// sPeakBidTurns parses the string form of Body, so a non-numeric body throws
		// FormatException; rPeakBidList carries the copper field from PeakVSProxy.onBidList and
		// becomes null if that is not a List<int>.
		switch (Name)
		{
		case "rPeakBidList":
	
			view.setBidList(Body as List<int>);
			break;

		case "rPeakTeamInfo":
			view.setData(Body as Proto50101510);
			break;

		case "sPeakBidTurns":
			view.setTurns(int.Parse (Body.ToString()));
			break;
		}
	}
}
