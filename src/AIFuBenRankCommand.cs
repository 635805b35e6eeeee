using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the AI dungeon's ranking and reward requests to AIFuBenRankProxy; the body is the
/// ranking's flag (0 single runs, 1 teams).
/// </summary>
public class AIFuBenRankCommand : SimpleCommand
{
	private AIFuBenRankProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (AIFuBenRankProxy.NAME) as AIFuBenRankProxy;
		}

		switch (notification.Name) {
		case "S_AIFUBEN_RANKDATA":
			proxy.sRankData ((int)notification.Body);
			break;
		case "S_AIFUBEN_REWARD":
			proxy.sReward ((int)notification.Body);
			break;
		}
	}
}
