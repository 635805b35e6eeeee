/*
 * Connects the panic-buying window to PureMVC notifications. Registered with the window as its
 * view, it listens only for "rPanicInfo" and passes the message body to the window's setData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
    public class PanicBuyingMediator : Mediator
    {
        public new const string NAME = "PanicBuyingMediator";

        public PanicBuyingMediator(string mediatorName = null, Component viewComponent = null)
            : base(mediatorName, viewComponent)
        {
        }

        /// <summary>
        /// Null when the view component is not a PanicBuyingWindow.
        /// </summary>
        public PanicBuyingWindow view
        {
            get { return ViewComponent as PanicBuyingWindow; }
        }

        public override IList<string> ListNotificationInterests()
        {
            var ret = new List<string>();
            ret.Add("rPanicInfo");
            return ret;
        }

        public override void HandleNotification(INotification notification)
        {

            string type = notification.Name;
            object body = notification.Body;

            switch (type)
            {
                case "rPanicInfo":
                    // The body is cast to Proto50101301; a body of any other type reaches setData
                    // as null.
                    view.setData(body as Proto50101301);
                    break;
            }
        }



    }
}
