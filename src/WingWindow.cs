using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Wing screen: one tab per wing, the tab in place n showing the n-th wing of the server's wing
/// list (WingVO.wingInfoList).
/// </summary>
public class WingWindow : Window
{
	private WingMediator mediator;
	private TabbedPane tabbedPane;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "wingWindow";
		mediator = new WingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		GameObject go = UICreate.createGameObject(content, 0, 0, 0);
		go.name = "wingTabbedPane";
		tabbedPane = go.AddComponent<TabbedPane>();
		tabbedPane.needDispose = false;
		tabbedPane.appendTab<BaiShouWingPanel>();
		tabbedPane.appendTab<XuanJiaWingPanel>();
		tabbedPane.appendTab<ShengShenWingPanel>();
		tabbedPane.appendTab<HuanYaoWingPanel>();
		tabbedPane.appendTab<GoldWingPanel>();
		tabbedPane.appendTab<QingLingWingPanel>();
		tabbedPane.appendTab<YanMoWingPanel>();
		tabbedPane.selectedIndex = 0;
	}

	public override void show(int index)
	{
		base.show(index);
		if (tabbedPane != null && index >= 0)
			tabbedPane.selectedIndex = index;
	}

	private WingPanel currentPanel()
	{
		if (tabbedPane == null)
			return null;
		GameObject go = tabbedPane.getPanelByIndex(tabbedPane.selectedIndex);
		return go == null ? null : go.GetComponent<WingPanel>();
	}

	/// <summary>The wing list arrived: the tab shown takes its wing's info.</summary>
	public void SetData()
	{
		WingPanel panel = currentPanel();
		if (panel == null)
			return;
		int index = tabbedPane.selectedIndex;
		if (index >= 0 && index < WingVO.wingInfoList.Count)
			panel.SetData(WingVO.wingInfoList[index]);
	}

	/// <summary>A wing went up a level: the tab showing that wing is refreshed.</summary>
	public void rLvlUpWing(WingInfo info)
	{
		WingPanel panel = currentPanel();
		if (panel != null && panel.data != null && panel.data.wingId == info.wingId)
			panel.SetData(info);
	}

	public void rChangeWing()
	{
		WingPanel panel = currentPanel();
		if (panel != null)
			panel.rChangeWing();
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		for (int i = 0; tabbedPane != null && i < tabbedPane.list.Count; i++)
		{
			GameObject go = tabbedPane.getPanelByIndex(i);
			WingPanel panel = go == null ? null : go.GetComponent<WingPanel>();
			if (panel != null)
				panel.dispose();
		}
		base.destroy();
	}
}
