/*
 * Hears only "rNpcTaskList" and hands its body, cast to a list of TaskVO, to the popup's
 * setTaskList; a body of another type reaches the popup as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Hands the NPC's task list from TaskProxy to NpcTalkPopup.
/// </summary>
public class NpcTalkMediator : Mediator
{
	public NpcTalkMediator (string mediatorName, object viewComponent) : base (mediatorName, viewComponent)
	{
	}

	/// <summary>
	/// Null when the view component is not an NpcTalkPopup.
	/// </summary>
	public NpcTalkPopup view {
		get { return ViewComponent as NpcTalkPopup; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rNpcTaskList");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
		case "rNpcTaskList":
			view.setTaskList (notification.Body as List<TaskVO>);
			break;
		}
	}
}
