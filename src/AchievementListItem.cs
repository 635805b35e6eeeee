using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One achievement (AchievementListItemVO): whether it is done, and a button to claim its award
/// while the award waits (with its effect, btnEffect, which the window takes away).
/// </summary>
public class AchievementListItem : DragListCell
{
	/// <summary>Effect on the claim button last pressed.</summary>
	public static GameObject btnEffect;

	private AchievementListItemVO vo;
	private UISprite bg;
	private UILabel stateLabel;
	private Button awardBtn;

	protected override void createChildren ()
	{
		base.createChildren ();
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 0f, 0f);
		bg.SetDimensions (w - 10, h - 10);
		stateLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, 0, 300, 30, 22);
		stateLabel.name = "state";
		stateLabel.depth = 2;
		awardBtn = UICreate.createButton (gameObject, LanUtil.getValue ("领取"), w / 2 - 80, 0, 119, 52, 24);
		awardBtn.setText (LanUtil.getValue ("领取"));
		awardBtn.name = "awardBtn";
		awardBtn.setDepth (3);
		awardBtn.onClick = onAward;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as AchievementListItemVO;
		if (vo == null)
			return;
		stateLabel.text = LanUtil.getValue (vo.is_done == 1 ? "已达成" : "未达成");
		awardBtn.gameObject.SetActive (vo.award_status == 1);
	}

	private void onAward (GameObject go)
	{
		if (vo == null)
			return;
		if (btnEffect != null)
			Destroy (btnEffect);
		btnEffect = UICreate.createEffect (awardBtn.gameObject, UrlManager.ModelPath ("GUI_JJC_get", "effects"), 0f, 0f, -1f).gameObject;
		AppFacade.getInstance ().SendNotification ("sGetAchievementAward", vo);
	}
}
