/*
 * Shows one row of a list of teams the player can join, filled from a ProtoTravelTeam, and lets
 * the player apply to that team. Clicking join sends a request with the team id and opens a
 * half-second window. If an outside update call arrives in that window, it marks the row as
 * applied and redraws it, which disables the button.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class JoinTeamListCell:DragListCell
	{
		private UILabel lblName;
		private UILabel lblLeader;
		private UILabel lblServerName;
		private UILabel lblBattle;
		private UILabel lblNum;
		private UILabel lblState;
		private Button btn;
		private bool wait = false;
		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite line = UICreate.createUISprite (gameObject, "cutoffRule", 0, -23, null, null);
			line.SetDimensions (615, 2);
			lblName = UICreate.createYellowLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-247, -5, -1);
			
			lblLeader = UICreate.createYellowLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblLeader.pivot = UIWidget.Pivot.Center;
			lblLeader.transform.localPosition = new Vector3 (-128, -5, -1);
			
			lblBattle = UICreate.createYellowLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblBattle.pivot = UIWidget.Pivot.Center;
			lblBattle.transform.localPosition = new Vector3 (12, -5, -1);
			
			lblNum = UICreate.createYellowLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblNum.pivot = UIWidget.Pivot.Center;
			lblNum.transform.localPosition = new Vector3 (143, -5, -1);

			btn = UICreate.createButton (gameObject, LanUtil.getValue (100603), 260, 0, 125, 60, 24);
			btn.setDepth (1);
			btn.setSize (100, 34);
			btn.styleName = "Button2";
			btn.onClick = onJoin;
		}

		void onJoin (GameObject g)
		{
			// A disabled button ignores the click, so a full team or one already applied to sends
			// no request.
			if (btn.enable) {
				AppFacade.getInstance ().SendNotification ("sPeakJoinTeam", (data as ProtoTravelTeam).team_id);
                wait = true;
				// check clears wait after 0.5 s, and update only changes the row while wait is
				// true, so update must be called inside that window.
				Invoke ("check", 0.5f);
			}
		}

		void check ()
		{
			wait = false;
		}

		public void update ()
		{
			// The flag is set on the bound object itself before redrawing, so the row stays
			// disabled if the same object is bound again later.
			if (wait) {
				(data as ProtoTravelTeam).is_apply = 1;
			    setData (data);
			}
		}

		protected override void setData (object obj)
		{
			ProtoTravelTeam data = obj as ProtoTravelTeam;
			lblName.text = data.team_name;
			lblLeader.text = data.leader_name;
			lblBattle.text = data.team_force.ToString ();
			lblNum.text = data.teamer_amount.ToString ();
			// A team with 3 members counts as full; the applied check below disables the button
			// even when the team is not full.
			btn.enable = data.teamer_amount != 3;
			if (data.is_apply == 1) {
				btn.setText (LanUtil.getValue (111708));
				btn.enable = false;
			}
		}
	}
}
