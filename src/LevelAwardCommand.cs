/*
 * Routes level-reward notifications to LevelAwardProxy: one requests reward info, the other claims
 * a reward.
 */
using PureMVC.Interfaces;
using Proto;
using PureMVC.Patterns;
using ProtoBuf;

/**
 * 等级奖励--命令
 * */
public class LevelAwardCommand : SimpleCommand
{
    private LevelAwardProxy proxy;
    public LevelAwardCommand()
    {
        proxy = Facade.RetrieveProxy(LevelAwardProxy.NAME) as LevelAwardProxy;
    }

    public override void Execute(INotification notification)
    {
        object obj = notification.Body;
        string key = notification.Name;
		switch (key) {
		case "s_GetLvAwardInfo":
			proxy.sGetLvAwardInfo();
			break;
		case "s_GetLvAward":
			// The body must be a boxed int, or this cast throws.
			proxy.sGetAward ((int)obj);
			break;
		}
    }

}
