/*
 * Routes mount equipment notifications to the matching MountEquipProxy call, fetching the proxy
 * once on first use; "sEquipCompound" carries the index list sent by
 * MECompoundWindow.sendCompound.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

class MountEquipCommand : SimpleCommand
{
	private MountEquipProxy proxy;

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string name = notification.Name;
		object body = notification.Body;
		if (proxy == null)
		{
			proxy = Facade.RetrieveProxy(MountEquipProxy.NAME) as MountEquipProxy;
		}
		switch (name)
		{
			case "sMountEquipPanelInfo":
				proxy.sMountEquipPanelInfo();
				break;
			case "sPutUpEquip":
				proxy.sPutOnEquip(body);
				break;
			case "sGetOffEquip":
				proxy.sGetOffEquip(body);
				break;
			case "sEquipCompound":
				proxy.sEquipCompound(body);
				break;
		}
	}
}
