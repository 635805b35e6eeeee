/*
 * Shows one of the player's bets as a row. The round label comes from promot_turns, and the detail
 * text comes from the team name, copper amount and state.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MyBidListCell:DragListCell
	{
		private UILabel lblRound;
		private UILabel lblDetail;
		
		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite line = UICreate.createUISprite (gameObject, "cutoffRule", 0, -23, null, null);
			line.alpha = 0.5f;
			line.SetDimensions (615, 2);
			lblRound = UICreate.createYellowLabel (gameObject, "", 0, 0, 150, 30, 20);
			lblRound.pivot = UIWidget.Pivot.Center;
			lblRound.transform.localPosition = new Vector3 (-204, -8, 0);
			
			lblDetail = UICreate.createYellowLabel (gameObject, "", 0, 0, 425, 30, 20);
			lblDetail.pivot = UIWidget.Pivot.Center;
			lblDetail.transform.localPosition = new Vector3 (72, -8, 0);
		}
		
		protected override void setData (object obj)
		{
			ProtoTravelPeakBet data = obj as ProtoTravelPeakBet;

			// promot_turns N gives the N-team round label, so 8 yields "8强赛"; the value 2 gets the
			// final label instead.
			lblRound.text = string.Format ("{0}强赛", data.promot_turns); 
			if(data.promot_turns == 2)
				lblRound.text = "冠军赛"; 
			// State 1 is still running; state 2 shows the amount as won, and any other value shows
			// it as lost.
			if (data.state == 1)
				lblDetail.text = string.Format ("下注【{0}】{1}铜钱,进行中...", data.team_name, data.copper);
			else
				lblDetail.text = string.Format ("下注【{0}】{1}铜钱,{2}{1}铜钱", data.team_name, data.copper, data.state == 2 ? "获得" : "损失");
			//页面说明:
			//进行中：下注【队名】20000铜钱,进行中...
			//获胜：下注【队名】20000铜钱,获得20000铜钱
			//失败：下注【队名】20000铜钱,损失20000铜钱
		}
	}
}
