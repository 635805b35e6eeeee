/*
 * Mediator that holds a NoticeWindow as its view component and registers interest in the
 * updateSingleItem notification.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using AssemblyCSharp;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class NoticeMediator:Mediator
	{
		public const string NAME="NoticeMediator";
    	public NoticeMediator(object ViewComponent) : base(NAME,ViewComponent)
        {
            
        }
   		public NoticeWindow getView()
   		{
   			   
   			// The as cast yields null when the view component is not a NoticeWindow.
   			return ViewComponent as NoticeWindow;
   		}
   		
   		public override System.Collections.Generic.IList<string> ListNotificationInterests()
   		{
   			IList<string> list = new List <string>();
   			
   			list.Add ("updateSingleItem");
   			
   			
   			return list;
   		}
   		public override void HandleNotification(PureMVC.Interfaces.INotification notification)
   		{
   			string NotifyName=notification.Name;
			object body =notification.Body;
			// Only rUpdateFashionTime has a case, and it takes no action.
			switch (NotifyName) {
			case "rUpdateFashionTime":
				break;
			 
			}
			
			
   		}

	}
}
