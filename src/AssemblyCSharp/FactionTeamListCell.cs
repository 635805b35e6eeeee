/*
 * Renders one row of a team list. createChildren lays out a background strip, five centered column
 * labels (team name, leader, force, server and member count) and a view button. setData fills the
 * columns from a ProtoTravelTeam. The button sends two notifications: one opens the team-info
 * module and one requests details for this row's team.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp{
	public class FactionTeamListCell : DragListCell
	{
		UILabel lblName;
		UILabel lblLeader;
		UILabel lblServerName;
		UILabel lblBattle;
		UILabel lblNum;
		protected override void createChildren ()
		{
			base.createChildren ();

			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","baseBoard","uiatlas"),0,0).SetDimensions(1023,38);
			lblName = UICreate.createNormalLabel(gameObject,"",0,0,200,30,20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-423,0,-1);

			lblLeader = UICreate.createNormalLabel(gameObject,"",0,0,200,30,20);
			lblLeader.pivot = UIWidget.Pivot.Center;
			lblLeader.transform.localPosition = new Vector3 (-238,0,-1);

			lblBattle = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (-46,0,-1);

			lblServerName = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblServerName.pivot = UIWidget.Pivot.Center;
			lblServerName.transform.localPosition = new Vector3 (115,0,-1);

			lblNum = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblNum.pivot = UIWidget.Pivot.Center;
			lblNum.transform.localPosition = new Vector3 (276,0,-1);

			// The view button is a sprite with a click handler. Depth 1 keeps it above the
			// background strip, and its caption is a child label.
			var btnInfo = UICreate.createUISprite (gameObject, "chatInput", 440, 0, onInfo);
			btnInfo.depth = 1;
			btnInfo.SetDimensions (84, 34);
			UICreate.createNormalLabel (btnInfo.gameObject, "查 看", -21, 8, 100, 30, 20);

		}

		private void onInfo(GameObject g)
		{
			// The module is opened first and the team-info request follows. The team id is read
			// from the cell's data field, so that field must hold a ProtoTravelTeam when the
			// button is clicked.
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("peakVsTeamInfo",0,ModuleParam.ACTION_AUTO));
			AppFacade.getInstance().SendNotification ("sPeakTeamInfo",(data as ProtoTravelTeam).team_id);
		}

		/// <summary>
		/// Every column is overwritten on each call, so no text carries over from earlier data.
		/// </summary>
		protected override void setData (object obj)
		{
			ProtoTravelTeam vo = obj as ProtoTravelTeam;

			lblName.text = vo.team_name;
			lblLeader.text = vo.leader_name;
			lblBattle.text = vo.team_force.ToString();
			lblServerName.text = vo.server_name;
			lblNum.text = vo.teamer_amount.ToString();
		}
	}
}
