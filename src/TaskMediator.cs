/*
 * Defines a PureMVC mediator under NAME that takes no notifications; HandleNotification reads the
 * name and body and acts on neither.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class TaskMediator : Mediator {
    new public const string NAME = "TaskMediator";
	
    public TaskMediator(string mediatorName = null, UnityEngine.Object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    /// <summary>
    /// 已经有的对外发送的消息
    /// </summary>
    /// <returns></returns>
	override
	public IList<string> ListNotificationInterests()
	{
		// An empty list means PureMVC delivers no notifications to this mediator.
		return new List<string>();
	}
	
	override
	public void HandleNotification(INotification notification)
	{
		string nType = notification.Name;
        object body = notification.Body;
	}
}
