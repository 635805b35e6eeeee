/*
 * On start the window registers its mediator and asks for the award info. Each reply comes back
 * through the mediator to setAwardInfo, which shows the award count, enables the button only when
 * awards are waiting, and restarts a one-second countdown. Claiming sends a request whose reply
 * refreshes the state the same way. destroy stops the countdown and removes the mediator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Online award: the time left to the next award and the awards waiting; the button claims them.
/// </summary>
public class OnlineAwardWindow : Window
{
	private OnlineAwardWindowMediator mediator;
	private UILabel timeLabel;
	private UILabel numLabel;
	private Button getBtn;
	private int leftTime;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		gameObject.name = "OnlineAwardWindow";
		mediator = new OnlineAwardWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		timeLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 22);
		timeLabel.name = "timeLabel";
		timeLabel.pivot = UIWidget.Pivot.Center;
		timeLabel.transform.localPosition = new Vector3(w / 2, -40, 0);

		numLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 22);
		numLabel.name = "numLabel";
		numLabel.pivot = UIWidget.Pivot.Center;
		numLabel.transform.localPosition = new Vector3(w / 2, -80, 0);

		getBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		getBtn.name = "getBtn";
		getBtn.setLocation(w / 2, 100 - h, -10);
		getBtn.onClick = onGet;
		getBtn.enable = false;

		AppFacade.getInstance().SendNotification("sGetOnlineAwardInfo");
	}

	/// <summary>The award state: a table with "left_time" (seconds) and "award_num".</summary>
	public void setAwardInfo(object body)
	{
		Hashtable table = body as Hashtable;
		// getBtn is set in OnStart, so a reply that arrives before then is ignored.
		if (table == null || getBtn == null)
			return;
		leftTime = (int)table["left_time"];
		int awardNum = (int)table["award_num"];
		numLabel.text = awardNum.ToString();
		getBtn.enable = awardNum > 0;
		showTime();
		// Stopping the running countdown first keeps a second reply from starting two ticks a
		// second.
		CancelInvoke("tick");
		if (leftTime > 0)
			InvokeRepeating("tick", 1, 1);
	}

	private void tick()
	{
		leftTime--;
		if (leftTime <= 0)
		{
			// Clamped so the label never shows a negative time.
			leftTime = 0;
			CancelInvoke("tick");
		}
		showTime();
	}

	private void showTime()
	{
		// Minutes and seconds, each two digits: 125 seconds shows as 02:05.
		timeLabel.text = string.Format("{0:D2}:{1:D2}", leftTime / 60, leftTime % 60);
	}

	private void onGet(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetOnlineAward");
	}

	public override void destroy()
	{
		CancelInvoke();
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		base.destroy();
	}
}
