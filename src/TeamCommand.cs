/*
 * TeamProxy is looked up the first time Execute runs and kept in a field. Each of six notification
 * names then calls the matching proxy method with the body, and any other name does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Forwards the team requests to TeamProxy.
/// </summary>
public class TeamCommand : SimpleCommand
{
	private TeamProxy proxy;

	public override void Execute (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		// If TeamProxy is not registered, the field stays null, the lookup is repeated on the next
		// call, and the switch throws.
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (TeamProxy.NAME) as TeamProxy;
		}

		switch (name) {
		case "sTeamInfo":
			proxy.sTeamInfo ();
			break;
		case "sCreateTeam":
			proxy.sCreateTeam (body);
			break;
		case "sTeamOut":
			proxy.sTeamOut (body);
			break;
		case "sExitTeam":
			proxy.sExitTeam ();
			break;
		case "sInviteToTeam":
			proxy.sInviteToTeam (body);
			break;
		case "sApplyToTeam":
			proxy.sApplyToTeam (body);
			break;
		}
	}
}
