/*
 * Routes the "rFiveSelectPropeety" notification to the FiveElementsWindow it wraps. It registers
 * interest in that one name, and when the notification arrives it casts the body to
 * Proto.Proto80400929 and passes it to the window's setData. The view property re-casts
 * ViewComponent on each access and yields null for any other type.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FiveElementsMediator:Mediator
    {
        public FiveElementsWindow view {
			get{
				return ViewComponent as FiveElementsWindow;
			}
		}

        public const String NAME = "FiveElementsMediator";

        public FiveElementsMediator(String mediatorName = null, Component viewComponent = null) : base(mediatorName, viewComponent) { }

        public override IList<String> ListNotificationInterests()
        {
            List<String> alist = new List<String>();
			alist.Add("rFiveSelectPropeety");
            return alist;
        }

        public override void HandleNotification(INotification notification)
        {
            String name = notification.Name;
            object body = notification.Body;
            switch (name)
            {
				case "rFiveSelectPropeety":
					view.setData((Proto.Proto80400929)body);
					break;
            }
        }
    }
}
