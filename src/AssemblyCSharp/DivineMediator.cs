/*
 * Connects DivineWindow to the facade: it subscribes to the divine notifications and forwards each
 * to a refresh method on the view, passing the notification body along only for showOwnItemEffect.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	
	public class DivineMediator:Mediator
	{
		public new const string NAME = "DivineMediator";
		
		public DivineMediator (object viewComponent):base(NAME, viewComponent)
		{
		
		}
		
		/// <summary>
		/// Returns null if the view component is not a DivineWindow, which would make every handler
		/// below fail.
		/// </summary>
		public DivineWindow getView
		{
			get{return ViewComponent as DivineWindow;}
		}

		/// <summary>
		/// A name handled in HandleNotification but missing from this list is never delivered, so
		/// both must change together.
		/// </summary>
		public override IList<string> ListNotificationInterests ()
		{
			IList<string> list = new List<string>();
			list.Add("refreshPanelList");
			list.Add("refreshPanelCost");
            list.Add("divineOpenMode");
            list.Add("refreshChallengeList");
			list.Add("refreshMessageList");
			list.Add("refreshUnusualList");
			list.Add("showOwnItemEffect");
			list.Add("showOwnItemEffectFirstTime");
			list.Add("disableDivineButtons");
			list.Add("enableDivineButtons");
			list.Add("UpdateMoney");

			return list;
		}
		
		public override void HandleNotification (PureMVC.Interfaces.INotification notification)
		{
			string name = notification.Name;
			System.Object data = notification.Body; 
			switch(name)
			{
                case "divineOpenMode":
                    getView.InitUIByMode();
                    break;
				case "refreshPanelList":
					getView.setPanelData();							
					break;
				// A money update and a cost refresh redraw the same cost display.
				case "refreshPanelCost":
				case "UpdateMoney":
					getView.setPanelCostData();							
					break;
                case "refreshChallengeList":
                    getView.setChallengeData();
                    break;
				case "refreshMessageList":
					getView.refreshMessageList();
					break;
				case "refreshUnusualList":
					getView.setUnusualPanelData();
					break;
				case "showOwnItemEffect":
					// The body must be a boxed int; a null or any other type throws on this cast.
					getView.showOwnItemEffect((int)data);
					break;
				case "showOwnItemEffectFirstTime":
					getView.showOwnItemEffectFirstTime();
					break;
				case "disableDivineButtons":
					getView.disableDivineButtons();
					break;
				case "enableDivineButtons":
					getView.enableDivineButtons();
					break;
			}
		}
	}
}
