/*
 * Forwards seven pack notifications to the PackWindow it wraps, one window method per name. view
 * casts the view component anew on each access, so it is null when that component is not a
 * PackWindow. Only UpdateBodyEquip reads the body per entry; RefreshPackItem hands the whole
 * UpdateVO over.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Routes the pack notifications to PackWindow.
	/// </summary>
	public class PackMediator : Mediator
	{
		public new const string NAME = "PackMediator";

		public PackMediator (object viewComponent) : base (NAME, viewComponent)
		{
		}

		public PackWindow view {
			get { return ViewComponent as PackWindow; }
		}

		/// <summary>
		/// PureMVC registers the mediator for these names, and HandleNotification needs a case for
		/// each of them.
		/// </summary>
		public override IList<string> ListNotificationInterests ()
		{
			List<string> list = new List<string> ();
			list.Add ("rGetPackInfo");
			list.Add ("packListItemInitFinish");
			list.Add ("RefreshPackItem");
			list.Add ("rGetPackCellOpenInfo");
			list.Add ("rOpenPackCell");
			list.Add ("UpdateMoney");
			list.Add ("UpdateBodyEquip");
			return list;
		}

		public override void HandleNotification (INotification notification)
		{
			object body = notification.Body;
			switch (notification.Name) {
			case "rGetPackInfo":
				view.rGetPackInfo ();
				break;
			case "packListItemInitFinish":
				view.listItemInitOver ();
				break;
			case "RefreshPackItem":
				view.updateItems (body as UpdateVO);
				break;
			case "rGetPackCellOpenInfo":
				view.rGetPackCellOpenInfo (body);
				break;
			case "rOpenPackCell":
				view.rOpenPackCell ();
				break;
			case "UpdateMoney":
				view.updateMoney ();
				break;
			case "UpdateBodyEquip":
				// PlayerInfoCommand has already put the change into the worn equipment.
				foreach (PackUpdateVO item in (body as UpdateVO).uList) {
					// The body must be an UpdateVO. Each changed slot is refreshed on its own, by
					// its index.
					view.updateEquip (item.index);
				}
				break;
			}
		}
	}
}
