using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the open box notifications here: the info and the openings go to OpenBoxProxy
/// (body: the activity id); the rankings are types 10002 (box opening) and 10001 (recharge
/// discount) of the ranking list, whose reply RankingProxy hands to the window as
/// "R_OPENBOX_RANK".
/// </summary>
public class OpenBoxCommond : SimpleCommand
{
	private OpenBoxProxy proxy;

	public override void Execute (INotification notification)
	{
		if (proxy == null) {
			proxy = Facade.RetrieveProxy (OpenBoxProxy.NAME) as OpenBoxProxy;
		}

		switch (notification.Name) {
		case "S_OPENBOX_INFO":
			proxy.sOpenBoxInfo ((int)notification.Body);
			break;
		case "S_OPENBOX_REWARD":
			proxy.sOpenBoxReward ((int)notification.Body);
			break;
		case "S_OPENBOX_REWARD2":
			proxy.sOpenBoxReward2 ((int)notification.Body);
			break;
		case "S_OPENBOX_MULTIREWARD":
			proxy.sOpenBoxMultiReward ((int)notification.Body);
			break;
		case "S_OPENBOX_RANK_S":
			sGetRank (10002);
			break;
		case "S_OPENBOX_RANK_C":
			sGetRank (10001);
			break;
		}
	}

	private void sGetRank (int rankType)
	{
		Hashtable param = new Hashtable ();
		param.Add ("rankType", rankType);
		param.Add ("isFirstTime", 0);
		(Facade.RetrieveProxy (RankingProxy.NAME) as RankingProxy).sGetHangList (param);
	}
}
