/*
 * Hands six faction fighting notifications to the FactionFightingWindow it was built with:
 * rOpenFactionFightingWindow feeds setUIData, the two list replies pass their bodies on, and the
 * rest carry no data.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Routes the faction fighting replies of FactionFightingProxy to FactionFightingWindow.
	/// </summary>
	public class FactionFightingMediator : Mediator
	{
		public new const string NAME = "FactionFightingMediator";

		public FactionFightingMediator (object viewComponent) : base (NAME, viewComponent)
		{
		}

		public FactionFightingWindow view {
			// Null when the view component is not a FactionFightingWindow, and then every handler
			// below throws.
			get { return ViewComponent as FactionFightingWindow; }
		}

		public override IList<string> ListNotificationInterests ()
		{
			// Each name handled below must be listed here, or PureMVC never delivers it.
			List<string> list = new List<string> ();
			list.Add ("rRegisterFactionFighting");
			list.Add ("rGetFactionFightingAward");
			list.Add ("rGetFactionFightingPlayerList");
			list.Add ("rGetFactionFightingFactionList");
			list.Add ("rOpenFactionFightingWindow");
			list.Add ("onFactionFightingResultListNoti");
			return list;
		}

		public override void HandleNotification (INotification notification)
		{
			object body = notification.Body;
			switch (notification.Name) {
			case "rRegisterFactionFighting":
				view.rRegisterFactionFighting ();
				break;
			case "rGetFactionFightingAward":
				view.rGetFactionFightingAward ();
				break;
			case "rGetFactionFightingPlayerList":
				view.rGetFactionFightingPlayerList (body);
				break;
			case "rGetFactionFightingFactionList":
				view.rGetFactionFightingFactionList (body);
				break;
			case "rOpenFactionFightingWindow":
				view.setUIData (body);
				break;
			case "onFactionFightingResultListNoti":
				view.onFactionFightingResultListNoti ();
				break;
			}
		}
	}
}
