/*
 * Connects QuenchingWindow to the facade. "TransEquipInfo" bodies go to PutIntoLeft and
 * "rQuenchingItem" replies go to rQuenchingItem. view casts the view component and gives null for
 * any other type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/*
 * 淬炼界面中介
 */ 
public class QuenchingMediator : Mediator
{
	public new const string NAME = "QuenchingMediator";
	public QuenchingMediator(System.Object viewComponent):base("QuenchingMediator",viewComponent)
	{
	}
	
	public QuenchingWindow view
	{
		get
		{
			return ViewComponent as QuenchingWindow;
		}
	}
	
	public override IList<string> ListNotificationInterests()
	{
		IList<string> list = new List<string>();
		list.Add("TransEquipInfo");
		list.Add("rQuenchingItem");
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		System.Object body = notification.Body;
		switch(name)
		{
		case "TransEquipInfo":
			view.PutIntoLeft(body);
			break;
		case "rQuenchingItem":
			view.rQuenchingItem(body);
			break;
		}
	}
}
