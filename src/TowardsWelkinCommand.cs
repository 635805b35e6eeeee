/*
 * Routes TowardsWelkin request notifications to the matching proxy method, passing the
 * notification body where the call takes one. Unknown names are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TowardsWelkinCommand : SimpleCommand
{
	private TowardsWelkinProxy proxy;

	public TowardsWelkinCommand(){
		// The proxy is looked up once, when the command is built, so it must be registered before
		// then.
		proxy = Facade.RetrieveProxy (TowardsWelkinProxy.NAME) as TowardsWelkinProxy;
	}

	public override void Execute (INotification notification)
	{
		object obj = notification.Body;
		string name = notification.Name;

		switch (name) {
		case "s_EnterTowardsWelkin":
			proxy.sEnterTowardsWelkin();
			break;

		case "s_GetVotePanelInfo":{
				proxy.sGetVoteInfo(obj);
			}
			break;

		case "s_Vote":{
				proxy.sVote(obj);
			}
			break;

		case "s_GetWelkinRankInfo":
			proxy.sGetRankingInfo();
			break;

		case "s_AskWatch":
			proxy.SAskWatch (obj);
			break;
		}
	}
}
