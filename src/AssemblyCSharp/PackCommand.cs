using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Forwards pack requests to PackProxy, and keeps PackListUtil in step with the pack lists and
	/// item updates that PackProxy sends.
	/// </summary>
	public class PackCommand : SimpleCommand
	{
		private PackProxy proxy;

		public override void Execute (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;

			if (proxy == null) {
				proxy = Facade.RetrieveProxy (PackProxy.NAME) as PackProxy;
			}

			switch (name) {
			case "sGetPackInfo":
				proxy.sGetPackInfo ((int)body);
				break;
			case "sGetPackCellOpenInfo":
				proxy.sGetPackCellOpenInfo (body);
				break;
			case "sOpenPackCell":
				proxy.sOpenPackCell (body);
				break;
			case "sPackSort":
				proxy.sPackSort ((int)body);
				break;
			case "sUsePackItem":
				proxy.sUsePackItem (body);
				break;
			case "sSellItem":
				proxy.sSellItem (body);
				break;
			case "sDropPackItem":
				proxy.sDropPackItem (body);
				break;
			case "sSaleAllItem":
				proxy.sSellAll ();
				break;
			case "sGetDailInfo":
				proxy.sGetDailInfo ((int)body);
				break;
			case "sUseDail":
				proxy.sUseDail ((int)body);
				break;
			case "sChangeRoleNameByCard":
				// The body is the list {card index, new name}.
				List<string> param = body as List<string>;
				proxy.changeRoleName (int.Parse (param [0]), param [1]);
				break;
			case "sOpenPackItemTips":
				proxy.sOpenPackItemTips ((int)body);
				break;
			case "UpdatePackList":
				// The whole bag: PackProxy sends rGetPackInfo right after, so the list is in place by
				// then.
				Hashtable obj = body as Hashtable;
				PackListUtil.getInstance ().setDataProvides ((int)obj ["packCount"], obj ["itemList"] as List<PackUpdateVO>);
				break;
			case "UpdatePackItem":
				PackListUtil.getInstance ().update (body as UpdateVO);
				SendNotification ("RefreshPackItem", body);
				break;
			}
		}
	}
}
