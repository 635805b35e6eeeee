/*
 * Routes each auction request notification to the AuctionProxy method of the same name and passes
 * the notification body through. The proxy is looked up once in the constructor, so AuctionProxy
 * must already be registered when the command is created. Names not listed are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
    public class AuctionCommand : SimpleCommand
    {
        private AuctionProxy proxy;

        public AuctionCommand()
        {
            this.proxy = Facade.RetrieveProxy(AuctionProxy.NAME) as AuctionProxy;
        }

        public override void Execute(INotification notification)
        {
            object body = notification.Body;
            switch (notification.Name)
            {
                case "sAuctionSearchInfo":
                    this.proxy.sAuctionSearchInfo(body);
                    break;

                case "sAuctionOnSale":
                    this.proxy.sAuctionOnSale(body);
                    break;

                case "sAuctionOnBuy":
                    this.proxy.sAuctionOnBuy(body);
                    break;

                case "sMyAuctionInfo":
                    // These two bodies must be boxed ints, since the cast is an unboxing
                    // conversion; the other requests take a Hashtable or no body.
                    this.proxy.sMyAuctionInfo((int)body);
                    break;

                case "sGetBackAuctionItem":
                    this.proxy.sGetBackAuctionItem((int)body);
                    break;

                case "sContinueAuctionItem":
                    this.proxy.sContinueAuctionItem(body);
                    break;

                case "sGetLastAuctionPrice":
                    this.proxy.sGetLastAuctionPrice(body);
                    break;

                case "sGetBackAllAuctionItem":
                    this.proxy.sGetBackAllAuctionItem();
                    break;
            }
        }
    }
}
