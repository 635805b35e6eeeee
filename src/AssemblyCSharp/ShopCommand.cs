/*
 * Routes PureMVC shop notifications by name to the matching ShopProxy request, casting the body as
 * each request needs. The proxy is looked up once, in the constructor; unmatched names do nothing.
 */
namespace AssemblyCSharp
{
	public class ShopCommand : PureMVC.Patterns.SimpleCommand
	{
		private ShopProxy proxy;
		
		public ShopCommand ()
		{
			proxy = (this.Facade.RetrieveProxy(ShopProxy.NAME)as ShopProxy);
		}

		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			object obj = notification.Body;
			switch( notification.Name )
			{
			case "sGetShopInfo":
				proxy.sGetShopInfo((int)obj);
				break;
					
			case "sShopBuy": 
			   proxy.sShopBuy(obj);
			   break;
			
			case "sBuyback":
			   proxy.sBuyback((int)obj);
			   break;
			   
			case "sBuybackList":
			   proxy.sBuybackList();
			   break;
			   
			case "sGetNpcShopInfo":
			   proxy.sGetNpcShopInfo((int)obj);
			   break;
			   
			case "sBuyNpcShopItem":
			   proxy.sBuyNpcShopItem(obj);
			   break;
			
			// Each case casts the body itself: int for ids, string here, uncast for buy requests.
			// A body of another type throws InvalidCastException.
			case "sShopItemPrice":
                proxy.sMallItemPrice((string)obj);
				break;

			case "sFactionSiegeBuy":
				proxy.sFactionSiegeBuy(obj);
				break;
			}
		}
	}
}
