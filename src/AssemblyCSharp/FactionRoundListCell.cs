/*
 * Renders one row of a round list from a string-keyed dictionary, in one of two layouts. A row
 * that holds promot_turns is a promotion stage and shows a stage name and a state text. Any other
 * row is a single game. It shows the game number and a win/lose pair for the left and right sides,
 * or a state text while the game is unresolved.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;
using System;

namespace AssemblyCSharp{
	public class FactionRoundListCell : DragListCell
	{
		UILabel lblRound;
		UILabel lblResult1;
		UILabel lblResult2;
		UILabel lblState;
		protected override void createChildren ()
		{
			base.createChildren ();

			UISprite line = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","line","uiatlas"),0,-23);line.alpha =0.5f;
			line.SetDimensions (615,2);

			lblRound = UICreate.createNormalLabel(gameObject,"",-284,8,100,30,20);
			lblResult1 = UICreate.createNormalLabel(gameObject,"",-167,8,100,30,20);
			lblState = UICreate.createNormalLabel(gameObject,"比赛中...",-36,8,100,30,20);
			// The state label starts hidden. setData shows it only for promotion rows or for games
			// that are still running.
			lblState.gameObject.SetActive (false);
			lblResult2 = UICreate.createNormalLabel(gameObject,"",185,8,100,30,20);
		}

		private void onInfo(GameObject g)
		{

		}

		protected override void setData (object obj)
		{
			System.Collections.Generic.Dictionary<string,object> vo = obj as System.Collections.Generic.Dictionary<string,object>;
			if (vo.ContainsKey("promot_turns")) {
				lblState.gameObject.SetActive (true);
				lblResult1.text = lblResult2.text = "";
				// A promot_turns value of 2 gives the final's name. Any other count is shown as
				// that many top places, so 4 gives "4强".
				if(Convert.ToInt32 (vo["promot_turns"]) == 2)
					lblRound.text = "冠军赛";
				else
					lblRound.text = string.Format("{0}强",vo["promot_turns"]);
				// fight_result values 0 to 3 each pick a state text. Any other value leaves
				// lblState's text unchanged.
				int fightState = Convert.ToInt32 (vo["fight_result"]);
				if(fightState == 0)
					lblState.text = "未开始";
				if(fightState == 1)
					lblState.text = "进行中";
				if(fightState == 2)
					lblState.text = "比赛结束";
				if(fightState == 3)
					lblState.text = "等待比赛结果";
			} else {
				lblRound.text = string.Format("第{0}局",vo ["turns"]);
				// The two sides always get opposite results: leftResult true gives the left label
				// the win text and the right label the loss text. Each label is then colored green
				// or red by comparing its own text.
				lblResult1.text = Convert.ToBoolean (vo ["leftResult"]) ? "胜" : "负";
				lblResult2.text = Convert.ToBoolean (vo ["leftResult"]) ? "负" : "胜";
				lblResult1.color = lblResult1.text == "胜" ? Color.green : Color.red;
				lblResult2.color = lblResult2.text == "胜" ? Color.green : Color.red;
				// A result of 0 marks a game still running: both result labels are hidden and the
				// state label shows the in-progress text. Any other value shows the result labels
				// again and hides the state label.
				if (Convert.ToInt64 (vo ["result"]) == 0) {
					lblResult1.gameObject.SetActive(false);
					lblResult2.gameObject.SetActive(false);
					lblState.gameObject.SetActive(true);
					lblState.text = "进行中";
				} else {
					lblResult1.gameObject.SetActive(true);
					lblResult2.gameObject.SetActive(true);
					lblState.gameObject.SetActive(false);
				}
			}
		}
	}
}
