/*
 * Connects a FactionSiegeStoreWindow to the PureMVC notification bus. It subscribes to three
 * notifications and passes each body to the matching window method: a full item list replaces the
 * grid, a single updated item refreshes its cell, and a money change rereads the player's
 * balances. The window creates and registers this mediator in OnStart and removes it in destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

namespace AssemblyCSharp
{

    public class FactionSiegeStoreMediator : Mediator
    {
        public new const string NAME = "FactionSiegeStoreMediator";

        public FactionSiegeStoreMediator(object viewComponent)
            : base(NAME, viewComponent)
        {

        }

        /// <summary>
        /// Returns null when the view component is not a FactionSiegeStoreWindow, and none of the
        /// handlers below check for that.
        /// </summary>
        public FactionSiegeStoreWindow getView()
        {
            return this.ViewComponent as FactionSiegeStoreWindow;
        }


        public override IList<string> ListNotificationInterests()
        {
            List<string> attentionList = new List<string>();
            attentionList.Add("rGetFactionSiegeStoreInfo");
            attentionList.Add("UpdateMoney");
            attentionList.Add("rItemData");
            return attentionList;
        }


        public override void HandleNotification(INotification notification)
        {
            String notificationName = notification.Name;
            System.Object body = notification.Body;

            switch (notificationName)
            {
                case "rGetFactionSiegeStoreInfo":
                    {
                        getView().setListData(body);
                    } break;
                case "UpdateMoney": 
                    {
                        getView().setMoney();
                    } break;
                case "rItemData":
                    {
                        getView().setSingleData(body);
                    }
                    break;
                // Any name outside the three listed above goes to the base Mediator handler.
                default:
                    base.HandleNotification(notification);
                    break;
            }
        }
    }
}
