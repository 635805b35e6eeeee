/*
 * Listens for auction reply and tab-click notifications and forwards each one to the matching
 * AuctionWindow method. Replies that change the player's own listings (withdraw one, withdraw all,
 * put on sale) all lead to the same MyRefreshList call, while a successful purchase refreshes the
 * browse list.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class AuctionMediator : Mediator
    {
        public new const string NAME = "AuctionMediator";

        public AuctionMediator(object viewComponent) : base(AuctionMediator.NAME, viewComponent)
        {
        }

        /// <summary>
        /// Uses an as-cast, so it is null when the view component is not an AuctionWindow.
        /// </summary>
        public AuctionWindow view
        {
            get
            {
                return (this.ViewComponent as AuctionWindow);
            }
        }

        /// <summary>
        /// Only names in this list reach HandleNotification; a reply sent under any other name is
        /// not seen here.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> list = new List<string>();
            list.Add("rAuctionSearchInfo");
            list.Add("rAuctionOnBuy");
            list.Add("ClickAuctionMainType");
            list.Add("ClickAuctionSubType");
            list.Add("rMyAuctionInfo");
            list.Add("rGetBackAuctionItem");
            list.Add("rAuctionOnSale");
            list.Add("rGetBackAllAuctionItem");
            return list;
        }

        public override void HandleNotification(INotification notification)
        {
            string name = notification.Name;
            object body = notification.Body;
            switch (name)
            {
                case "rAuctionSearchInfo":
                    this.view.setListData(body);
                    break;

                case "rAuctionOnBuy":
                    this.view.refreshList();
                    break;

                case "ClickAuctionMainType":
                    this.view.OnChangeMainType(body);
                    break;

                case "ClickAuctionSubType":
                    this.view.OnSubTypeClick();
                    break;

                case "rMyAuctionInfo":
                    this.view.setMyListData(body);
                    break;

                case "rGetBackAuctionItem":
                case "rGetBackAllAuctionItem":
                case "rAuctionOnSale":
                    this.view.MyRefreshList();
                    break;
            }
        }
    }
}
