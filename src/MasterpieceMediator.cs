/*
 * Subscribes MasterpieceWindow to four proxy replies and two tip notifications, then hands each
 * body to the window method for it: the info body goes in untyped, the upgrade body as
 * ProtoFairyAct, and the wear and drug replies as unboxed ints.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the masterpiece replies of MasterpieceProxy, and the talent and soul tips that MainPanel
/// tells, to MasterpieceWindow.
/// </summary>
public class MasterpieceMediator : Mediator
{
	public new const string NAME = "MasterpieceMediator";

	public MasterpieceMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public MasterpieceWindow view {
		get { return ViewComponent as MasterpieceWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rMasterPieceInfo");
		list.Add ("rUpgradeMasterpiece");
		list.Add ("rWearMasterpiece");
		list.Add ("rUseTalentDrug");
		list.Add ("showMasterpieceTalentTips");
		list.Add ("showMasterpieceSoulTips");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rMasterPieceInfo":
			// Passed on untyped, so the window decides how to read the info body.
			view.setData (body);
			break;
		case "rUpgradeMasterpiece":
			view.rUpgrade (body as ProtoFairyAct);
			break;
		case "rWearMasterpiece":
			// The cast throws if the body is not a boxed int, so the sender has to post the number
			// itself.
			view.rWear ((int)body);
			break;
		case "rUseTalentDrug":
			view.refreshTalentDrug ((int)body);
			break;
		case "showMasterpieceTalentTips":
			view.ShowTalentTips ();
			break;
		case "showMasterpieceSoulTips":
			view.ShowSoulTips ();
			break;
		}
	}
}
