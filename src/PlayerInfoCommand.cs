using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// Keeps the worn equipment (PlayerData's equipList, by slot) in step with the lists and updates of
/// pack type 1 that PackProxy sends, asks PlayerInfoProxy for the role's properties and to wear or
/// take off equipment, and PlayerProxy for a random role name. Nothing sends the details, battle
/// mode and slaughter requests.
/// </summary>
public class PlayerInfoCommand : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		Dictionary<int, EquipVO> equipList = PlayerData.getInstance ().data.equipList;

		switch (notification.Name) {
		case "UpdateBodyEquipList":
			Hashtable obj = notification.Body as Hashtable;
			equipList.Clear ();
			foreach (PackUpdateVO item in obj ["itemList"] as List<PackUpdateVO>) {
				EquipVO vo = PackListUtil.getInstance ().getVoByPackUpdateVO (item) as EquipVO;
				if (vo != null)
					equipList [item.index] = vo;
			}
			break;
		case "UpdateBodyEquip":
			UpdateVO update = notification.Body as UpdateVO;
			foreach (PackUpdateVO item in update.uList) {
				if (update.type == UpdateConfig.DEL) {
					equipList.Remove (item.index);
				} else {
					EquipVO vo = PackListUtil.getInstance ().getVoByPackUpdateVO (item) as EquipVO;
					if (vo != null)
						equipList [item.index] = vo;
				}
			}
			break;
		case "sGetPlayerPropertyInfo":
			(Facade.RetrieveProxy (PlayerInfoProxy.NAME) as PlayerInfoProxy).sGetPlayerPropertyInfo ();
			break;
		case "sGetonEquip":
			(Facade.RetrieveProxy (PlayerInfoProxy.NAME) as PlayerInfoProxy).sGetonEquip (notification.Body);
			break;
		case "sGetoffEquip":
			(Facade.RetrieveProxy (PlayerInfoProxy.NAME) as PlayerInfoProxy).sGetoffEquip (notification.Body);
			break;
		case "sGetPlayerRandomName":
			(Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy).getRandomName ();
			break;
		}
	}
}
