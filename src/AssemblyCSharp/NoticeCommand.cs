/*
 * Routes two notification names to the NoticeProxy and passes the notification body through
 * unchanged; any other name does nothing. The proxy is looked up once, when the command is
 * constructed.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace AssemblyCSharp
{
	public class NoticeCommand : SimpleCommand
	{
		private NoticeProxy proxy;
		
		public NoticeCommand()
		{
			proxy = Facade.RetrieveProxy(NoticeProxy.NAME) as NoticeProxy;
		}
		
		public override void Execute(INotification notification)
		{
			object body = notification.Body;
			switch (notification.Name) {
			case "rUpdateFashionTime":
				proxy.rUpdateFashionTime(body);
				break;
			case "noticeIconOpen":
				proxy.noticeIconOpen(body);
				break;
			}
		}
	}
}
