/*
 * Hands four notifications to IntensifyWindow: the equipment chosen, the two replies republished
 * by IntensifyProxy, and pack changes.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the intensify replies, the picked equipment and the pack updates to IntensifyWindow.
/// </summary>
public class IntensifyMediator : Mediator
{
	public new const string NAME = "IntensifyMediator";

	public IntensifyMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// The cast gives null when the view component is not an IntensifyWindow, so every handler
	/// below needs that window type.
	/// </summary>
	public IntensifyWindow view {
		get { return ViewComponent as IntensifyWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("TransEquipInfo");
		list.Add ("rGetIntensifyEquipInfo");
		list.Add ("rIntensifyEquip");
		list.Add ("RefreshPackItem");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "TransEquipInfo":
			view.setEquipData (body);
			break;
		case "rGetIntensifyEquipInfo":
			view.rGetIntensifyEquipInfo (body);
			break;
		case "rIntensifyEquip":
			view.rIntensifyEquip (body);
			break;
		// A pack change only prompts updateMaterial, and its body is not passed on.
		case "RefreshPackItem":
			view.updateMaterial ();
			break;
		}
	}
}
