/*
 * Finds IntensifyProxy on the first call and keeps it, then passes the body of the two request
 * notifications to it unchanged. Other names do nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the equipment intensify requests to IntensifyProxy.
/// </summary>
public class IntensifyCommand : SimpleCommand
{
	private IntensifyProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		if (proxy == null) {
			proxy = Facade.RetrieveProxy (IntensifyProxy.NAME) as IntensifyProxy;
		}

		switch (name) {
		case "sGetIntensifyEquipInfo":
			proxy.sGetIntensifyEquipInfo (body);
			break;
		case "sIntensifyEquip":
			proxy.sIntensifyEquip (body);
			break;
		}
	}
}
