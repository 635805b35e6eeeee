/*
 * Picks come in through PutIntoLeft and are kept in pick order, each with its own slot image. The
 * button turns them into one "sQuenchingItem" request. The reply comes back through the mediator
 * registered in OnStart and lands in rQuenchingItem, which empties the slots, shows the gained
 * item and refreshes the equipment list. destroy unregisters the mediator before it tears down the
 * slots, the list panel and the result image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// Quench screen: equipment picked in the list on the right goes into the left slots, the button
/// sends them with the colour and level of the first one, and the reply shows the item gained.
/// </summary>
public class QuenchingWindow : Window
{
	private QuenchingMediator mediator;
	private PlayerEquipPanel equipPanel;
	private GameObject slotContent;
	/// <summary>
	/// putList and slotImages grow together, so entry i of one belongs to entry i of the other;
	/// clearSlots always empties both.
	/// </summary>
	private List<EquipVO> putList = new List<EquipVO>();
	private List<EquipImage> slotImages = new List<EquipImage>();
	private EquipImage resultImage;
	private Button quenchBtn;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "EquipQuenching";
		mediator = new QuenchingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		initUI();
	}

	private void initUI()
	{
		UISprite bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331, null, null);
		bgSprite.SetDimensions(622, 470);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;

		slotContent = UICreate.createGameObject(content, 0, 5, 0);
		slotContent.name = "slotContent";

		equipPanel = new GameObject().AddComponent<PlayerEquipPanel>();
		equipPanel.name = "PlayerequipPanel";
		equipPanel.showType = 3;
		// The handling type is a static of PlayerEquipPanel, so it is set on the class and not
		// only on this panel.
		PlayerEquipPanel.type = HandleType.Quenching;
		equipPanel.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -55, 0);

		GameObject go = new GameObject();
		resultImage = go.AddComponent<EquipImage>();
		go.name = "resultImage";
		go.transform.parent = content.transform;
		resultImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		resultImage.setLocation(355, -260, 0);
		resultImage.cellType = CellType.Cell_Prop;
		resultImage.setPackImageDepth(3);

		quenchBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		quenchBtn.name = "quenchBtn";
		quenchBtn.setLocation(355, -400, -10);
		quenchBtn.onClick = onQuench;
	}

	/// <summary>Puts the equipment picked in the list into the next left slot, once.</summary>
	public void PutIntoLeft(object body)
	{
		EquipVO vo = body as EquipVO;
		// A vo already in putList is ignored, so the same equipment can't fill two slots;
		// slotContent is null until initUI has run.
		if (vo == null || putList.Contains(vo) || slotContent == null)
			return;
		putList.Add(vo);
		GameObject go = new GameObject();
		EquipImage image = go.AddComponent<EquipImage>();
		go.name = "slotImage" + (putList.Count - 1);
		go.transform.parent = slotContent.transform;
		image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		// Slots step right by 90 from x 100: the third pick (Count 3) lands at 100 + 2 * 90 = 280;
		// nothing caps the count.
		image.setLocation(100 + (putList.Count - 1) * 90, -120, 0);
		image.cellType = CellType.Cell_Prop;
		image.setPackImageDepth(3);
		image.Value = vo;
		slotImages.Add(image);
	}

	private void onQuench(GameObject go)
	{
		if (putList.Count == 0)
			return;
		List<ProtoPackageItem> list = new List<ProtoPackageItem>();
		for (int i = 0; i < putList.Count; i++)
		{
			ProtoPackageItem item = new ProtoPackageItem();
			// Each id must be a numeric string, since int.Parse throws on anything else.
			item.item_id = int.Parse(putList[i].id);
			item.item_index = putList[i].index;
			item.item_type = putList[i].packType;
			list.Add(item);
		}
		Hashtable ht = new Hashtable();
		// Colour and level are taken from the first pick only; the other picks are sent without
		// these being compared.
		ht["color"] = putList[0].color;
		ht["level"] = putList[0].use_lvl;
		ht["list"] = list;
		// The slots stay filled until the reply arrives, so another click sends the same list
		// again.
		AppFacade.getInstance().SendNotification("sQuenchingItem", ht);
	}

	/// <summary>The reply: a table with the gained item's "id" (and "superInfo" when it has extras).</summary>
	public void rQuenchingItem(object body)
	{
		Hashtable data = body as Hashtable;
		if (data == null)
			return;
		// Slots are emptied first, so the next quench starts from an empty left side.
		clearSlots();
		// An id that does not resolve to an EquipVO leaves vo null, which blanks the result image.
		EquipVO vo = MoreUtil.getVoById(data["id"].ToString()) as EquipVO;
		if (vo != null && data.ContainsKey("superInfo"))
			vo.superInfo = data["superInfo"] as List<EquipWashGroupVO>;
		resultImage.Value = vo;
		if (equipPanel != null)
			equipPanel.RefreshData();
	}

	private void clearSlots()
	{
		for (int i = 0; i < slotImages.Count; i++)
		{
			slotImages[i].Clean();
			Destroy(slotImages[i].gameObject);
		}
		slotImages.Clear();
		putList.Clear();
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			// The mediator is removed first, so replies that arrive after this no longer reach
			// this window.
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		clearSlots();
		if (equipPanel != null)
		{
			equipPanel.dispose();
			equipPanel = null;
		}
		if (resultImage != null)
		{
			resultImage.Clean();
			resultImage = null;
		}
		base.destroy();
	}
}
