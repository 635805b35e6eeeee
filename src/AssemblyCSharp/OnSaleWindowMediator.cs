/*
 * Connects the on-sale window to the PureMVC facade. It listens only for the rGetLastAuctionPrice
 * reply and passes that notification's body to the window's setLastPrice, which then fills in the
 * form.
 */
using System;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	public class OnSaleWindowMediator : Mediator
	{
		public new const string NAME = "OnSaleWindowMediator";
		public OnSaleWindowMediator (System.Object viewComponent):base(NAME,viewComponent)
		{
		}
		
		/// <summary>
		/// Casts the registered view component, and gives null if that component is not an
		/// OnSaleWindow.
		/// </summary>
		public OnSaleWindow view {
			get {
				return ViewComponent as OnSaleWindow;
			}
		}
		
		override public IList<string> ListNotificationInterests ()
		{
			List<string> notes = new List<string> ();
			notes.Add("rGetLastAuctionPrice");
			return notes;
		}

		override public void HandleNotification (INotification notification)
		{
			string noteName = notification.Name;
			System.Object data = notification.Body;
			switch (noteName) {
			case "rGetLastAuctionPrice":
				view.setLastPrice (data);
				break;
			}
		}
	}
}
