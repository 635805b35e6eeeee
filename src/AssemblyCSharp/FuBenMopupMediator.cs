/*
 * PureMVC mediator for FuBenMopupWindow. It lists three notifications, but HandleNotification acts
 * only on "rFubenMopupInfo" and passes its body, cast to Proto51401201, to the window's setData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;
using System.Collections;

namespace AssemblyCSharp
{
	public class FuBenMopupMediator :Mediator
	{
		public new const string NAME = "FuBenMopupMediator";

		public FuBenMopupMediator(string mediatorName = null, Component viewComponent = null)
			:base (mediatorName, viewComponent)
		{
		}
		
		public FuBenMopupWindow view {
			get {
				// Null when the view component is not a FuBenMopupWindow.
				return ViewComponent as FuBenMopupWindow;
			}
		}
		
		//监听消息
		public override IList<string> ListNotificationInterests ()
		{
			IList<string> list = new List<string> ();
			list.Add ("rFubenMopupInfo");
			list.Add ("rFubenMopup");
			list.Add ("rMopupLeftTimes");
			return list;
		}
		
		public override void HandleNotification (INotification notification)
		{
			var name = notification.Name;
			var data = notification.Body;
			switch (name)
			{
			case "rFubenMopupInfo":
				view.setData (data as Proto51401201);
				break;
			}
		}
	}
}
