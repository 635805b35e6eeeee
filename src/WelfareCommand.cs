/*
 * Maps nine welfare request names to WelfareProxy calls. Only the two experience-restore requests
 * and the gift-code request pass a body on, and the proxy casts it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the welfare requests to WelfareProxy. "sGetActivityAward" is mapped here first, then
/// to ServingActivityCommand, which keeps it.
/// </summary>
public class WelfareCommand : SimpleCommand
{
	private WelfareProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (WelfareProxy.NAME) as WelfareProxy;
		}

		switch (name) {
		case "sGetWelfareItems":
			proxy.sGetWelfareItems ();
			break;
		case "sGetWelfare":
			proxy.sGetWelfare ();
			break;
		case "sGetWelfareIndex":
			proxy.sGetWelfareIndex ();
			break;
		case "sGetActivityData":
			proxy.sGetActivityData ();
			break;
		case "sGetAllExpRestoreInfo":
			proxy.sGetAllExpRestoreInfo ();
			break;
		// For one restore the proxy reads the body as a ProtoExpRestore. For all restores it
		// unboxes an int type.
		case "sGetOneExpRestore":
			proxy.sGetOneExpRestore (body);
			break;
		case "sGetAllExpRestore":
			proxy.sGetAllExpRestore (body);
			break;
		case "sGetGiftPackList":
			proxy.sGetGiftPackList ();
			break;
		// The body should be the code string. Anything else reaches the request as a null code.
		case "sGetGiftByCode":
			proxy.sGetGiftByCode (body);
			break;
		}
	}
}
