/*
 * Connects SpanRankWindow to PureMVC notifications. It listens for rank info and activity info and
 * passes each body to the window, cast to its proto type. A body of any other type reaches the
 * window as null.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SpanRankMediator : Mediator
{
	public new const string NAME = "SpanRankMediator";

	public SpanRankMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public SpanRankWindow view {
		get { return ViewComponent as SpanRankWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		var iList = new List<string>();
		iList.Add("rSpanRankInfo");
		iList.Add("rSpanActivityInfo");
		
		return iList;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;

		switch (name)
		{
		case "rSpanRankInfo"://排行榜信息
			view.setPage(body as Proto50100041);
			break;
        case "rSpanActivityInfo":
            view.setActData(body as Proto50100042);
            break;
		}
	}
}
