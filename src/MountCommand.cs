/*
 * Routes mount notifications to the matching MountProxy request by notification name. The proxy is
 * looked up on the first Execute and kept in the field, and names that are not listed are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

public class MountCommand : SimpleCommand
{
	private MountProxy proxy;
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		if (proxy == null) {
			proxy = (MountProxy)Facade.RetrieveProxy (MountProxy.NAME);
		}
		
		// Bodies must match the casts, or the cast throws: an int for choosing, evolving and
		// selecting an illusion, and a Proto11400152 for S_PANEL_MONEY.
		switch (name) {
		//骑乘界面
		case "sGetMountInfo":
			proxy.sMountInfo ();
			break;
		//骑乘坐骑
		case "sSitonMount":
			proxy.sSitonMount ();
			break;
		//下坐骑
		case "sGetOffMount":
			proxy.sGetoffMount ();
			break;
		//选择坐骑
		case "sChooseMount":
			proxy.sChooseMount ((int)body);
			break;
		//进化坐骑
		case "sMountEvolution":
			proxy.sMountEvolution ((int)body);		
			break;
		// 钱包金额变动通知
		case "S_PANEL_MONEY":	
				proxy.sPanelMoney((Proto.Proto11400152)body);
			break;
		//皮肤界面
		case "sGetMounIllusion":
			proxy.sGetMountIllusionInfo ();
			break;
		// 选择皮肤
		case "sSelectMountIllusion":
			proxy.sSelectMountIllusion ((int)body);
			break;
		//皮肤解除
		case "sRelieveMountIllusion":
			proxy.sRelieveMountIllusion ();
			break;
		}
	}
}
