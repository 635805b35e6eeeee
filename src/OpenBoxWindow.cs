using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Box-opening activity activity_id: buttons to open one box or several, the player's box score
/// (from the info and each opening) and the opening ranking (OpenBoxCellData rows: rank, name,
/// score).
/// </summary>
public class OpenBoxWindow : Window
{
	/// <summary>Set by ActivityUtil.openBoxPanel before the window opens.</summary>
	public static int activity_id;

	private const int RANK_ROWS = 10;

	private OpenBoxWindowMediator mediator;
	private Button openBtn;
	private Button multiOpenBtn;
	private UILabel scoreLabel;
	private List<UILabel> rankLabels = new List<UILabel>();

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "OPENBOX";
		mediator = new OpenBoxWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		openBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		openBtn.name = "openBtn";
		openBtn.setLocation(200, -420, -10);
		openBtn.onClick = onOpen;

		multiOpenBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		multiOpenBtn.name = "multiOpenBtn";
		multiOpenBtn.setLocation(400, -420, -10);
		multiOpenBtn.onClick = onMultiOpen;

		scoreLabel = UICreate.createLabel(content, "", 200, -360, 200, 30, 22);
		scoreLabel.name = "score";

		for (int i = 0; i < RANK_ROWS; i++)
		{
			UILabel label = UICreate.createLabel(content, "", 620, -40 - i * 36, 100, 30, 20);
			label.name = "rank" + i;
			rankLabels.Add(label);
		}

		AppFacade.getInstance().SendNotification("S_OPENBOX_INFO", activity_id);
		AppFacade.getInstance().SendNotification("S_OPENBOX_RANK_S", activity_id);
	}

	private void onOpen(GameObject go)
	{
		AppFacade.getInstance().SendNotification("S_OPENBOX_REWARD", activity_id);
	}

	private void onMultiOpen(GameObject go)
	{
		AppFacade.getInstance().SendNotification("S_OPENBOX_MULTIREWARD", activity_id);
	}

	/// <summary>The player's box score, from the info and each opening's reply.</summary>
	public void setScore(int score)
	{
		scoreLabel.text = score.ToString();
	}

	/// <summary>The ranking reply: a table whose "list" holds OpenBoxCellData rows.</summary>
	public void setRank(object body)
	{
		Hashtable table = body as Hashtable;
		if (table == null || rankLabels.Count == 0)
			return;
		List<object> list = table["list"] as List<object>;
		for (int i = 0; i < rankLabels.Count; i++)
		{
			OpenBoxCellData row = list != null && i < list.Count ? list[i] as OpenBoxCellData : null;
			rankLabels[i].text = row == null ? "" : row.rank + "  " + row.name + "  " + row.score;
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
