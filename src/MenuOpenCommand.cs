// The project's own command of "menuOpen": opens, closes or toggles the window of a ModuleConfig key (ModuleParam: type, index, action, targetPos).
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using AssemblyCSharp;

public class MenuOpenCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		ModuleParam param = notification.Body as ModuleParam;
		if (param == null)
			return;
		// a window is made only to be opened
		Popup win = ModuleConfig.getInstance ().getModule (param.type, param.action != ModuleParam.ACTION_CLOSE);
		if (win == null)
			return;
		// the window's object is named after its key: the popup and its closing look it up by it
		win.gameObject.name = param.type;
		bool open = param.action == ModuleParam.ACTION_OPEN || (param.action == ModuleParam.ACTION_AUTO && !win.isShow);
		if (open) {
			win.setTargetPos (param.targetPos);
			win.show (param.index);
		} else if (win.isShow) {
			win.destroy ();
		}
	}
}
