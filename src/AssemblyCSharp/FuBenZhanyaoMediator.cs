/*
 * Connects FuBenZhanyaoWindow to PureMVC notifications. It forwards chapter data, the starting
 * chapter number and chest award info to the window, and it destroys the window when the scene
 * changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;

namespace AssemblyCSharp 
{ 
    public class FuBenZhanyaoMediator : Mediator
    {
        public new const string NAME = "FuBenZhanyaoMediator";

        public FuBenZhanyaoMediator(Component viewComponent = null)
            : base(FuBenZhanyaoMediator.NAME, viewComponent)
        {

        }
        public FuBenZhanyaoWindow view
        {
            get { return ViewComponent as FuBenZhanyaoWindow; }
        }

        /// <summary>
        /// Only these four names reach HandleNotification; each one matches a case below.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> list = new List<string>();
            list.Add("rFubenZhanyao");
            list.Add("rFubenChapter");
            list.Add("rZhayaoAwardInfo");
            list.Add("rSceneChanged");
            return list;
        }
        public override void HandleNotification(INotification notification)
        {
            string name = notification.Name;
            object body = notification.Body;
            switch (name)
            {
                case "rFubenZhanyao":
                    // If the body is not a Proto50400909, the window receives null.
                    view.setData(body as Proto50400909);
                    break;
                case "rFubenChapter":
                    // The body is a chapter number. The window answers it by requesting that
                    // chapter's data.
                    view.showChapter(Convert.ToInt32(body));
                    break;
                case "rZhayaoAwardInfo":
                    view.awardInfo(body as Proto50400933);
                    break;
                case "rSceneChanged":
                    // The window's destroy also removes this mediator, so a scene change tears
                    // down both.
                    view.destroy();
                    break;
            }
        }
    }
}
