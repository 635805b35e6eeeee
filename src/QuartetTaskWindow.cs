using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Quartet task window. TaskUtil.quartUIType picks the page: 1 the task with its progress and a
/// button that walks to the fairy, 2 the dig point with a dig button, 3 the chase of a beast of
/// quality TaskUtil.quartUIQuality with a button that walks to it.
/// </summary>
public class QuartetTaskWindow : Window
{
	private UILabel nameLabel;
	private UILabel infoLabel;
	private Button actionBtn;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(500, 300);
		gameObject.name = "QuartetTaskWindow";

		nameLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		nameLabel.name = "nameLabel";
		nameLabel.fontSize = 24;
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3(w / 2, 2, 0);

		infoLabel = UICreate.createYellowLabel1(content, "", 0, 0, 100, 30, 20);
		infoLabel.name = "infoLabel";
		infoLabel.pivot = UIWidget.Pivot.Center;
		infoLabel.transform.localPosition = new Vector3(w / 2, -80, 0);

		actionBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		actionBtn.name = "actionBtn";
		actionBtn.setLocation(w / 2, 100 - h, -10);
		actionBtn.onClick = onAction;

		refresh();
		AppFacade.getInstance().SendNotification("sQuartetTaskInfo");
	}

	public override void show(int index)
	{
		base.show(index);
		refresh();
	}

	/// <summary>Fills the page from TaskUtil's quartet data.</summary>
	public void refresh()
	{
		if (actionBtn == null)
			return;
		TaskVO task = TaskUtil.quartetTask;
		nameLabel.text = task != null ? task.name : "";
		switch (TaskUtil.quartUIType)
		{
			case 2:
				infoLabel.text = "";
				actionBtn.name = "digBtn";
				break;
			case 3:
				infoLabel.text = TaskUtil.quartUIQuality.ToString();
				actionBtn.name = "chaseBtn";
				break;
			default:
				infoLabel.text = TaskUtil.quartetCurrProgress + "/" + TaskUtil.quartetTotalProgress;
				actionBtn.name = "goBtn";
				break;
		}
	}

	private void onAction(GameObject go)
	{
		switch (TaskUtil.quartUIType)
		{
			case 2:
				AppFacade.getInstance().SendNotification("sDigQuartetMap");
				break;
			case 3:
				walkTo(TaskUtil.QuartetChaseRouteVo);
				break;
			default:
				walkTo(TaskUtil.QuartetXianNvRouteVo);
				break;
		}
		destroy();
	}

	private void walkTo(AutoRouteVO vo)
	{
		if (vo == null)
			return;
		WorldMapUtil.endPoint = vo;
		WorldMapUtil.moveTo(WorldMapUtil.endPoint);
	}
}
