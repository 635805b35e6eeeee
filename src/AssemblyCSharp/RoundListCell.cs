/*
 * Row for the match state list, with the kind chosen by which key the dictionary holds. A header
 * row with "promot_turns" shows the stage and a state text. A round row with "turns" shows each
 * side's win or loss, or an in-progress state. PeakVsStateWindow.setData builds these
 * dictionaries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
public class RoundListCell : DragListCell
{
	private UILabel lblRound,lblResult1,lblResult2,lblState;
	
	protected override void createChildren ()
	{
		base.createChildren();
		UISprite line = UICreate.createUISprite(gameObject,"cutoffRule",0f,-23f);
		line.alpha = 0.5f;
		line.SetDimensions(615,2);
		
		lblRound = UICreate.createYellowLabel(gameObject,"",-284,-2,100,30,20);
		lblResult1 = UICreate.createNormalLabel(gameObject,"",-167,8,100,30,20);
		lblState = UICreate.createYellowLabel(gameObject,"比赛中...",-36,-2,100,30,20);
		lblState.gameObject.SetActive(false);
		lblResult2 = UICreate.createNormalLabel(gameObject,"",185,8,100,30,20);
	}
	
	protected override void setData (object obj)
	{
		Dictionary<string,object> dic = obj as Dictionary<string,object>;
		if(dic.ContainsKey("promot_turns")){
			lblState.gameObject.SetActive(true);
			lblResult1.text = lblResult2.text = "";
			// Stage 2 is the final; other values show as "N强", so 4 shows 4强. fight_result 0 to 3
			// each pick a state text; any other value leaves lblState unchanged.
			if(Convert.ToInt32(dic["promot_turns"]) == 2)
				lblRound.text = "冠军赛";
			else
				lblRound.text = string.Format("{0}强", dic["promot_turns"]);
			int fightResult = Convert.ToInt32(dic["fight_result"]);
			if(fightResult == 0)
				lblState.text = "未开始";
			if(fightResult == 1)
				lblState.text = "进行中";
			if(fightResult == 2)
				lblState.text = "比赛结束";
			if(fightResult == 3)
				lblState.text = "等待比赛结果";
		}else{
			lblRound.text = string.Format("第{0}局", dic["turns"]);
			// leftResult true shows 胜 for the left side and 负 for the right, and the labels are
			// colored to match.
			lblResult1.text = Convert.ToBoolean(dic["leftResult"]) ? "胜" : "负";
			lblResult2.text = Convert.ToBoolean(dic["leftResult"]) ? "负" : "胜";
			lblResult1.color = lblResult1.text == "胜" ? Color.green : Color.red;
			lblResult2.color = lblResult2.text == "胜" ? Color.green : Color.red;
			// A result of 0 means no winning team id yet: both result labels are hidden and "进行中"
			// is shown instead.
			if(Convert.ToInt64(dic["result"]) == 0){
				lblResult1.gameObject.SetActive(false);
				lblResult2.gameObject.SetActive(false);
				lblState.gameObject.SetActive(true);
				lblState.text = "进行中";
			}else{
				lblResult1.gameObject.SetActive(true);
				lblResult2.gameObject.SetActive(true);
				lblState.gameObject.SetActive(false);
			}
		}
	}
}
}
