/*
 * Forwards the rFactionWorthRank reply, a Proto50401708 worth ranking, to FactionVsRankWindow,
 * which registers this mediator on start and removes it by name on destroy.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsRankMediator : Mediator
{
	public const string NAME = "FactionVsRankMediator";
	public FactionVsRankMediator(System.Object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionVsRankWindow view
	{
		get { return (ViewComponent as FactionVsRankWindow); }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> lst = new List<string> ();
		lst.Add ("rFactionWorthRank");
		
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rFactionWorthRank":
			// A body of any other type reaches setData as null.
			view.setData (body as Proto50401708);
			break;
		}
	}
}
