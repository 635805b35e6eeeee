using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the open box notifications here. The box ranking is ranking type 10002 of the
/// ranking list, whose reply RankingProxy hands to the window as "R_OPENBOX_RANK". The project
/// names no reply for the box info, the openings or the other ranking, so those names have no
/// case.
/// </summary>
public class OpenBoxCommond : SimpleCommand
{
	public override void Execute (INotification notification)
	{
		switch (notification.Name) {
		case "S_OPENBOX_RANK_S":
			Hashtable param = new Hashtable ();
			param.Add ("rankType", 10002);
			param.Add ("isFirstTime", 0);
			(Facade.RetrieveProxy (RankingProxy.NAME) as RankingProxy).sGetHangList (param);
			break;
		}
	}
}
