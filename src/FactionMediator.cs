/*
 * Passes the faction server replies and the member menu requests on to the FactionWindow it was
 * built with. Each notification name maps to one window method, and the body is unpacked to the
 * type that method takes.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using AssemblyCSharp;

/// <summary>
/// Routes the faction replies and the member menu to FactionWindow.
/// </summary>
public class FactionMediator : Mediator
{
	public new const string NAME = "FactionMediator";

	public FactionMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// Null when the component given to the constructor is not a FactionWindow.
	/// </summary>
	public FactionWindow view {
		get { return ViewComponent as FactionWindow; }
	}

	/// <summary>
	/// Only names listed here reach HandleNotification, so a new case needs its name added here
	/// too.
	/// </summary>
	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rMyFactionInfo");
		list.Add ("rMemberManager");
		list.Add ("showFactionMenu");
		list.Add ("rHideFactionMenu");
		list.Add ("rFactionLog");
		list.Add ("rFactionAudit");
		list.Add ("rOperationAudit");
		list.Add ("rGetFactionFightingState");
		list.Add ("rSalaryFaction");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rMyFactionInfo":
			// This reply has no body, because FactionProxy has already written the guild into the
			// role data's factionVo.
			view.rUpdateFactionInfo ();
			break;
		case "rMemberManager":
			view.rMemberList (body as Hashtable);
			break;
		case "showFactionMenu":
			view.rShowFactionMenu (body as MemberItemVO);
			break;
		case "rHideFactionMenu":
			view.hideFactionMenu ();
			break;
		case "rFactionLog":
			view.rFactionLog (body as Hashtable);
			break;
		case "rFactionAudit":
			view.rFactionAudit (body as Hashtable);
			break;
		case "rOperationAudit":
			// These bodies must be boxed ints, or the unboxing cast throws.
			view.rFactionOperationAudit ((int)body);
			break;
		case "rGetFactionFightingState":
			view.rGetFactionFightingState ((int)body);
			break;
		case "rSalaryFaction":
			view.rSalary ((int)body);
			break;
		}
	}
}
