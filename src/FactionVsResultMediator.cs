/*
 * Forwards "rPeakCombatResult" notifications to FactionVsResultWindow. The same notification
 * carries either an int match status, which goes to setResult, or a PTLeagueItem team, which goes
 * to setData.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class FactionVsResultMediator : Mediator {

	public new const string NAME = "FactionVsResultMediator";

	public FactionVsResultMediator (object viewComponent):base(FactionVsResultMediator.NAME, viewComponent)
	{
		
	}

	public FactionVsResultWindow view {
		get {
			
			return ViewComponent as FactionVsResultWindow;
		}
	}
	
	#region implemented abstract members of Mediator
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> msgList = new List<string> ();

		msgList.Add ("rPeakCombatResult");
		
		return msgList;
	}
	
	public override void  HandleNotification (INotification notification)
	{
		string noteName = notification.Name;
		object obj = notification.Body;
		
		switch (noteName) {
			
		case "rPeakCombatResult":
		{
				// A boxed int is sent through ToString and int.Parse, so the status reaches
				// setResult as a plain int. Any other body is cast to PTLeagueItem.
				if(obj is int)
				view.setResult(int.Parse(obj.ToString()));
				else
				view.setData(obj as Proto.PTLeagueItem);
			}
			break;
		}
	}
	#endregion

}
