/*
 * Renders one row of a faction battle record. setData maps the item's turn to a round name and
 * stacks up to two opponent names in one column. It also turns the item's flag into a colored
 * result text. Most labels get their brown color from an inline [643a1f] tag rather than from the
 * label color.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp{
	public class FactionRecordListCell : DragListCell
	{
		UILabel lblRound;
		UILabel lblName1;
		UILabel lblName2;
		UILabel lblScore;
		UILabel lblResult;
		protected override void createChildren ()
		{
			base.createChildren ();

			UISprite line = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),29,-23);
			line.SetDimensions (615,2);

			lblRound = UICreate.createNormalLabel(gameObject,"",0,0,150,30,20);
			lblRound.pivot = UIWidget.Pivot.Center;
			lblRound.transform.localPosition = new Vector3 (-185,12,0);

			lblName1 = UICreate.createNormalLabel(gameObject,"",0,0,200,30,20);
			lblName1.pivot = UIWidget.Pivot.Center;
			lblName1.transform.localPosition = new Vector3 (12,25,0);

			lblName2 = UICreate.createNormalLabel(gameObject,"",0,0,200,30,20);
			lblName2.pivot = UIWidget.Pivot.Center;
			lblName2.transform.localPosition = new Vector3 (12,-7,0);

			lblResult = UICreate.createNormalLabel(gameObject,"",193,20,100,30,20);

		}

		protected override void setData (object obj)
		{
			PTLeagueItem vo = obj as PTLeagueItem;

			// Only turns 1, 2 and 3 have a round name. Any other turn value leaves lblRound's text
			// unchanged.
			if (vo.turn == 1)
				lblRound.text = "[643a1f]27进9";
			if (vo.turn == 2)
				lblRound.text = "[643a1f]9进3";
			if (vo.turn == 3)
				lblRound.text = "[643a1f]决赛";

			// With exactly one opponent, lblName1 moves from y 25 down to y 12, so the single name
			// sits between the two name slots.
			if (vo.opponet.Count > 0) {
				lblName1.text = "[643a1f]" + vo.opponet [0];
				if (vo.opponet.Count > 1)
					lblName2.text = "[643a1f]" + vo.opponet [1];
				else
					lblName1.transform.localPosition = new Vector3 (12, 12);
			}

			// A flag of 0 means not started, 1 a loss, 2 a win and 3 in progress. Any other value
			// sets no result text.
			if (vo.flag == 0)
				lblResult.text = "未开始";
			if (vo.flag == 1)
				lblResult.text = "负";
			if (vo.flag == 2)
				lblResult.text = "胜";

			if (vo.flag == 3)
				lblResult.text = "进行中...";

			// A loss is shown in red and a win in green. Every other flag gets the same brown as
			// the tagged labels.
			if (vo.flag == 1)
				lblResult.color = Color.red;
			else if (vo.flag == 2)
				lblResult.color = Color.green;
			else
				lblResult.color = new Color(100f/255,58f/255,31f/255);
		}
	}
}
