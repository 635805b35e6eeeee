/*
 * Turns five arena notifications into calls on AreaWindow. Most carry nothing, because AreaProxy
 * has already written the new values into AreaUtil. The cost of buying more times arrives as an
 * int body, and a streak arrives as a DoubleKillVo, which AreaProxy sends only while the arena
 * window is shown.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Routes the arena replies to AreaWindow.
/// </summary>
public class AreaMediator : Mediator
{
	public new const string NAME = "AreaMediator";

	public AreaMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	public AreaWindow view {
		get { return ViewComponent as AreaWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rGetAreaInfo");
		list.Add ("rGetAreaTimeMoney");
		list.Add ("rGetAreaTime");
		list.Add ("rGetAreaCoolTime");
		list.Add ("rAreaDoubleKillInfo");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name) {
		case "rGetAreaInfo":
			view.rAreaInfo ();
			break;
		case "rGetAreaTimeMoney":
			// The body is the gold price from the reply and must be a boxed int.
			view.rByTimeMoneyInfo ((int)body);
			break;
		case "rGetAreaTime":
			view.rByTime ();
			break;
		case "rGetAreaCoolTime":
			view.rClearCoolTime ();
			break;
		case "rAreaDoubleKillInfo":
			view.rDoubleKillInfo (body as DoubleKillVo);
			break;
		}
	}
}
