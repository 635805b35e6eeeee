/*
 * Routes three notifications to AchievementWindow. The achievement table from AchievementProxy
 * becomes the category data. A category click carries the category as an int body and reloads the
 * list for it. An award reply only removes the claim button's effect, because the proxy follows it
 * with a fresh info table.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the achievement replies and the type clicks to AchievementWindow.
/// </summary>
public class AchievementMediator : Mediator
{
	public new const string NAME = "AchievementMediator";

	public AchievementMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public AchievementWindow view {
		get { return ViewComponent as AchievementWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetAchievementInfo");
		list.Add ("clickAchievement_Type_List");
		list.Add ("rGetAchievementAward");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetAchievementInfo":
			view.setTypeData (body);
			break;
		case "clickAchievement_Type_List":
			// The body must be a boxed int, or the cast throws.
			view.setListData ((int)body, true);
			break;
		case "rGetAchievementAward":
			view.removeEffect ();
			break;
		}
	}
}
