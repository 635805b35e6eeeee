/*
 * Shows an info box whose labels sit inside a draggable scroll container and are filled from a
 * Proto80401501 message. Start builds the background and the container. The labels are created in
 * InitLabel, which the container calls on completion, so setData has no effect until then. setData
 * writes localized texts and hides TaskPanel if one exists. CountDown lowers myTime by one per
 * timer call and removes itself from the "default" FrameTimerManager timer after reaching zero.
 */
using Proto;
using UnityEngine;

public class ShengShenJingShi:MonoBehaviour
{
	public static ShengShenJingShi instance;

	UILabel lbl_topTitle;
	UILabel lbl_leftTime;
	UILabel lbl_leftExp;
	UILabel lbl_leftBox;
	UILabel lbl_leftPeople;
	UILabel lbl_expPercent;
	UILabel lbl_blueexp;
	UILabel lbl_ruleTitle;
	UILabel lbl_ruleContent;
	UISprite sprite_bg;
	GameObject myObj;
	ScrollContainer container;

	private void Start()
	{
		InitUI();
	}

	private void InitUI()
	{
		// Renames the host GameObject.
		name = "ShenShengJingShi";
		sprite_bg = UICreate.createUISprite(gameObject,"task_bg",0,0,null,null);
		sprite_bg.SetDimensions(200,224);
		sprite_bg.name = "sprite_bg";
		sprite_bg.transform.localPosition = new Vector3(0,-12,0);

		container = UICreate.createScrollContainer(gameObject);
		container.setLocation(0, 0, 0);
		container.dragable = true;
		// Labels are built only when the container reports completion.
		container.onComplete = InitLabel;
		container.setDepth(11);
	}

	private void InitLabel(GameObject go)
	{
		// Every label is parented to myObj inside the container content, so they scroll together.
		myObj = UICreate.createGameObject(container.content.gameObject,0,0,0);
		// The clip region is centred at (41, -12.5) and is 286 wide by 222 high.
		container.content.baseClipRegion = new Vector4(41,-12.5f,286,222);
		lbl_topTitle = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_topTitle.pivot = UIWidget.Pivot.Left;
		lbl_topTitle.name = "lbl_topTitle";
		lbl_topTitle.fontSize = 22;
		lbl_topTitle.transform.localPosition = new Vector3(-31,74,0);
		lbl_topTitle.color = Color.green;

		lbl_leftTime = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_leftTime.pivot = UIWidget.Pivot.Left;
		lbl_leftTime.name = "lbl_leftTime";
		// The body labels are left-aligned at x -94 and stepped about 20 units apart, from y 51
		// down to -51.
		lbl_leftTime.transform.localPosition = new Vector3(-94,51,0);
		lbl_leftTime.color = Color.red;

		lbl_leftExp = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_leftExp.pivot = UIWidget.Pivot.Left;
		lbl_leftExp.name = "lbl_leftExp";
		lbl_leftExp.transform.localPosition = new Vector3(-94,31,0);
		lbl_leftExp.color = new Color(1f,185/255f,34/255f,1f);

		lbl_leftBox = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_leftBox.pivot = UIWidget.Pivot.Left;
		lbl_leftBox.name = "lbl_leftBox";
		lbl_leftBox.transform.localPosition = new Vector3(-94,11,0);
		lbl_leftBox.color = new Color(1f,185/255f,34/255f,1f);

		lbl_leftPeople = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_leftPeople.pivot = UIWidget.Pivot.Left;
		lbl_leftPeople.name = "lbl_leftPeople";
		lbl_leftPeople.transform.localPosition = new Vector3(-94,-11,0);
		lbl_leftPeople.color = new Color(1f,185/255f,34/255f,1f);

		lbl_expPercent = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_expPercent.pivot = UIWidget.Pivot.Left;
		lbl_expPercent.name = "lbl_expPercent";
		lbl_expPercent.transform.localPosition = new Vector3(-94,-31,0);
		lbl_expPercent.color = new Color(1f,185/255f,34/255f,1f);

		lbl_blueexp = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_blueexp.pivot = UIWidget.Pivot.Left;
		lbl_blueexp.name = "lbl_blueexp";
		lbl_blueexp.transform.localPosition = new Vector3(-94,-51,0);
		lbl_blueexp.color = new Color(1f,185/255f,34/255f,1f);

		lbl_ruleTitle = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_ruleTitle.pivot = UIWidget.Pivot.Left;
		lbl_ruleTitle.name = "lbl_ruleTitle";
		lbl_ruleTitle.color = Color.green;
		lbl_ruleTitle.transform.localPosition = new Vector3(-94,-73,0);

		lbl_ruleContent = UICreate.createLabel (myObj,"",0,0,100,30,20);
		lbl_ruleContent.pivot = UIWidget.Pivot.Left;
		lbl_ruleContent.name = "lbl_ruleContent";
		lbl_ruleContent.transform.localPosition = new Vector3(-94,-144,0);
		// ResizeHeight with a 265 width lets the rule text wrap and grow in height.
		lbl_ruleContent.overflowMethod = UILabel.Overflow.ResizeHeight;
		lbl_ruleContent.SetDimensions(265,100);
		lbl_ruleContent.color = new Color(0,223/255f,1,1);
	}

	public void setData(Proto80401501 msg)
	{
		// lbl_topTitle is the first label InitLabel creates, so null here means no labels exist
		// yet.
		if(lbl_topTitle == null)
			return;
		lbl_topTitle.text = LanUtil.getValue("110547");
		// The remaining seconds are formatted by TimeTransform.transSeconds6.
		lbl_leftTime.text = string.Format(LanUtil.getValue("110548"), TimeTransform.getInstance().transSeconds6(msg.left_sec));
		lbl_leftExp.text = string.Format(LanUtil.getValue("110549"), msg.inc_exp);
		lbl_leftBox.text = string.Format(LanUtil.getValue("110550"), msg.inc_chest, msg.max_chest);
		lbl_leftPeople.text = string.Format(LanUtil.getValue("110551"), msg.first_round_person);
		lbl_expPercent.text = string.Format(LanUtil.getValue("110552"), msg.first_round_rate);
		lbl_blueexp.text = LanUtil.getValue("110553");
		lbl_ruleTitle.text = LanUtil.getValue("110554");
		lbl_ruleContent.text = LanUtil.getValue("110555");
        // TaskPanel is hidden while this box is filled.
        if (TaskPanel.instance != null)
            TaskPanel.instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Seconds left for CountDown. At 0, the first CountDown call shows 0 and deregisters.
	/// </summary>
	private int myTime = 0;
	private void setTimer()
	{
		// Registers CountDown on the "default" frame timer.
		FrameTimerManager.getTimer ("default").add (1, 0,CountDown);
	}

	private void CountDown()
	{
		// myTime 3 shows 2, 1 and 0 over three calls, and the fourth call removes the handler.
		if (myTime > 0)
		{
			myTime--;
			lbl_leftTime.text = string.Format(LanUtil.getValue("110556"), myTime);
		}
		else
		{
			myTime = 0;
			lbl_leftTime.text = string.Format(LanUtil.getValue("110556"), 0);
			FrameTimerManager.getTimer ("default").remove (CountDown);
		}
	}
}
