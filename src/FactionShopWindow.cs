using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Guild shop: the goods bought with guild contribution, the player's contribution, and the bag
/// beside them. FactionShopMediator forwards the shop reply and the bag notifications.
/// </summary>
public class FactionShopWindow : Window
{
	public static FactionShopWindow instance;

	/// <summary>The player's guild contribution, what the goods are paid with.</summary>
	public int currentContri
	{
		get { return FactionUtil.currentDonate; }
	}

	private static string currType = "prop";

	private FactionShopMediator mediator;
	private DragList dragList;
	private ButtonList buttonList;
	private PackListContainer listContainer;
	private UILabel contriLab;
	private List<object> shopList = new List<object>();

	/// <summary>The bag container's layout: the same as the shop's.</summary>
	private int windowType = 5;

	protected override void OnStart()
	{
		instance = this;
		transform.localScale = Vector3.one;
		setSize(978, 510);
		gameObject.name = "factionShop";
		mediator = new FactionShopMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		initUI();
	}

	private void initUI()
	{
		dragList = new DragList(gameObject, new Vector4(198, -243, 476, 470), DragList.Horizontal, "dragList");
		dragList.setLocation(70, -88, -1);
		dragList.setCell<FactionShopListItem>(148, 236, 2, 1, 84, -68);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		GameObject go = new GameObject();
		buttonList = go.AddComponent<ButtonList>();
		go.layer = content.layer;
		go.transform.parent = content.transform;
		buttonList.setLocation(-132, -75, 0);
		buttonList.setType((int)ButtonList.ListType.FACTIONSHOP, currType);

		contriLab = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		contriLab.name = "contriLab";
		contriLab.pivot = UIWidget.Pivot.Right;
		contriLab.depth = 2;
		contriLab.transform.localPosition = new Vector3(480, -550);

		GameObject listGameObject = new GameObject();
		listContainer = listGameObject.AddComponent<PackListContainer>();
		listGameObject.name = "listContainer";
		listGameObject.layer = content.layer;
		listGameObject.transform.parent = content.transform;
		listContainer.gameObject.transform.localPosition = new Vector3(560, -82, 0);
		listContainer.setDepth(getParentDepth() + 1);
		listContainer.setIsAllSale(true, false);

		updateMoney();
		setFactionShopType(currType);
		Invoke("rPackSort", 0.1f);
	}

	/// <summary>Switches to the page of the tab clicked and asks the server for its goods.</summary>
	public void setFactionShopType(string type)
	{
		currType = type;
		AppFacade.getInstance().SendNotification("sGetFactionShopInfo", type);
	}

	/// <summary>
	/// The shop reply: "list" holds the goods (FactionShopListVO), each with the count still to be
	/// exchanged in times.
	/// </summary>
	public void returnLeftCount(Hashtable result)
	{
		if (result == null || dragList == null)
			return;
		List<object> list = result["list"] as List<object>;
		if (list == null)
			return;
		shopList = list;
		dragList.setListData(new List<object>());
		dragList.setListData(shopList);
	}

	/// <summary>A cell of the list has shown item id; it gets the count left of it.</summary>
	public void returnInitItem(string id)
	{
		if (dragList == null)
			return;
		FactionShopListVO vo = null;
		for (int i = 0; i < shopList.Count; i++)
		{
			FactionShopListVO item = shopList[i] as FactionShopListVO;
			if (item != null && item.id == id)
				vo = item;
		}
		if (vo == null)
			return;
		for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
		{
			FactionShopListItem cell = dragList.getTileList.cellList[i] as FactionShopListItem;
			if (cell != null && cell.isThisId(id))
				cell.updateLeftCount(vo.times);
		}
	}

	public void rGetPackInfo()
	{
		listContainer.setPackItemsData(windowType);
	}

	public void rPackSort()
	{
		if (listContainer != null)
			listContainer.setPackItemsData(windowType);
	}

	public void updateItems(UpdateVO vo)
	{
		listContainer.updateItems(vo);
	}

	public void updateMoney()
	{
		if (contriLab != null)
			contriLab.text = LanUtil.getValue(100667) + currentContri;
		if (listContainer != null)
			listContainer.updateMoney();
	}

	public void updateSale(int s)
	{
		listContainer.updateSale(s);
	}

	public void listItemInitOver()
	{
		listContainer.listItemInitOver();
	}

	public override void destroy()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		if (listContainer != null)
		{
			listContainer.dispose();
			listContainer = null;
		}
		instance = null;
		base.destroy();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
