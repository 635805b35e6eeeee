/*
 * Routes team notifications to FuBenTeamWindow. Team info refreshes the team, prepare updates
 * change ready states, left-times lists go to setLeftTimes, and a scene change destroys the
 * window. A dungeon switch is applied only for a player who is in a team and is not its leader.
 */
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	public class FuBenTeamMediator:PureMVC.Patterns.Mediator
	{
		public const string NAME = "FuBenTeamMediator";
		
		public FuBenTeamMediator (object viewComponent = null):base("FuBenTeamMediator",viewComponent)
		{
		}
		
		public FuBenTeamWindow view{
			get { return ViewComponent as FuBenTeamWindow; }
		}

        public override IList<string> ListNotificationInterests()
        {
            List<string> list = new List<string>();   
            list.Add("rTeamInfo");                  
            list.Add("rFubenPrepareUpdate");
            list.Add("rFubenSwitch");
			list.Add("rSceneChanged");
			list.Add("rTeamLeftTimes");
            return list;
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            string handleCMD = notification.Name;
            object body = notification.Body;

			switch (handleCMD)
			{
			case "rTeamInfo":
				view.updateTeam ();
				break;
			case "rFubenPrepareUpdate":
				view.updateState(body as Proto80100404);
				break;
			case "rFubenSwitch":
				if(PlayerData.getInstance().data.teamVo!=null && PlayerData.getInstance().data.teamVo.hasTeam){
					if(!PlayerData.getInstance().data.teamVo.isLeager){
						FuBenTeamWindow.selectedId = int.Parse(body.ToString());
						// The body is the dungeon id as text and grade is its fourth digit:
						// "1002305" gives selectedId 1002305 and grade 2, so the text needs at
						// least four characters.
						FuBenTeamWindow.grade = int.Parse(body.ToString().Substring(3,1));
						view.changeFuben2(int.Parse(body.ToString()));
					}
				}
				break;
			case "rSceneChanged":
				view.destroy();
				break;
			case "rTeamLeftTimes":
				view.setLeftTimes(body as List<ProtoFBUseTimes>);
				break;
			}
        }
	}
}
