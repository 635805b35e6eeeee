/*
 * Passes the two list notifications to the panel: the "GET_EQUIP_ON_BODY" body goes to
 * SetBodyEquipData and the "GET_EQUIP_ON_PACK" body to SetPackEquipData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PlayerEquipMediator : Mediator
{
	public new const string NAME = "PlayerEquipMediator"; // Mediator 的名称
	

	//构造函数
	public PlayerEquipMediator( object viewComponent ) : base( NAME, viewComponent )
	{
	}


	//自定义属性，指向 MediatorView 的实例
	public PlayerEquipPanel view
	{
		// The "as" cast gives null if the view component is not a PlayerEquipPanel.
		get { return base.ViewComponent as PlayerEquipPanel; }
	}


	//获取Mediator 要处理的消息
	public override IList<string> ListNotificationInterests()
	{
		//实现消息列表
		var messages = new List<string>
		{
            "GET_EQUIP_ON_BODY",
            "GET_EQUIP_ON_PACK"
		};
		return messages;
	}


	//处理接收到消息
	public override void HandleNotification( INotification notification )
	{

		string notificationName = notification.Name;
		object body = notification.Body;


		// Names not in the interest list are ignored.
		switch (notificationName)
		{
            case "GET_EQUIP_ON_BODY":
                this.view.SetBodyEquipData(body);
                break;
            case "GET_EQUIP_ON_PACK":
                this.view.SetPackEquipData(body);
                break;
		}

	}
}
