using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// AppFacade maps the setting, announcement and hooking notifications here. The settings are kept
/// on the phone (SettingData), so their request is answered from there, a frame later as a reply
/// would come (the setting panel builds its shield boxes on its next frame), and a change is sent to
/// the server too; the hook settings are kept by the server (SettingProxy); the hooking state goes
/// to the main screen's hook icon.
/// </summary>
public class SettingCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		switch (notification.Name) {
		case "sEditSetting":
			(Facade.RetrieveProxy (SettingProxy.NAME) as SettingProxy).sEditSetting (notification.Body);
			break;
		case "sHookingInfo":
			(Facade.RetrieveProxy (SettingProxy.NAME) as SettingProxy).sHookingInfo ();
			break;
		case "sEditHookingInfo":
			(Facade.RetrieveProxy (SettingProxy.NAME) as SettingProxy).sEditHookingInfo ();
			break;
		case "sSettingInfo":
			FrameTimerManager.getInstance ("default").add (2, 1, onSettingInfo);
			break;
		case "sStartHooking":
			SendNotification ("changeHookStates", true);
			break;
		case "sStopHooking":
			SendNotification ("changeHookStates", false);
			break;
		}
	}

	private static void onSettingInfo ()
	{
		AppFacade.getInstance ().SendNotification ("rSettingInfo", SettingData.getInstance ().VoData);
	}
}
