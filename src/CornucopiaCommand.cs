/*
 * Maps each cornucopia notification name to the CornucopiaProxy method that sends that request,
 * and ignores any other name.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the cornucopia dungeon's requests to CornucopiaProxy.
/// </summary>
public class CornucopiaCommand : SimpleCommand
{
	private CornucopiaProxy proxy;

	public override void Execute (INotification notification)
	{
		// The proxy is looked up on the first Execute and kept for later calls.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (CornucopiaProxy.NAME) as CornucopiaProxy;
		}

		switch (notification.Name) {
		case "sChooseCor":
			proxy.sChooseCor ();
			break;
		case "sBeginGameCor":
			proxy.sBeginGameCor ();
			break;
		case "sCorResult":
			proxy.sCorResult ();
			break;
		case "sEnterGameCor":
			proxy.sEnterGameCor ();
			break;
		case "sRewardCor":
			proxy.sRewardCor ();
			break;
		case "sCorRank":
			proxy.sCorRank ();
			break;
		}
	}
}
