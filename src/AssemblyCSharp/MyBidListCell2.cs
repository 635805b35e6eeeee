/*
 * Shows one of the player's own bets as a list row, with a divider line, a round label and a
 * bet-detail label. setData expects a ProtoTravelPeakBet; any other object makes data null, and
 * the first field read throws.
 */
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	public class MyBidListCell2 : DragListCell
	{
		UILabel lblRound;
		UILabel lblDetail;
		protected override void createChildren ()
		{
			base.createChildren ();
			UISprite line = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("factionVS", "line", "uiatlas"), 0, -23, 1, 1);

			line.SetDimensions (555, 2);

			lblRound = UICreate.createNormalLabel (gameObject,"", 0, 0, 150, 30, 20);
			lblRound.pivot = UIWidget.Pivot.Center;
			lblRound.transform.localPosition = new Vector3 (-215, -8, 0);

			lblDetail = UICreate.createNormalLabel (gameObject,"", 0, 0, 425, 30, 20);
			lblDetail.pivot = UIWidget.Pivot.Center;
			lblDetail.transform.localPosition = new Vector3 (65, -8, 0);
		}

		protected override void setData (object obj)
		{
			ProtoTravelPeakBet data = obj as ProtoTravelPeakBet;
			//轮数
			lblRound.text = "[643a1f]27进9";
			if (data.promot_turns == 2)
				lblRound.text = "[643a1f]9进3";
			if (data.promot_turns == 3)
				lblRound.text = "[643a1f]决赛";
			// State 1 means the bet is still waiting for a result. Otherwise state 2 shows the
			// copper as gained, and any other state shows it as lost.
			if (data.state == 1)
				lblDetail.text = string.Format ("[643a1f]下注【{0}】{1}铜钱,等待比赛结果...", data.team_name, data.copper);
			else
				lblDetail.text = string.Format ("[643a1f]下注【{0}】{1}铜钱,{2}{1}铜钱", data.team_name, data.copper, data.state == 2 ? "获得" : "损失");
		}
	}
}
