/*
 * Passes scratch-card reply notifications to scratchCardWindow, casting each body to its proto
 * type before calling the matching window method.
 */
using System;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using AssemblyCSharp;

//中介
public class scratchCardMediator : Mediator
{

	public new const string NAME = "scratchCardMediator";
	public scratchCardMediator(System.Object viewComponent)
		:base(NAME, viewComponent)
	{
	}

	public scratchCardWindow view
	{
		get
		{
			// Returns null when the view component is not a scratchCardWindow.
			return this.ViewComponent as scratchCardWindow;
		}
	}
	
	// List all notifications this Mediator is interested in.
	// 描述中介感兴趣的消息
	public override IList<string> ListNotificationInterests()
	{
		List<string> interests = new List<string>();
		interests.Add("rGetScratchprizeInfo");
		interests.Add("rScratchPrize");
		interests.Add("rWinningInfo");
		interests.Add("rAllScratch");
		interests.Add("rGratisTiem");
		interests.Add("rChange");
		return interests;
	}
	
	//消息处理
	public override void HandleNotification(INotification notification)
	{
		String name = notification.Name;
		System.Object body = notification.Body;
		switch (name)
		{
		case "rGetScratchprizeInfo":
			// Bodies are cast with as, so a body of another type reaches the window as null.
			view.setData(body as Proto.Proto51403901);
			break;
		case "rScratchPrize":
			view.returnEvolution(body as Proto.Proto51403903);
			break;
		case "rAllScratch":
			view.returnALLBtnEvolution(body as Proto.Proto51403904);
			break;
		case "rChange":
			// The shuffle reply's body is not passed on, because returnTweenReset takes no
			// arguments.
			view.returnTweenReset();
			break;
		case "rGratisTiem":
			view.setGratisTiem(body as Proto.Proto80100124);
			break;
		case "rWinningInfo":
			view.setWinningListInfo(body as Proto.Proto80100122);
			break;
		default:
			break;
		}
	}
	
}
