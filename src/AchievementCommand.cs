using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the achievement info and award requests to AchievementProxy.
/// </summary>
public class AchievementCommand : SimpleCommand
{
	private AchievementProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (AchievementProxy.NAME) as AchievementProxy;
		}

		switch (notification.Name) {
		case "sGetAchievementInfo":
			proxy.sGetAchievementInfo ();
			break;
		case "sGetAchievementAward":
			proxy.sGetAchievementAward (notification.Body);
			break;
		}
	}
}
