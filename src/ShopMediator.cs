/// <summary>
/// Ties one ShopWindow to PureMVC: it registers under NAME with the window as its view component.
/// It forwards shop list, buyback, money and pack notifications to the matching window method,
/// passing the notification body where the method takes one.
/// </summary>
public class ShopMediator : PureMVC.Patterns.Mediator {
	public const string NAME = "ShopMediator";
	
	public ShopMediator(object viewComponent):base(NAME, viewComponent){
	}

	/// <summary>
	/// The cast yields null if the view component is not a ShopWindow.
	/// </summary>
	public ShopWindow view{
		get { return this.ViewComponent as ShopWindow; }
	}

	/// <summary>
	/// Every notification that has a case below is listed here once, so each
	/// case can be reached.
	/// </summary>
	public override System.Collections.Generic.IList<string> ListNotificationInterests() {
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		list.Add("rGetShopInfo");        
		list.Add("rBuybackList");        
        list.Add("rBuybackOtherList");
		list.Add("UpdateMoney");
        list.Add("rPackSort");
        list.Add("RefreshPackItem");
        list.Add("rGetPackInfo");
        list.Add("onBagSelected");
        list.Add("packListItemInitFinish");
        list.Add("rBuyNpcShopItem");
		return list;
	}
	
	/// <summary>
	/// 接收通知事件
	/// </summary>
	public override void HandleNotification(PureMVC.Interfaces.INotification notification) {
        string name = notification.Name;
        object body = notification.Body;
		switch (name) {
		case "rGetShopInfo":
			view.setListData(body);
			break;
        // A buyback list also switches the window to the buyback tab. rBuybackOtherList only
        // replaces the listed items.
        case "rBuybackList":
            view.rBuyBackList(body);
	        break;
        case "rBuybackOtherList":
            view.setListData(body);
            break;
		case "UpdateMoney":
            view.setMoney();
	        break;
        case "rGetPackInfo":
            view.rGetPackInfo();
	        break;
        case "rPackSort":
            view.rPackSort();
	        break;
		case "RefreshPackItem":
            view.updateItems(body as UpdateVO);
			break;
        case "onBagSelected":
			// The body must be a boxed int, or the unboxing cast throws.
			view.updateSale((int)body);
			break;
        case "packListItemInitFinish":
            view.listItemInitOver();
            break;
        case "rBuyNpcShopItem":
            view.UpdateShopItem(body);
            break;
		}
	}
}
