using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Limited prop sale: one tab per sale page from the open reply; a page shows its single props
/// (PropItem) and its bundles (PropGiftItem), and a purchase refreshes the count left of the cell
/// bought.
/// </summary>
public class PropSaleWindow : Window
{
	private PropSaleMediator mediator;
	private List<TabButton> pageTabs = new List<TabButton>();
	private List<long> pageIds = new List<long>();
	private GameObject pageContent;
	private List<PropItem> propItems = new List<PropItem>();
	private List<PropGiftItem> giftItems = new List<PropGiftItem>();

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "PropSale";
		mediator = new PropSaleMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		pageContent = UICreate.createGameObject(content, 0, 0, 0);
		pageContent.name = "pageContent";
		AppFacade.getInstance().SendNotification("s_Open_PropSale");
	}

	/// <summary>The open reply: one tab per sale page, and the first page is asked for.</summary>
	public void rOpenWindow(Proto51403701 data)
	{
		if (data == null)
			return;
		for (int i = 0; i < pageTabs.Count; i++)
			Destroy(pageTabs[i].gameObject);
		pageTabs.Clear();
		pageIds.Clear();
		for (int i = 0; i < data.page_list.Count; i++)
		{
			TabButton tab = UICreate.createTabButton(content, (i + 1).ToString(), 0, 0, 105, 52);
			tab.name = "page" + i;
			tab.setLocation(60 + i * 134, -17, 0);
			tab.onClick = onPageClick;
			pageTabs.Add(tab);
			pageIds.Add(data.page_list[i]);
		}
		if (pageIds.Count > 0)
			selectPage(0);
	}

	private void onPageClick(GameObject go)
	{
		for (int i = 0; i < pageTabs.Count; i++)
		{
			if (pageTabs[i].gameObject == go)
				selectPage(i);
		}
	}

	private void selectPage(int index)
	{
		for (int i = 0; i < pageTabs.Count; i++)
			pageTabs[i].Selected = i == index;
		AppFacade.getInstance().SendNotification("sSelectPage", pageIds[index]);
	}

	/// <summary>A page's content: the single props first, then the bundles, three cells a row.</summary>
	public void rSelectPage(Proto51403702 data)
	{
		if (data == null)
			return;
		clearCells();
		int cell = 0;
		for (int i = 0; i < data.item_list.Count; i++, cell++)
		{
			PropItem item = UICreate.create<PropItem>(pageContent, cellX(cell), cellY(cell), 0);
			item.name = "propItem" + i;
			item.setData(data.item_list[i], i, data.page_id, data.left_time);
			propItems.Add(item);
		}
		for (int i = 0; i < data.pack_list.Count; i++, cell++)
		{
			PropGiftItem item = UICreate.create<PropGiftItem>(pageContent, cellX(cell), cellY(cell), 0);
			item.name = "propGiftItem" + i;
			item.setData(data.pack_list[i], i, data.page_id, data.left_time);
			giftItems.Add(item);
		}
	}

	private float cellX(int cell)
	{
		return 170 + (cell % 3) * 310;
	}

	private float cellY(int cell)
	{
		return -150 - (cell / 3) * 185;
	}

	/// <summary>After a purchase: the cell bought shows its new count left.</summary>
	public void RefreshData(Proto51403703 data)
	{
		if (data == null)
			return;
		for (int i = 0; i < propItems.Count; i++)
		{
			if (propItems[i].GetId() == data.item_id && propItems[i].GetIndex() == data.item_index)
				propItems[i].Refresh(data.left_times);
		}
		for (int i = 0; i < giftItems.Count; i++)
		{
			if (giftItems[i].GetId() == data.item_id && giftItems[i].GetIndex() == data.item_index)
				giftItems[i].Refresh(data.left_times);
		}
	}

	private void clearCells()
	{
		for (int i = 0; i < propItems.Count; i++)
			Destroy(propItems[i].gameObject);
		for (int i = 0; i < giftItems.Count; i++)
			Destroy(giftItems[i].gameObject);
		propItems.Clear();
		giftItems.Clear();
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		clearCells();
		base.destroy();
	}
}
