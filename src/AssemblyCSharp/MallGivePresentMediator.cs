/*
 * Connects the present-giving window to PureMVC notifications. A money update refreshes its total
 * price. A clicked friend item and a friend-lookup reply both pass their body on as the gift
 * target.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class MallGivePresentMediator : Mediator
	{
		public new const string NAME ="MallGivePresentMediator";
		
		public MallGivePresentMediator(object viewComponent) : base(NAME, viewComponent)
		{
		}
		
		public MallGivePresentWindow view {get{return ViewComponent as MallGivePresentWindow;}}
		
		public override IList<string> ListNotificationInterests()
		{
			List<string> list = new List<string>();			
			list.Add("UpdateMoney");
			list.Add("sClickFriendItem");
			list.Add("rFindFriendInfo");
			
			return list;
		}

		public override void HandleNotification(INotification notification)
		{
			var type = notification.Name;
			var data = notification.Body;
			switch (type)
			{
			//总金额
			case "UpdateMoney":
					view.setTotalPrice();
					break;
			//设置给谁礼物
			case "sClickFriendItem":
					view.setTargetName(data);
					break;
			// A friend-lookup reply is handled the same way as a click, so its body must be
			// something setTargetName accepts.
			case "rFindFriendInfo":
					view.setTargetName(data);
					break;
			}
		}
	}
}
