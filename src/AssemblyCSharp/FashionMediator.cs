/*
 * Passes fashion and title notifications to a FashionWindow. It subscribes to twelve notification
 * names, and the switch has one case for each. Every case casts the body to the type the matching
 * window method takes and calls that method directly. There is no default case, so any other name
 * does nothing here.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Proto;
using System.Collections;

namespace AssemblyCSharp
{
    public class FashionMediator : Mediator
    {
        public new const string NAME = "FashionMediator";

        public FashionMediator(object viewComponent) : base(NAME, viewComponent)
        {

        }

        /// <summary>
        /// Returns null when the view component is not a FashionWindow, and every case below would
        /// then throw because none check for it.
        /// </summary>
        public FashionWindow getView()
        {
            return this.ViewComponent as FashionWindow;
        }


        /// <summary>
        /// Every name here needs a case in HandleNotification, and every case needs its name here.
        /// A name present in only one of the two is never handled.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> attentionList = new List<string>();
            attentionList.Add("updateSingleItem");
            attentionList.Add("showSelectedFashion");
            attentionList.Add("sFashionInfo");
            attentionList.Add("refreshFashionItem");
            attentionList.Add("refreshTitleList");
            attentionList.Add("setCurrentTitle");
            attentionList.Add("setCurrentTitleImage");
            attentionList.Add("updateTitleProp");
            attentionList.Add("showPanelBg");
            attentionList.Add("setSelectFashionVo");
            attentionList.Add("disableProPanel");
            attentionList.Add("updateFashionLevel");
            return attentionList;
        }


        public override void HandleNotification(INotification notification)
        {
                String notificationName = notification.Name;
                System.Object body = notification.Body;
                switch (notificationName)
                {
                    case "updateFashionLevel":
                        getView().updateFashionLevel(body);
                        break;
                    case "showSelectedFashion":
                        getView().showSelectedFashion((ToolVO)body);
                        break;
                    case "sFashionInfo":
                        // The Hashtable is passed along as is; its keys are read by the window,
                        // not here.
                        getView().returnFashionInfo((Hashtable)body);
                        break;
                    case "updateSingleItem":
                        getView().rUpdateItem((string)body);
                        break;
                    case "refreshFashionItem":
                        // This case and disableProPanel unbox value types, so the body must be a
                        // boxed int or bool respectively. A null body throws
                        // NullReferenceException.
                        getView().reFreshBodyFashion((int)body);
                        break;
                    case "refreshTitleList":
                        getView().refreshTitleList((Hashtable)body);
                        break;
                    case "setCurrentTitle":
                        getView().setCurrentTitle((TitleVo)body);
                        break;
                    case "setCurrentTitleImage":
                        getView().setCurrentTitleImage((TitleVo)body);
                        break;

                    case "updateTitleProp":
                        // This case and showPanelBg call ToString, so any body type works, but a
                        // null body throws.
                        getView().updateTitleProp(body.ToString());
                        break;
                    case "showPanelBg":
                        getView().showPanelBg(body.ToString());
                        break;
                    case "setSelectFashionVo":
                        getView().setSelectFashionVo((ToolVO)body);
                        break;
                    case "disableProPanel":
                        getView().disableProPanel((bool)body);
                        break;
                }
            }
        }
    }
