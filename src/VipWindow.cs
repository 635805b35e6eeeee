using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// VIP screen: the VIP levels on the left (one VipItem per level the server lists gifts for), the
/// player's VIP level and gold toward the next on top, and the gift panel of the level picked.
/// </summary>
public class VipWindow : Window
{
	private VipMediator mediator;
	private DragList vipList;
	private VipGiftItem giftItem;
	private UILabel vipLabel;
	private UILabel goldLabel;
	private int currentType = -1;
	private List<ProtoPairObj> fashionList;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "vip";
		mediator = new VipMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		vipLabel = UICreate.createLabel(content, "", 260, -20, 100, 30, 22);
		vipLabel.name = "vipLabel";
		goldLabel = UICreate.createLabel(content, "", 260, -55, 100, 30, 20);
		goldLabel.name = "goldLabel";

		vipList = new DragList(content, new Vector4(100, -230, 200, 420), DragList.Horizontal, "vipList");
		vipList.setCell<VipItem>(70, 190, 1, 1, 0);
		vipList.setLocation(30, -60, -1);
		vipList.setBarVisible(false);
		vipList.depth = getParentDepth() + 1;

		GameObject go = UICreate.createGameObject(content, 560, -120, 0);
		go.name = "giftItem";
		giftItem = go.AddComponent<VipGiftItem>();

		AppFacade.getInstance().SendNotification("sVipInfo");
	}

	/// <summary>The VIP info reply: fills the level list and shows the player's own level.</summary>
	public void setVipInfo()
	{
		VipInfoVO info = VipDataCenter.vipInfo;
		if (info == null || vipList == null)
			return;
		vipLabel.text = info.vipType == 0 ? "0" : (info.vipType % 100 + 1).ToString();
		goldLabel.text = info.gold + "/" + info.need_gold;
		List<object> data = new List<object>();
		if (info.vip_gift != null)
		{
			for (int i = 0; i < info.vip_gift.Count; i++)
			{
				Hashtable row = new Hashtable();
				row["vipType"] = info.vip_gift[i].vip_type;
				row["id"] = i;
				data.Add(row);
			}
		}
		vipList.setListData(data);
		if (fashionList != null)
			rGetFashion(fashionList);
		int type = currentType;
		if (type == -1 && data.Count > 0)
			type = info.vipType != 0 ? info.vipType : (int)(data[0] as Hashtable)["vipType"];
		if (type != -1)
			changeInfo(type, false);
	}

	/// <summary>Shows the gifts of VIP level vipType.</summary>
	public void changeInfo(int vipType, bool isSelf)
	{
		currentType = vipType;
		if (vipList != null)
		{
			List<ListCell> cells = vipList.getTileList.cellList;
			for (int i = 0; i < cells.Count; i++)
			{
				VipItem item = cells[i] as VipItem;
				if (item != null && item.itemSprite != null)
					item.itemSprite.gameObject.SetActive(item.thisVipType == vipType);
			}
		}
		if (giftItem != null)
			giftItem.setData(vipType);
	}

	/// <summary>The gift was claimed.</summary>
	public void flyImage()
	{
		if (giftItem != null)
			giftItem.flyGift();
	}

	/// <summary>The claim failed.</summary>
	public void flyImage2()
	{
		if (giftItem != null)
			giftItem.flyGift2();
	}

	/// <summary>The VIP fashions the player may put on: each level row shows its activate button.</summary>
	public void rGetFashion(object body)
	{
		fashionList = body as List<ProtoPairObj>;
		if (fashionList == null || vipList == null)
			return;
		List<ListCell> cells = vipList.getTileList.cellList;
		for (int i = 0; i < cells.Count; i++)
		{
			VipItem item = cells[i] as VipItem;
			if (item != null && item.activateBtn != null)
				item.SetBtnEnable(fashionList);
		}
	}

	/// <summary>A VIP fashion was put on: the list of fashions is asked for again.</summary>
	public void rUseFashion()
	{
		AppFacade.getInstance().SendNotification("sGetFashion");
	}

	/// <summary>The price of a VIP card: the card is bought.</summary>
	public void buyHandler(object body)
	{
		AppFacade.getInstance().SendNotification("sBuyVipCard", body);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		if (vipList != null)
		{
			vipList.dispose();
			vipList = null;
		}
		if (giftItem != null)
		{
			giftItem.Dispose();
			giftItem = null;
		}
		base.destroy();
	}
}
