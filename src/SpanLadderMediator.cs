/*
 * Forwards span ladder replies and two fight notices to SpanLadderWindow, casting each body to the
 * proto type that the matching view method takes; both info replies share rMyInfo.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;

/// <summary>
/// Routes the span ladder replies to the panels of SpanLadderWindow.
/// </summary>
public class SpanLadderMediator : Mediator
{
	public new const string NAME = "SpanLadderMediator";

	public SpanLadderMediator (object viewComponent) : base (NAME, viewComponent)
	{
	}

	/// <summary>
	/// as gives null when the view component is not a SpanLadderWindow.
	/// </summary>
	public SpanLadderWindow view {
		get { return ViewComponent as SpanLadderWindow; }
	}

	public override IList<string> ListNotificationInterests ()
	{
		List<string> list = new List<string> ();
		list.Add ("rSpanLadderInfo");
		list.Add ("rSpanLadderMyInfo");
		list.Add ("rSpanLadderAward");
		list.Add ("rSpanLadderRanking");
		list.Add ("rSpanLadderDrawAward");
		list.Add ("rSpanLadderMatch");
		list.Add ("rSpanLadderHistory");
		list.Add ("spanLadderFightFinish");
		list.Add ("spanLadderMatchFailed");
		return list;
	}

	public override void HandleNotification (INotification notification)
	{
		// A body of another type reaches the view as null, since each cast uses as.
		object body = notification.Body;
		switch (notification.Name) {
		// Both info names carry a Proto50102000, so both go to rMyInfo.
		case "rSpanLadderInfo":
			view.rMyInfo (body as Proto50102000);
			break;
		case "rSpanLadderMyInfo":
			view.rMyInfo (body as Proto50102000);
			break;
		case "rSpanLadderAward":
			view.rAward (body as Proto50102002);
			break;
		case "rSpanLadderRanking":
			view.rRanking (body as Proto50102001);
			break;
		case "rSpanLadderDrawAward":
			view.rDrawAward (body as Proto50102003);
			break;
		case "rSpanLadderMatch":
			view.rMatch (body as Proto50102004);
			break;
		case "rSpanLadderHistory":
			view.rHistroy (body as Proto50102006);
			break;
		// The two fight notices pass no body to the view.
		case "spanLadderFightFinish":
			view.fightFinish ();
			break;
		case "spanLadderMatchFailed":
			view.matchFailed ();
			break;
		}
	}
}
