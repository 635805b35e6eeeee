/*
 * Routes two daily-task notifications to DailyTaskProxy. "SGetDailyTaskInfo" calls
 * sGetDailyTaskInfo, and "SGetDailyTaskReward" casts its body to int for sGetDailyTaskReward; any
 * other name is ignored. DailyTaskConfigObject only holds one task's fields and its reward items.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;
using UnityEngine;

public class DailyTaskCommand : SimpleCommand
{
	DailyTaskProxy proxy;
	public override void Execute(INotification notification)
	{
		if (proxy == null)
		{
			proxy = this.Facade.RetrieveProxy (DailyTaskProxy.NAME)as DailyTaskProxy;
		}	
		string name = notification.Name;
		object body = notification.Body;

		switch (name)
		{		
		case "SGetDailyTaskInfo":			
			proxy.sGetDailyTaskInfo ();
			break;
		case "SGetDailyTaskReward":			
			proxy.sGetDailyTaskReward ((int)body);
			break;
		} 

	}
}

/// <summary>
/// 写这个类只是看着方便一些
/// </summary>
public class DailyTaskConfigObject
{
	public int id;
	public int type;
	public string src;
	public string title;
	public string des;
	public Dictionary<string,ToolVO> rewardDict;
}
