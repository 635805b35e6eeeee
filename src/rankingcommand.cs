/*
 * Routes ranking notifications to the RankingProxy fetched at construction. "sGetRankList" passes
 * its body to sGetHangList, and "sSetRankingModel" casts its body to RankInfoVO for
 * sGetSingleInfo.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RankingCommand : SimpleCommand
{
    private RankingProxy proxy;
    //构造函数
    public RankingCommand()
    {
        proxy = Facade.RetrieveProxy(RankingProxy.NAME) as RankingProxy;
    }

    public override void Execute(INotification notification)
    {
        object v = notification.Body;
        switch (notification.Name)
        {
            case "sGetRankList":            	
			proxy.sGetHangList(v);
			break;
            case "sSetRankingModel":
            proxy.sGetSingleInfo(v as RankInfoVO);
            break;
        }
    }
}
