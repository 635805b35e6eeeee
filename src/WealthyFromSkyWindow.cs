using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// "Wealth from the sky" activity: the winners so far, a page of WealthyData.countPerPage at a
/// time. Closing the window tells the server, which stops the pushes.
/// </summary>
public class WealthyFromSkyWindow : Window
{
	private WealthyFromSkyMediator mediator;
	private List<UILabel> rowLabels = new List<UILabel>();
	private UILabel pageLabel;
	private int page = 0;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "WealthyFromSkyWindow";
		mediator = new WealthyFromSkyMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		for (int i = 0; i < WealthyData.countPerPage; i++)
		{
			UILabel label = UICreate.createLabel(content, "", 120, -40 - i * 45, 100, 30, 20);
			label.name = "row" + i;
			rowLabels.Add(label);
		}
		Button prevBtn = UICreate.createButton(content, "<", 0, 0, 60, 50, 24);
		prevBtn.name = "prevBtn";
		prevBtn.setLocation(300, -420, -10);
		prevBtn.onClick = onPrev;
		pageLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		pageLabel.name = "pageLabel";
		pageLabel.pivot = UIWidget.Pivot.Center;
		pageLabel.transform.localPosition = new Vector3(400, -420, 0);
		Button nextBtn = UICreate.createButton(content, ">", 0, 0, 60, 50, 24);
		nextBtn.name = "nextBtn";
		nextBtn.setLocation(500, -420, -10);
		nextBtn.onClick = onNext;

		rSetData();
		AppFacade.getInstance().SendNotification("s_GetWealthyInfo");
	}

	/// <summary>The info reply: shows the current page of winners.</summary>
	public void rSetData()
	{
		if (pageLabel == null)
			return;
		List<ProtoRechargeRank> list = WealthyData.prizerList;
		int pages = Mathf.Max(1, (list.Count + WealthyData.countPerPage - 1) / WealthyData.countPerPage);
		page = Mathf.Clamp(page, 0, pages - 1);
		for (int i = 0; i < rowLabels.Count; i++)
		{
			int index = page * WealthyData.countPerPage + i;
			rowLabels[i].text = index < list.Count ? (index + 1) + "  " + list[index].role_name : "";
		}
		pageLabel.text = (page + 1) + "/" + pages;
	}

	/// <summary>A new winner was pushed: the list is asked for again.</summary>
	public void rNewData()
	{
		AppFacade.getInstance().SendNotification("s_GetWealthyInfo");
	}

	private void onPrev(GameObject go)
	{
		page--;
		rSetData();
	}

	private void onNext(GameObject go)
	{
		page++;
		rSetData();
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		AppFacade.getInstance().SendNotification("s_CloseWealthy");
		base.destroy();
	}
}
