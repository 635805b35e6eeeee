/*
 * Shows one row of the other-teams list from a ProtoTravelTeam: name, leader, force, server and
 * member count. An info button first opens the team-info module and then requests that team's
 * details by team id, both through AppFacade notifications.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class OtherTeamListCell:DragListCell
	{
		private UILabel lblName;
		private UILabel lblLeader;
		private UILabel lblServerName;
		private UILabel lblBattle;
		private UILabel lblNum;

		protected override void createChildren ()
		{
			base.createChildren ();
			
		    // The base board covers the whole 1094-wide row, and the labels sit in front of it at
		    // z -1.
		    UISprite bg = UICreate.createUISprite(gameObject, "baseBoard", 0, 0, null, null);
		    bg.SetDimensions(1094, 42);

            lblName = UICreate.createNormalLabel (gameObject, "", 0, 0, 200, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-423, 0, -1);
			lblLeader = UICreate.createNormalLabel (gameObject, "", 0, 0, 200, 30, 20);
			lblLeader.pivot = UIWidget.Pivot.Center;
			lblLeader.transform.localPosition = new Vector3 (-238, 0, -1);
			lblBattle = UICreate.createNormalLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (-46, 0, -1);
			lblServerName = UICreate.createNormalLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblServerName.pivot = UIWidget.Pivot.Center;
			lblServerName.transform.localPosition = new Vector3 (115, 0, -1);
			lblNum = UICreate.createNormalLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblNum.pivot = UIWidget.Pivot.Center;
			lblNum.transform.localPosition = new Vector3 (276, 0, -1);
		    // The button is only a local variable; its handler reads the cell's bound data when
		    // clicked, so it always acts on the team the cell shows at that moment.
		    Button btn = UICreate.createButton(gameObject, LanUtil.getValue(100383), 440, 0, 125, 60, 24);
            btn.setDepth(1);
		    btn.setSize(84, 34);
            btn.styleName = "Button2";
		    btn.onClick = onInfo;
		}

		void onInfo(GameObject g)
		{
		    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsTeamInfo"));
		    AppFacade.getInstance().SendNotification("sPeakTeamInfo", (data as ProtoTravelTeam).team_id);
		}

		protected override void setData (object obj)
		{
			// obj must be a ProtoTravelTeam; any other type makes data null, and the first field
			// access then throws.
			ProtoTravelTeam data = obj as ProtoTravelTeam;
			lblName.text = data.team_name;
			lblLeader.text = data.leader_name;
			lblBattle.text = data.team_force.ToString();
			lblServerName.text = data.server_name;
			lblNum.text = data.teamer_amount.ToString();
		}
	}
}
