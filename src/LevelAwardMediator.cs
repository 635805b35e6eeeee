/*
 * Links LevelAwardWindow to the level reward notifications. r_GetLvAwardInfo passes the reward
 * list to SetData, and r_GetLvAward passes the claimed level to rGetAward. The casts expect the
 * bodies that LevelAwardProxy sends: a List<ProtoLvlReward> and an int.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;


public class LevelAwardMediator:PureMVC.Patterns.Mediator
{
	public new const string NAME = "LevelAwardMediator";

	public LevelAwardMediator(object viewComponent):base(NAME,viewComponent)
	{

	}


	public LevelAwardWindow getView()
	{
		return (ViewComponent as LevelAwardWindow);
	}


	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string>();
		list.Add("r_GetLvAwardInfo");
		list.Add("r_GetLvAward");

		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch(name)
		{
		case "r_GetLvAwardInfo":
			getView().SetData((List<ProtoLvlReward>)body);
			break;
		case "r_GetLvAward":
			getView().rGetAward((int)body);
			break;
		}
	}
}
