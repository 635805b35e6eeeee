using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Star chests of a ZhanYao chapter: one chest for each of 12, 16, 20 and 24 stars; a chest can be
/// claimed once the chapter's stars reach it, and only once.
/// </summary>
public class ZhanyaoAwardWindow : Window
{
	private static readonly int[] STARS = { 12, 16, 20, 24 };

	private ZhanyaoAwardMediator mediator;
	private UILabel starLabel;
	private Button[] chestBtns = new Button[STARS.Length];
	private int chapter;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(500, 300);
		gameObject.name = "zhanYaoAward";
		chapter = FuBenUtil.chapter;
		mediator = new ZhanyaoAwardMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		starLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 22);
		starLabel.name = "starLabel";
		starLabel.pivot = UIWidget.Pivot.Center;
		starLabel.transform.localPosition = new Vector3(w / 2, -20, 0);

		for (int i = 0; i < STARS.Length; i++)
		{
			chestBtns[i] = UICreate.createButton(content, STARS[i].ToString(), 0, 0, 100, 60, 24);
			chestBtns[i].name = "chest" + STARS[i];
			chestBtns[i].setLocation(70 + i * 120, -120, -10);
			chestBtns[i].onClick = onChest;
			chestBtns[i].enable = false;
		}
		AppFacade.getInstance().SendNotification("sZhayaoAwardInfo", chapter);
	}

	/// <summary>The chapter's stars and the chests already claimed.</summary>
	public void awardInfo(Proto50400933 msg)
	{
		if (msg == null || starLabel == null)
			return;
		starLabel.text = msg.total_star.ToString();
		for (int i = 0; i < STARS.Length; i++)
			chestBtns[i].enable = msg.total_star >= STARS[i] && !msg.drawed_star.Contains(STARS[i]);
	}

	/// <summary>A chest was claimed: the state is asked for again.</summary>
	public void awardGot()
	{
		AppFacade.getInstance().SendNotification("sZhayaoAwardInfo", chapter);
	}

	private void onChest(GameObject go)
	{
		for (int i = 0; i < STARS.Length; i++)
		{
			if (chestBtns[i].gameObject == go)
				AppFacade.getInstance().SendNotification("sGetZhanyaoAward", new List<int>() { chapter, STARS[i] });
		}
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		base.destroy();
	}
}
