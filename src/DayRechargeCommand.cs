using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the daily and accrual recharge requests to DayRechargeProxy. "DRRGetReward", also
/// mapped here, is the proxy's own notice that the rewards' states came; the window and the main
/// screen take it, so it asks the server for nothing.
/// </summary>
public class DayRechargeCommand : SimpleCommand
{
	private DayRechargeProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (DayRechargeProxy.NAME) as DayRechargeProxy;
		}

		switch (notification.Name) {
		case "DRSGetRewardInfo":
			proxy.sGetRewardInfo ();
			break;
		case "DRSGetReward":
			proxy.sGetReward ((int)notification.Body);
			break;
		case "sAccrualRecharge":
			proxy.sAccrualRecharge ();
			break;
		}
	}
}
