/*
 * Routes two request notifications to the sacrifice proxy, which is fetched on first use.
 * "sSacrificeBallInfoReq" passes its int body and "sSacrificeResultInfoReq" passes its
 * SacrificeSendVO body; other names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SacrificeCommand : SimpleCommand
{
	private SacrificePorxy proxy;

	public override void Execute(INotification notification)
	{
		if (this.proxy == null)
		{
			this.proxy = (base.Facade.RetrieveProxy(SacrificePorxy.NAME) as SacrificePorxy);
		}
		string name = notification.Name;
		object body = notification.Body;
		string notificationName = name;
		if (notificationName != null)
		{
			if (!(notificationName == "sSacrificeBallInfoReq"))
			{
				if (notificationName != "sSacrificeResultInfoReq")
				{
					return;
				}
				this.proxy.sBallSacrifice(body as SacrificeSendVO);
			}
			else
			{
				// The unboxing cast throws unless the body is a boxed int.
				this.proxy.sBallInfo((int)body);
			}
		}
	}
}
