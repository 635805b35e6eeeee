/*
 * Forwards loop-task notifications to its LoopTaskWindow: rLoopTaskInfo passes the body as a
 * Proto.Proto51400344 to setData, and rDeliverTask calls awardResult with no data.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;

public class LoopTaskMediaor : PureMVC.Patterns.Mediator
{

	public new const string NAME = "LoopTaskMediaor";
	
	public LoopTaskMediaor(object viewComponent) : base(NAME, viewComponent)
	{
	}
	
	public LoopTaskWindow getView()
	{
		return ViewComponent as LoopTaskWindow;
	}
	
	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		
		// Names added here must match the cases in HandleNotification; a name listed without a
		// case is ignored.
		list.Add("rLoopTaskInfo");
        list.Add("rDeliverTask");
		
		return list;
	}
	
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		object body = notification.Body;
		
		switch(name)
		{
		case "rLoopTaskInfo":
			getView().setData(body as Proto.Proto51400344);
			break;
			
		case "rDeliverTask":
			getView().awardResult();
			break;
		}
		
	}
	
}
