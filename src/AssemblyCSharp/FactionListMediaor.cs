/*
 * Connects FactionListWindow to the facade. The Hashtable body of "rFactionList" is passed to the
 * window's setData, and "rJoinInFaction" makes the window clear the applied state of its cells
 * through unapply.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class FactionListMediaor : Mediator
	{
		public new const string NAME = "FactionListMediaor";

		public FactionListMediaor ( object viewComponent )
			: base(NAME, viewComponent)
		{ 
		}

		public new FactionListWindow getView ()
		{
			return ViewComponent as FactionListWindow;
		}

		public override IList<string> ListNotificationInterests ()
		{
			List<string> list = new List<string> ();
			list.Add ("rFactionList");
			list.Add ("rJoinInFaction");
			return list;

		}

		public override void HandleNotification (INotification notification)
		{
			string name = notification.Name;
			object body = notification.Body;
			
			switch (name)//处理监听到的事件
			{

			case "rFactionList":
				getView().setData((Hashtable)body);
				break;

			case "rJoinInFaction":
				getView().unapply();
				break;
				
			}
		}
		
	}
	
}
