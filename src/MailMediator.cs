/*
 * Bridges mail notifications to the MailWindow view and registers six notification names.
 * "rMailDetailInfo" opens the read popup with a MailInfoVO, and "rSubmitAttachment" asks an open
 * ReadMailPane to request its data again. Delete and list replies redraw the list for the current
 * tab. Registered names without a case fall through and do nothing.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class MailMediator : PureMVC.Patterns.Mediator  
{
	public new const string NAME = "MailMediator";
	
	public MailMediator(object viewComponent):base(NAME,viewComponent)//构造函数
	{
		
	}

	public MailWindow getView()
	{
		
		return ViewComponent as MailWindow;
	}
	
	public override IList<string> ListNotificationInterests()//设置界面感兴趣消息
	{
		List<string> notificationList = new List<string>();
		notificationList.Add("rMailDetailInfo");
		notificationList.Add("rDeleteMail");
		notificationList.Add("rSubmitAllAttachment");
		notificationList.Add("rSubmitAttachment");
		notificationList.Add("haveNewMail");
		notificationList.Add("rMailList");

		return notificationList;
	}

	public override void HandleNotification(PureMVC.Interfaces.INotification notification)
	{
		string notificationName = notification.Name;
		object body = notification.Body;
		switch (notificationName)
		{
		case "rMailDetailInfo":
			getView().OpenReadMailPopUp(body as MailInfoVO);
			break;
		case "rSubmitAttachment":
			if(ReadMailPane.isOpened)
			{
				ReadMailPane.getInstance().requestInfoAgain();
			}
			break;
		case "rDeleteMail":
		case "rMailList":
			refreashData();
			break;
		default:
			break;
		}

	}

	/**
	 * 列表刷新 
	 * 
	 */
	private void refreashData()
	{
		// The tab name picks which MailDataCenter list is shown, and an unrecognised or missing
		// tab name falls back to all mail.
		switch(MailDataCenter.currentTabName)
		{
		case "all":
			getView().addNewMessage(MailDataCenter.allMail, 0);
			break;
		case "haveRead":
			getView().addNewMessage(MailDataCenter.haveRead, 0);
			break;
		case "unRead":
			getView().addNewMessage(MailDataCenter.noRead, 0);
			break;
		default:
			getView().addNewMessage (MailDataCenter.allMail, 0);
			break;
		}
	}
}
