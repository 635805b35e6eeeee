/*
 * PureMVC mediator registered under NAME for a HunterWindow; getView returns the view cast to that
 * type, or null otherwise.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class HunterMediator : Mediator
{
     new public const string NAME = "HunterMediator";

     public HunterMediator(object viewComponent)
         : base(NAME, viewComponent)
    {

    }
     public HunterWindow getView()
     {
         return ViewComponent as HunterWindow;
     }

     /// <summary>
     /// A new list is built on each call with the two notification names this mediator subscribes
     /// to.
     /// </summary>
     public override IList<string> ListNotificationInterests()
     {
         var notificationInterests = new List<string>();

         notificationInterests.Add("rOtherPetMountInfo");
         notificationInterests.Add("rGetOtherInfo");

         return notificationInterests;
     }

     public override void HandleNotification(INotification notification)
     {
         string name = notification.Name;
         var body = notification.Body;
     }
}
