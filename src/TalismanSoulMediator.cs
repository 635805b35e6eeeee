/*
 * Links TalismanSoulWindow to the notification bus: it registers for five notifications and passes
 * each body to the matching window method.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;

	public class TalismanSoulMediator: Mediator
	{
		public const string NAME = "TalismanSoulMediator";

		public TalismanSoulMediator (object viewComponent) : base (TalismanSoulMediator.NAME, viewComponent)
		{
		}


		public TalismanSoulWindow view
		{
			// Null when the view component is not a TalismanSoulWindow.
			get{ return this.ViewComponent as TalismanSoulWindow;}
		}

        public override IList<string> ListNotificationInterests()
        {
            IList<string> list = new List<string>();

            list.Add("ClickTalisman");
            list.Add("rGetTalismanSoulInfo");
            list.Add("rActivityTalismanSoul");
            list.Add("rSoulTalisman");

            list.Add("rChangeTalisman");
            return list;
        }

        public override void HandleNotification(INotification notification)
        {
            string name = notification.Name;
            object body = notification.Body;
            
            switch (name)
            {
                case "ClickTalisman":
                    // The body is cast with as, so a body that is not a TalismanVo arrives as
                    // null.
                    this.view.SetData(body as TalismanVo);
                    break;
                case "rActivityTalismanSoul":   //激活成功
                    this.view.ActivityTalisman(body as TalismanVo);

                    break;
                case "rGetTalismanSoulInfo":   //获取
                    // The talisman info list arrives as a List of objects, which the window turns
                    // into its list.
                    this.view.SetListData(body as List<object>);
                    break;
                case "rSoulTalisman":    //升级/刻印
                    // The raw body goes to the window unchanged after an upgrade or engrave.
                    this.view.UpdateData(body);

                    break;

                case "rChangeTalisman":   //洗炼
                    // The unboxing cast throws unless the body is a boxed bool.
                    this.view.ChangeBtnState((bool)body);
                    break;
            }
        }
	}
