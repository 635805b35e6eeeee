using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Wonderful activities window (module WonderActivityWindow): the activity info is asked for on
/// opening.
/// </summary>
public class WonderActivityWindow : Window
{
	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "WonderActivityWindow";
		AppFacade.getInstance().SendNotification("S_GetWonderActivityInfo");
	}
}
