/*
 * PureMVC command that turns the "sMemberClubInfo" notification into a server request through
 * MemberClubProxy. It looks the proxy up by name on first use and keeps it, and it ignores every
 * other notification name.
 */
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MemberClubCommand : SimpleCommand
{
	private MemberClubProxy proxy;

	public override void Execute(INotification notification)
	{
		base.Execute(notification);
		string name = notification.Name;
		object body = notification.Body;
		// The proxy is looked up once and cached, so it must already be registered when the first
		// notification arrives.
		if (this.proxy == null)
		{
			this.proxy = base.Facade.RetrieveProxy(MemberClubProxy.NAME) as MemberClubProxy;
		}
		string notificationName = name;
		if (notificationName != null)
		{
			if (!(notificationName == "sMemberClubInfo"))
			{
				return;
			}
			this.proxy.sMemberClubInfo();
		}
	}
}
