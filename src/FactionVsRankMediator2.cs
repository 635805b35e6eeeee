/*
 * Forwards the rFactionScoreRank reply, a Proto50401707 score ranking, to FactionVsRankWindow2,
 * which registers this mediator in OnStart and removes it by MediatorName on destroy.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using Proto;
using System.Runtime;

public class FactionVsRankMediator2 : Mediator
{
	public const string NAME = "FactionVsRankMediator2";
	/// <summary>
	/// Object here resolves to System.Object through the using System directive.
	/// </summary>
	public FactionVsRankMediator2(Object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public FactionVsRankWindow2 view
	{
		get { return (ViewComponent as FactionVsRankWindow2); }
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> lst = new List<string> ();
		lst.Add ("rFactionScoreRank");
		
		return lst;
	}
	
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		object body = notification.Body;
		switch (name)
		{
		case "rFactionScoreRank":
			view.setData (body as Proto50401707);
			break;
		}
	}
}
