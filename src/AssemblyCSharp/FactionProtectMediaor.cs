/*
 * Mediator for a FactionProtectWindow. It subscribes only to "rFactionProtectWinInfo" and passes
 * that notification's body, cast to a Hashtable, to the window's rInfo.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections;
using UnityEngine;
namespace AssemblyCSharp
{
	public class FactionProtectMediaor : Mediator
	{
		public new const string NAME = "FactionProtectMediaor";
		public FactionProtectMediaor(System.Object viewComponent):base(NAME, viewComponent)
		{
		}
		public FactionProtectWindow getView()
		{
			return ViewComponent as FactionProtectWindow ;
		}
		public override IList<string> ListNotificationInterests()
		{
			List<string> arr = new List<string>();
			arr.Add("rFactionProtectWinInfo");
			return arr;
		}
		public override void HandleNotification(INotification notification)
		{
			string name = notification.Name;
			System.Object body = notification.Body;
			switch(name)
			{
			case "rFactionProtectWinInfo":
				// The cast throws InvalidCastException if a sender posts any other body type.
				// getView returns null if the view component is not a FactionProtectWindow.
				getView().rInfo((Hashtable)body);
				break;
			}
		}
	}
}
