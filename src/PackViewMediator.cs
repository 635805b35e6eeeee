/*
 * Registers with PureMVC under NAME and forwards six pack-related notifications to the
 * PackViewWindow it was built with, one view method per notification name.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
public class PackViewMediator : Mediator
	{
		public const string NAME = "PackViewMediator";
		public PackViewMediator(object viewComponent) : base(NAME, viewComponent)
		{
		}

		public PackViewWindow view
		{
			get
			{
				// The as-cast yields null if the view component is not a PackViewWindow, and every
				// case below would then throw.
				return ViewComponent as PackViewWindow;
			}
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> notes = new List<string>();
			notes.Add("rGetPackInfo");
			notes.Add("rPackSort");
			notes.Add("RefreshPackItem");
			notes.Add("UpdateMoney");
			notes.Add("onBagSelected");
			notes.Add("packListItemInitFinish");
			return notes;
		}

		public override void HandleNotification(INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;
			switch (name)
			{
			 	case "rGetPackInfo":
					view.rGetPackInfo();
					break;

				case "rPackSort":
					view.rPackSort();
					break;

				case "RefreshPackItem":
					// A body that is not an UpdateVO reaches updateItems as null.
					view.updateItems(body as UpdateVO);
					break;
				case "UpdateMoney":
					view.updateMoney();
					break;
				case "onBagSelected":
					// The body is unboxed directly, so anything but a boxed int throws
					// InvalidCastException.
					view.updateSale((int)body);
					break;
				case "packListItemInitFinish":
					view.listItemInitOver();
					break;
			}
		}

	}
