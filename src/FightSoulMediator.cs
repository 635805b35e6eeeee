/*
 * Connects FightSoulWindow to notifications. Server replies rFightSoulInfo, rFightSoulRefine and
 * rFightSoulUpgrade go to setData, refine and upgrade. Panel events sent by ElementImage and
 * FightSoulImage go to selectElement, refreshFightSoulPanel and allSelectOrNot.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using System.Collections.Generic;

public class FightSoulMediator : Mediator
{
	public new const string NAME = "FightSoulMediator";

	public FightSoulWindow view => ViewComponent as FightSoulWindow;

	public FightSoulMediator(object viewComponent)
		: base("FightSoulMediator", viewComponent)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rFightSoulInfo");
		list.Add("rFightSoulRefine");
		list.Add("rFightSoulUpgrade");
		list.Add("sSelectFightSoul");
		list.Add("refreshFightSoulPanel");
		list.Add("refreshFSSelectState");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		// Bodies cast with as arrive as null on a type mismatch, while refreshFSSelectState
		// unboxes a bool and throws on any other body.
		switch (name)
		{
		case "rFightSoulInfo":
			view.setData(body as Proto51403410);
			break;
		case "rFightSoulRefine":
			view.refine(body as Proto51403411);
			break;
		case "rFightSoulUpgrade":
			view.upgrade(body as Proto51403412);
			break;
		case "sSelectFightSoul":
			view.selectElement(body as ProtoFairyAct);
			break;
		case "refreshFightSoulPanel":
			view.refreshFightSoulPanel();
			break;
		case "refreshFSSelectState":
			view.allSelectOrNot((bool)body);
			break;
		}
	}
}
