using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The daily recharge rewards: a claim button for each reward DayRechargeUtil knows, usable while
/// the reward can be taken, the first claimable one marked.
/// </summary>
public class DayRechargeWindow : Window
{
	private List<Button> rewardButtons = new List<Button>();
	private UISprite selectBg;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "DayRechargeWindow";
		selectBg = UICreate.createUISprite(content, "cellSelect", 0, 0);
		selectBg.name = "selectBg";
		selectBg.depth = 4;
		selectBg.gameObject.SetActive(false);
		refresh();
		AppFacade.getInstance().SendNotification("DRSGetRewardInfo");
	}

	/// <summary>Builds the buttons again from the states DayRechargeUtil holds now.</summary>
	private void refresh()
	{
		for (int i = 0; i < rewardButtons.Count; i++)
			Destroy(rewardButtons[i].gameObject);
		rewardButtons.Clear();

		List<int> states = DayRechargeUtil.GetInstance().rewardStates;
		for (int i = 0; i < states.Count; i++)
		{
			Button btn = UICreate.createButton(content, "", 120 + i * 150, -380, 125, 60, 24);
			btn.name = "reward" + i;
			btn.enable = states[i] == 1;
			btn.onClick = onReward;
			rewardButtons.Add(btn);
		}

		int index = DayRechargeUtil.GetInstance().CheckSeletedIndexNeedToJump(0);
		selectBg.gameObject.SetActive(index >= 0);
		if (index >= 0)
			selectBg.transform.localPosition = new Vector3(120 + index * 150, -380, 0);
	}

	private void onReward(GameObject go)
	{
		int index = rewardButtons.FindIndex(b => b.gameObject == go);
		if (index >= 0)
			AppFacade.getInstance().SendNotification("DRSGetReward", index);
	}
}
