/*
 * Builds a three-tab welfare window and keeps only the open tab's panel, rebuilt under content at
 * each switch. Its mediator routes the server's replies into the public methods below. Each of
 * those methods does nothing unless its tab's panel is the one open.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Welfare window: tab 0 the experience restore (ExpRestorePanel), tab 1 the gift packs and
/// activity codes (GiftPanel), tab 2 the daily sign-in (a SignItem a day). show(index) opens on tab
/// index.
/// </summary>
public class WelfareWindow : Window
{
	private TabButton[] tabs = new TabButton[3];
	private ExpRestorePanel expRestorePanel;
	private GiftPanel giftPanel;
	private GameObject signPanel;
	private List<SignItem> signItems = new List<SignItem>();
	private WelfareWindowMediator mediator;
	private int startTab = 0;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "welfare";
		// Set before any panel exists, so the value is already in WelfareUtil when the first panel
		// is created.
		WelfareUtil.depth = getParentDepth() + 1;
		mediator = new WelfareWindowMediator(this);
		// Registered before the first selectTab, so replies to the requests that selectTab sends
		// are routed to this window.
		AppFacade.getInstance().RegisterMediator(mediator);

		string[] names = { "expRestoreTab", "giftTab", "signTab" };
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i] = UICreate.createTabButton(content, "", 0, 0, 105, 52);
			tabs[i].name = names[i];
			tabs[i].setLocation(60 + i * 134, -17, 0);
			tabs[i].onClick = onTabClick;
		}
		selectTab(startTab);
	}

	public override void show(int index)
	{
		base.show(index);
		// Only index 1 picks the gift tab; every other value, 2 included, opens tab 0. Before
		// OnStart the tabs are still null, so the choice is only stored and OnStart applies it.
		startTab = index == 1 ? 1 : 0;
		if (tabs[0] != null)
			selectTab(startTab);
	}

	private void onTabClick(GameObject go)
	{
		selectTab(System.Array.FindIndex(tabs, t => t.gameObject == go));
	}

	private void selectTab(int index)
	{
		for (int i = 0; i < tabs.Length; i++)
			tabs[i].Selected = i == index;
		// The old panels are disposed first, so only the new tab's panel stays under content.
		disposePanels();
		GameObject go = new GameObject();
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		// The sign tab gets only an empty holder; its cells are built by setDailySignPanelData
		// once the requested list arrives.
		if (index == 2)
		{
			go.name = "signPanel";
			signPanel = go;
			AppFacade.getInstance().SendNotification("sGetWelfareItems");
			AppFacade.getInstance().SendNotification("sGetWelfare");
		}
		else if (index == 1)
		{
			go.name = "giftPanel";
			giftPanel = go.AddComponent<GiftPanel>();
		}
		else
		{
			go.name = "expRestorePanel";
			expRestorePanel = go.AddComponent<ExpRestorePanel>();
		}
	}

	/// <summary>The experience restore list arrived (in WelfareUtil.expRestoreList).</summary>
	public void showRestoreData()
	{
		if (expRestorePanel != null)
			expRestorePanel.setdragPanelData();
	}

	/// <summary>The gift pack list arrived.</summary>
	public void setGiftPackList(object body)
	{
		List<object> list = body as List<object>;
		if (giftPanel != null && list != null)
			giftPanel.setGiftPackList(list);
	}

	/// <summary>The sign-in awards arrived: a cell a day.</summary>
	public void setDailySignPanelData(object body)
	{
		List<SignVo> list = body as List<SignVo>;
		// Ignored unless the sign tab is open and the body is a SignVo list. Old cells are
		// destroyed so a second reply doesn't stack them. Cells step 120 apart from x 150, e.g.
		// the third (i 2) sits at 390.
		if (signPanel == null || list == null)
			return;
		for (int i = 0; i < signItems.Count; i++)
			Destroy(signItems[i].gameObject);
		signItems.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = UICreate.createGameObject(signPanel, 150 + i * 120, -250, 0);
			go.name = "sign" + i;
			SignItem item = go.AddComponent<SignItem>();
			item._data = list[i];
			signItems.Add(item);
		}
	}

	/// <summary>Today's slot or its award changed (WelfareUtil): the built cells show it again.</summary>
	public void refreshSign()
	{
		for (int i = 0; i < signItems.Count; i++)
			if (signItems[i].checkInImage != null)
				signItems[i].setData();
	}

	private void disposePanels()
	{
		if (expRestorePanel != null)
		{
			expRestorePanel.dispose();
			Destroy(expRestorePanel.gameObject);
			expRestorePanel = null;
		}
		if (giftPanel != null)
		{
			giftPanel.dispose();
			Destroy(giftPanel.gameObject);
			giftPanel = null;
		}
		if (signPanel != null)
		{
			Destroy(signPanel);
			signPanel = null;
			// The cells were children of signPanel and went with it, so the list is only cleared.
			signItems.Clear();
		}
	}

	public override void destroy()
	{
		// Removed before the panels are disposed, so no later notification reaches a disposed
		// panel.
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		disposePanels();
		base.destroy();
	}
}
