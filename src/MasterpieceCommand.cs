/*
 * Maps each masterpiece notification name to the matching MasterpieceProxy request, passing the
 * notification body through where the request takes one; a name not listed does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards masterpiece requests to MasterpieceProxy.
/// </summary>
public class MasterpieceCommand : SimpleCommand
{
	private MasterpieceProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		// The proxy is looked up once and kept for later calls on the same command.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (MasterpieceProxy.NAME) as MasterpieceProxy;
		}

		switch (name) {
		case "sMasterPieceInfo":
			proxy.sMasterpieceInfo ();
			break;
		case "sUpgradeMasterpiece":
			proxy.sUpgradeMasterpiece (body);
			break;
		case "sWearMasterpiece":
			proxy.sWearMasterpiece (body);
			break;
		case "sUseTalentDrug":
			proxy.useTalentDrug ();
			break;
		case "sMasterpieceSoul":
			proxy.sUpgradeMasterpieceSoul (body);
			break;
		}
	}
}
