/*
 * A PureMVC command that maps each task notification name to the matching TaskProxy request. Most
 * bodies are converted with ToString and parsed as an int id. sDeliverTask also accepts a
 * List<int> carrying both of its arguments. updateTask and any unmatched name do nothing.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class TaskCommand : SimpleCommand
{

	public override void Execute (INotification notification)
	{
		object param = notification.Body;
		string type = notification.Name;
		TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
        List<int> _list;
        //根据消息名称，分别对不同消息作相应的处理
		switch (type)
		{
		case "updateTask":
				break;
		case "sTaskList":
				taskProxy.getTaskList();
				break;
		case "sNpcTaskList"://獲取NPC任務列表
				// Int32.Parse throws FormatException if the body's string form is not a number.
				taskProxy.getNpcTaskList(Int32.Parse(param.ToString()));
				break;
		case "sAcceptTask":
				taskProxy.acceptTask(Int32.Parse(param.ToString()));
				break;
		case "sAbandonTask":
				taskProxy.abandonTask(Int32.Parse(param.ToString()));
				break;
		case "sDeliverTask":
                // A List<int> body supplies both arguments from items 0 and 1. Any other body is
                // parsed as the id, with 0 as the second argument, e.g. "42" gives submitTask(42,
                // 0).
                _list = param as List<int>;
                if (_list == null)
                    taskProxy.submitTask(Int32.Parse(param.ToString()), 0);
                else
				    taskProxy.submitTask(_list[0],_list[1]);
				break;
		case "sFastFinish"://快速完成任务
				taskProxy.fastFinish(Int32.Parse(param.ToString()));
				break;
		case "dramaTaskFinish"://剧情任务完成
				taskProxy.finishDrama(Int32.Parse(param.ToString()));
				break;
        case "sChatTask" :
                taskProxy.sOpenChat();
                break;
        case "sOpenAuctionTask" :
                taskProxy.sOpenAuction();
                break;
        case "sLoopTaskInfo":
                taskProxy.sLoopTaskInfo();
                break;
        case "sTrialTaskInfo":
                taskProxy.sTrialTaskInfo();
                break;
        case "sLoopTaskState":
                taskProxy.sLoopTaskState();
                break;
        case "sRefreshStar" :
                taskProxy.sRefreshStar(Int32.Parse(param.ToString()));
                break;
        case "sTaskFinishAll" :
                taskProxy.sFinishAll();
                break;
        case "sTrialFinishAll":
                taskProxy.sFinishAllTrial();
                break;
        //情缘寻仙任务
        case "sQuartetTaskState":
                taskProxy.sQuartetTaskState();
                break;
             //情缘今日任务
             case "sQuartetTaskInfo":
                taskProxy.sQuartetTaskInfo();
                break;
             //使用情缘寻仙地图道具
             case "sUseQuartetMapGood":
                // The body is parsed as an int and passed to the proxy.
                taskProxy.sUseQuartetMapGood(Int32.Parse(param.ToString()));
                break;
              //情缘尝试直接挖掘
             case "sDigQuartetMap":
                taskProxy.sDigQuartetMap();
                break;
            //打开情缘神秘宝箱
             case "sOpenQuartetChest":
                taskProxy.sOpenQuartetChest();
                break;
        }
	}
}
