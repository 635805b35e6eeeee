/*
 * Links a download-reward window to the notification system. The mediator subscribes to two
 * notification names and forwards each one to its view. The reward state is passed on as an int,
 * and the other name triggers a state refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class UpdateReBgMediaor : Mediator
	{
		public new const string NAME = "UpdateReBgMediaor";

		public UpdateReBgMediaor(object viewComponent) : base(NAME, viewComponent)
		{
		}

		public UpdateReBgWindow getView()
		{
			return ViewComponent as UpdateReBgWindow;
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> list = new List<string>();
			list.Add("rResourceRewardState");
			list.Add("RupdateState");
			return list;
		}
		
		public override void HandleNotification(INotification notification)
		{
			string name=notification.Name;
			object data=notification.Body;
			switch(name)
			{
				case "rResourceRewardState":
					getView().rInfo((int)data);
					break;
				case "RupdateState":
					getView().refreshState();
					break;
			}
		}
	}
}
