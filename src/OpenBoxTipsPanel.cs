using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Small notice of the box-opening activity (module OPEN_BOX_TIPS), with a button to the activity
/// window.
/// </summary>
public class OpenBoxTipsPanel : Window
{
	private Button goBtn;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		gameObject.name = "OPEN_BOX_TIPS";

		goBtn = UICreate.createButton(content, MyAlert.OK_STR, 0, 0, 125, 60, 24);
		goBtn.name = "goBtn";
		goBtn.setLocation(w / 2, 100 - h, -10);
		goBtn.onClick = onGo;
	}

	private void onGo(GameObject go)
	{
		destroy();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("OPENBOX", 0, ModuleParam.ACTION_AUTO));
	}
}
