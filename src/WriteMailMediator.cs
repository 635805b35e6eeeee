/*
 * Mediator that forwards three notifications to the write-mail pane: an item being put in the
 * mail, a friend picked from the friend popup, and the send result. WriteMailPane registers it at
 * the end of OnStart and removes it by name in destroy.
 */
using UnityEngine;
using System.Collections ;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

public class WriteMailMediator : Mediator {
	public new const string NAME = "WriteMailMediator";

	// 构造函数
	public WriteMailMediator(object viewComponent ): base(NAME, viewComponent) {} 	
	/// <summary>
	/// Returns null when the view component is not a WriteMailPane.
	/// </summary>
	public WriteMailPane getView()
	{
		return ( ViewComponent as WriteMailPane);
	}	
	public override IList<string> ListNotificationInterests ()
	{
		IList<string> arr = new List<string>() ;
		arr.Add( "sClickFriendItem") ;
		arr.Add("rSendMail");
		arr.Add("sPutItemInMail");
		return arr ;
	}	
	public override void HandleNotification (  INotification notification )
	{
		string notificationName = notification.Name;
		object obj = notification.Body;
		switch (notificationName) {
		case "sPutItemInMail":
			getView().setItemMailNumber(obj);
			break;
		case "sClickFriendItem":
			// The friend popup serves other screens too. Only clicks from a popup opened by this
			// pane are handled: the popup is closed, then the friend's name is entered as
			// recipient.
			if(FriendPopup.WhichOneOpenMe=="writeMail"){
				FriendPopup.friendPopUp.destroy();
				getView().setSendMail(( obj as FriendVO ).name );
			}
			break;
		case "rSendMail":
			// The body is unboxed as an int, and the pane treats 1 as success.
			getView().retunWriteMail((int)obj);
			break;
		}
	}
	
}
