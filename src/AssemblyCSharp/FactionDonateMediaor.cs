/*
 * PureMVC mediator that passes two notifications on to a FactionDonateWindow. "rFactionDonate"
 * makes the window refresh, and "rDonateLeft" calls the window method of the same name. The
 * notification body is read but never used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class  FactionDonateMediaor : Mediator
	{
		public new const string NAME = "FactionDonateMediaor";
		public FactionDonateMediaor(System.Object viewComponent ):base(FactionDonateMediaor.NAME, viewComponent)
		{
		}
		
		public FactionDonateWindow getView()
		{
			// The as cast gives null for any other view type, so both calls in HandleNotification
			// depend on a FactionDonateWindow having been passed to the constructor.
			return ViewComponent as FactionDonateWindow;
		}
		
		public override IList<string> ListNotificationInterests()
		{
			// A fresh list is built on each call, holding exactly the two names handled in the
			// switch below.
			IList<string> listenerLists =new List<string>();
			listenerLists.Add ("rFactionDonate");
			listenerLists.Add ("rDonateLeft");
			
			return listenerLists;
		}
		
		public override void HandleNotification(INotification notification)
		{
			string noteName = notification.Name;
			object _parameter_ = notification.Body;
			switch (noteName)
			{
			case "rFactionDonate":
				getView().refresh();
				break;
			case "rDonateLeft":
				getView().rDonateLeft();
				break;
			
			}
		}
		
		
	}
	
	
}
