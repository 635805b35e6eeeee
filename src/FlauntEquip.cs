/*
 * Builds a scrollable detail panel for one piece of equipment whose data arrives as a serialized
 * Proto10001 message. Start creates every widget once and hides the optional sections. setDatas
 * turns the message into an EquipVO and fills the header, score, base stats, extra stats, wash
 * stats, inlays and price, placing each section from top to bottom. It tracks its position with a
 * falling Y cursor, containMAXHeight. If setDatas runs before the widgets exist, the isCreate and
 * isWaiting flags hold the call until initComponet finishes and then replay it. When the content
 * runs deeper than defaultHeight, the panel is clipped and made draggable, and the up and down
 * buttons scroll it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FlauntEquip : BasePanel
{
	/// <summary>
	/// Set to true only at the end of initComponet; until then setDatas saves its arguments and
	/// returns without drawing anything.
	/// </summary>
	public bool isCreate = false;
	/// <summary>
	/// Raised by setDatas when the widgets are not built yet; initComponet checks it and replays
	/// setDatas with the saved thisvo and flawin.
	/// </summary>
	private bool isWaiting = false;
	private UISprite bgSprite;//底板
	private UISprite nameBg;//标题背景
	private UILabel itemCareerLabel;//适合职业
	private UILabel itemNameText;//物品名称
	private UILabel itemPartText;//适合部位
	private UILabel itemLvlText;//升级等级
	private UILabel itemWearLvlText;//穿着等级
	private ToolImage itemImage;//物品图片
	private UIPanel uiPanel;
	private BoxCollider bc;
	private UIDraggablePanel dragPanel;
	private UILabel itemGradeText;//物品评分
	private UILabel itemProText;//物品属性
	private UILabel itemSuperProText;//物品极品属性
	private UILabel itemWashLabel;//物品洗练属性
	private UILabel itemInlayLabel;//物品镶嵌信息
	private UILabel itemPriceText;//物品价格
	private UISprite moneySprite;
	private UISprite separatorSprite1;//平行线
	private UISprite separatorSprite2;//平行线
	private UISprite separatorSprite3;//平行线
	private UISprite separatorSprite4;//平行线
	private UISprite separatorSprite6;//平行线

	/// <summary>
	/// Equals 175. setDatas subtracts it from containMAXHeight before placing any content, and the
	/// clip-region and collider maths use it as the top offset.
	/// </summary>
	private	int startY = 200-25;
	/// <summary>
	/// Content depth (absolute Y) beyond which setDatas enables clipping, dragging and the scroll
	/// buttons.
	/// </summary>
	private	int defaultHeight = 595;
	/// <summary>
	/// Full content depth, recorded only in the overflow branch of setDatas; OnBtnClick scrolls by
	/// maxHeight minus defaultHeight.
	/// </summary>
	private int maxHeight = 0;
	/// <summary>
	/// Running Y cursor; it goes more negative as each section is placed. setDatas starts from
	/// whatever value it holds on entry, which is 0 unless a caller set it.
	/// </summary>
	public	int containMAXHeight;
	private UISprite tempStarSprite;
	/// <summary>
	/// Holds the ten star sprites in creation order; the refine-level loop at the end of setDatas
	/// indexes it from 0 to 9.
	/// </summary>
	private List<UISprite> spriteList;

	/// <summary>
	/// thisvo and flawin are kept only so a deferred setDatas call can be replayed; setDatas clears
	/// both once layout is done.
	/// </summary>
	private FlauntVO thisvo;
	private GameObject go;

	private double equipScore = 0;

	/// <summary>
	/// Both buttons are created at the same spot and hidden; setDatas shows them on overflow and
	/// moves them next to the price line.
	/// </summary>
	private CustomInlayButton downBtn;
	private CustomInlayButton upBtn;
	private FlauntWindow flawin;

	// Use this for initialization
	private void Start () 
	{
		// The list must exist before initComponet runs, because the star loop adds to it.
		spriteList = new List<UISprite>();
		initComponet();
	}

	/// <summary>
	/// Header widgets go directly on this object, so they stay fixed. Section widgets go under
	/// uiPanel so they can be clipped and scrolled. The extra, wash and inlay sections start
	/// hidden, and setDatas activates only those that have content.
	/// </summary>
	public void initComponet()
	{
		nameBg = UICreate.createUISprite(gameObject, "titleBg8", 179, -32);
		nameBg.SetDimensions(291, 30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;

		bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard10");
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3(21f, -50);
		bgSprite.name = "bg";
		bgSprite.depth = 0;

		itemNameText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.fontSize = 22;
		itemNameText.alignment = NGUIText.Alignment.Center;

		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(183f, -34f, 0f);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;

		// itemImage lives on its own child object; showItemCount and enable are switched off right
		// after setup.
		go = UICreate.createGameObject(gameObject);
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(68, -96f, 0);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;

		itemCareerLabel = UICreate.createYellowLabel(gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
		itemCareerLabel.transform.localPosition = new Vector3(121f, -65f, 0f);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;

		itemLvlText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3(121f, -87f, 0f);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;

		itemPartText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemPartText.transform.localPosition = new Vector3(121f, -110f, 0f);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;

		itemWearLvlText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemWearLvlText.transform.localPosition = new Vector3(121f, -130f, 0f);
		itemWearLvlText.name = "itemWearLvlText";
		itemWearLvlText.depth = 2;


		// Ten stars in a row at y -152, spaced 30 px apart: star 0 sits at x 43 and star 9 at x
		// 313.
		for (int i = 0; i < 10; i++)
		{
			tempStarSprite = UICreate.createUISprite(gameObject, "star_0");
			tempStarSprite.transform.localScale = Vector3.one;
			tempStarSprite.SetDimensions(28, 28);
			tempStarSprite.name = "Star_" + i;
			tempStarSprite.transform.localPosition = new Vector3(43 + i * 30, -152, 0);
			spriteList.Add(tempStarSprite);
		}

		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule2");
		separatorSprite1.transform.localPosition = new Vector3(183f, -170f, 0f);
		separatorSprite1.SetDimensions(300, 3);
		separatorSprite1.name = "separatorSprite1";


		// Everything created under this panel is placed by setDatas; the panel gets a fresh depth
		// from PopupUtil.getNewDepth.
		uiPanel = UICreate.createGameObject(gameObject).AddComponent<UIPanel>();
		uiPanel.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth();

		// The text labels use a TopLeft pivot, a 300 px width and ResizeHeight, so printedSize.y
		// reports the wrapped text height; setDatas uses that height to move the cursor down.
		itemGradeText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemGradeText.pivot = UIWidget.Pivot.TopLeft;
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions(300, 0);
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";

		separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule2");
		separatorSprite2.SetDimensions(300, 3);
		separatorSprite2.name = "separatorSprite2";
		// The title banner is a child of the separator placed 19 px below it, so it moves with
		// separatorSprite2 when setDatas positions that line.
		UISprite titleBg = UICreate.createUISprite(separatorSprite2.gameObject, "titleBg1", 0, -19);
		titleBg.SetDimensions(237, 30);
		titleBg.name = "title";
		UILabel titleLabel = UICreate.createNormalLabel(titleBg.gameObject, "基础属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0f, -1, 0);

		itemProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions(300, 0);
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";

		// separatorSprite3, 6 and 4 are title banners rather than lines; each stays hidden unless
		// its section has content.
		separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1");
		separatorSprite3.SetDimensions(237, 30);
		separatorSprite3.gameObject.SetActive(false);
		separatorSprite3.name = "separatorSprite3";
		titleLabel = UICreate.createNormalLabel(separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0f, -1, 0);

		itemSuperProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
		itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemSuperProText.SetDimensions(300, 0);
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive(false);

		separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1");
		separatorSprite6.SetDimensions(237, 30);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive(false);
		titleLabel = UICreate.createNormalLabel(separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0f, -1, 0);

		itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
		itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemWashLabel.SetDimensions(300, 0);
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive(false);

		separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1");
		separatorSprite4.SetDimensions(237, 30);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive(false);
		titleLabel = UICreate.createNormalLabel(separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0f, -1, 0);

		itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
		itemInlayLabel.SetDimensions(300, 0);
		itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive(false);

		// OnBtnClick tells the buttons apart only by the object name "downBtn", so that name must
		// not change.
		downBtn = UICreate.createCustomInlayButton(gameObject, "downBtn", "down", "down", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick), "MyUISettings", true);
		downBtn.setDepth(2);
		downBtn.gameObject.SetActive(false);

		upBtn = UICreate.createCustomInlayButton(gameObject, "upBtn", "up", "up", "", 945, -90, new UIEventListener.VoidDelegate(OnBtnClick), "MyUISettings", true);
		upBtn.setDepth(2);
		upBtn.gameObject.SetActive(false);



		itemPriceText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.name = "itemPriceText";

		//阴币图片
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f, 0);
		// Hidden until setDatas finds a positive sysPrice.
		moneySprite.gameObject.SetActive(false);

		// Set only after every widget exists, so a replayed setDatas never touches an unbuilt
		// field.
		isCreate = true;
		if (isWaiting)
		{
			isWaiting = false;
			setDatas(thisvo, this.flawin);
		}
	}

	/// <summary>
	/// Scrolls uiPanel with SpringPanel. "downBtn" moves to the bottom of the content, and any
	/// other sender, which is upBtn here, returns to offset zero.
	/// </summary>
	private void OnBtnClick(GameObject go)
	{
		if (go.name == "downBtn")
		{
			// Scrolls the panel up by the overflow beyond defaultHeight so the bottom of the
			// content comes into view; maxHeight holds the full content height recorded in setDatas.
			SpringPanel.Begin(uiPanel.gameObject, new Vector3(0, maxHeight - defaultHeight, 0), 15);
		}
		else
		{
			// Zero offset restores the original top of the content.
			SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15);
		}
	}

	/// <summary>
	/// A null data returns at once and leaves all state unchanged. Otherwise the method decodes the
	/// message, overlays the instance fields on the catalogue EquipVO, writes each section, and
	/// moves containMAXHeight down by each section's printed height. At the end it sizes the window
	/// background from the final cursor.
	/// </summary>
	public void setDatas(FlauntVO data, FlauntWindow fw)
	{
		var message = data;

		if (message == null) return;
		thisvo = message;
		flawin = fw;
		if (!isCreate)
		{
			isWaiting = true;
			return;
		}
		// Starting from the default 0, the cursor becomes -175.
		containMAXHeight = containMAXHeight - startY;

		Proto10001 vProto = MsgUtil.unSerialize(message.msg, typeof(Proto10001)) as Proto10001;

		// The catalogue item is looked up by the id string. The binding, refine level and both
		// jewel lists from the message then replace its values.
		EquipVO equip = MoreUtil.equip(vProto.item_id.ToString()) as EquipVO;
		equip.bind = vProto.bind_status;
		equip.intensifyLevel = vProto.refine_level;
		equip.jewel_list = vProto.jewel_lists;
		equip.specialJewel = vProto.special_jewels;
		// Must run before the layout below, which reads equip.superInfo and equip.washInfo.
		SetEquipWashInfo(equip,vProto);
		itemImage.Value = equip;
		itemCareerLabel.text = LanUtil.StringProfile(LanUtil.getValue(100585), ToolUtil.career[equip.career]);
		itemPartText.text = LanUtil.StringProfile(LanUtil.getValue(100557), ToolUtil.partLabel[equip.part]);
		itemNameText.text = ToolUtil.getEquipItemName(equip);
		itemLvlText.text = LanUtil.getValue("100546") + equip.use_lvl;
		itemGradeText.transform.localPosition = new Vector3(32, containMAXHeight, 0f);

		int itemPart = ToolUtil.getEquipsPart(equip.id);

		// Only items with color 5 or above show the extra wear-level line, whose value is use_lvl
		// minus wearLvl; for the rest the line is cleared.
		if (equip.color >= 5)
		{
			itemWearLvlText.text = string.Format(LanUtil.getValue(100588), equip.use_lvl - equip.wearLvl);
		}
		else itemWearLvlText.text = "";

		EquipVO tempOldEquip = null;
		double tempOldEquipScore = 0;
		// Looks up the item the player already wears in the same slot, keyed by the part from
		// getEquipsPart; if there is none, tempOldEquip stays null.
		if (PlayerData.getInstance().data.equipList.TryGetValue(itemPart, out tempOldEquip))
		{
			tempOldEquipScore = IntensifyUtil.GetForce(tempOldEquip);
		}

		equipScore = IntensifyUtil.GetForce(equip);
		if (tempOldEquip != null)
		{
			// The difference is taken between scores truncated to int. For example, 1234.7 against
			// 1000.2 gives 1234 and "+234". The arrow sits 16 px right of the label's printed
			// width and 10 px lower.
			if (equipScore > tempOldEquipScore)
			{
				itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-][00ff00]+", ((int)equipScore - (int)tempOldEquipScore).ToString());
                UISprite upArrow = UICreate.createUISprite(uiPanel.gameObject, "up_arrow");
				upArrow.transform.localPosition = itemGradeText.transform.localPosition + new Vector3(itemGradeText.printedSize.x + 16, -10, 0);
			}
			else if (equipScore < tempOldEquipScore)
			{
				itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-][ff0000]-", ((int)tempOldEquipScore - (int)equipScore).ToString());

				// The lower-score arrow reuses "hint_arrow" and flips it vertically with a y scale
				// of -1.
				UISprite downArrow = UICreate.createUISprite(uiPanel.gameObject, "hint_arrow");
				downArrow.transform.localPosition = itemGradeText.transform.localPosition + new Vector3(itemGradeText.printedSize.x + 16, -10, 0);
				downArrow.transform.localScale = new Vector3(1, -1, 1);
			}
			else itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString());
		}
		else
		{
			// With nothing worn in that slot, only the score is shown, with no comparison.
			itemGradeText.text = LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-]");
		}
		// Weapons get one more line showing luck_value from the message.
		if (itemPart == ToolUtil.PART_WEAPON)
		{
			itemGradeText.text += "\n[643a1f]" + LanUtil.getValue(107034) + vProto.luck_value;
		}

		// Operator precedence subtracts (height - 3). A 50 px label moves the cursor from -175 to
		// -222.
		containMAXHeight -= (int)itemGradeText.printedSize.y - 3;
		separatorSprite2.transform.localPosition = new Vector3(183f, containMAXHeight, 0);
		// Leaves 40 px for the base-stats line and its banner.
		containMAXHeight = containMAXHeight - 40;
		itemProText.text = "[643a1f]";
		// A stat line appears only when its minimum (or hp) is above 0. get3LengthStrByStr pads
		// the value so the refine bonus from equipDetail lines up in a column.
		if (equip.attack_min > 0)
		{
			itemProText.text += IntensifyUtil.switchProStringToName("attack") +
				"：" + get3LengthStrByStr(equip.attack_min + "-" + equip.attack_max) + equipDetail(equip, "attack") + "\n";
		}
		if (equip.defence_min > 0)
		{
			itemProText.text += IntensifyUtil.switchProStringToName("defence") +
				"：" + get3LengthStrByStr(equip.defence_min + "-" + equip.defence_max) + equipDetail(equip, "defence") + "\n";
		}
		if (equip.hp > 0)
		{
			itemProText.text += IntensifyUtil.switchProStringToName("health") +
				"：" + get3LengthStrByStr(equip.hp.ToString()) + equipDetail(equip, "health") + "\n";
		}
		itemProText.transform.localPosition = new Vector3(32, containMAXHeight, 0f);
		// The cursor again moves down by the printed height minus 10.
		containMAXHeight -= (int)itemProText.printedSize.y - 10;

		// Only the first entry's currPro decides whether the extra-stats section is shown at all.
		if (equip.superInfo.Count > 0 && equip.superInfo[0].currPro != 0) 
		{
			separatorSprite3.gameObject.SetActive(true);
			separatorSprite3.transform.localPosition = new Vector3(183f, containMAXHeight, 0f);
			containMAXHeight = containMAXHeight - 20;
			itemSuperProText.gameObject.SetActive(true);
			itemSuperProText.text = "[643a1f]";
			for (int k = 0; k < equip.superInfo.Count; k++) 
			{
				EquipWashGroupVO item = equip.superInfo[k];
				itemSuperProText.text += IntensifyUtil.switchProStringToName(item.attribute_type) + ":" + item.currPro 
					+ "（" + item.minPro + "-" + item.maxPro + "）";
				if (k < equip.superInfo.Count - 1) itemSuperProText.text += "\n";
			}
			itemSuperProText.transform.localPosition = new Vector3(32, containMAXHeight, 0f);
			// Unlike the earlier steps, this subtracts the full height plus 14 more.
			containMAXHeight = containMAXHeight - (int)itemSuperProText.printedSize.y - 14;
		}

		if (equip.isWashed()) 
		{
			separatorSprite6.gameObject.SetActive(true);
			separatorSprite6.transform.localPosition = new Vector3(183f, containMAXHeight, 0f);
			containMAXHeight = containMAXHeight - 20;
			itemWashLabel.gameObject.SetActive(true);
			itemWashLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0f);
			itemWashLabel.text = "[643a1f]";
			// Entries with currPro <= 0 are skipped. Parity follows the index k, not the number of
			// entries shown: an odd k ends a line, and an even k gets padding from getSpaceByStr
			// so two entries share a row.
			for (int k = 0; k < equip.washInfo.currWashInfo.Count; k++) 
			{
				EquipWashGroupVO item = equip.washInfo.currWashInfo[k];
				if (item.currPro <= 0) continue;
				itemWashLabel.text += IntensifyUtil.switchProStringToName(item.attribute_type) + ":" + item.currPro;
				if (k % 2 != 0) itemWashLabel.text += "\n";
				else itemWashLabel.text += this.getSpaceByStr(item.currPro.ToString());
			}
			// The parity of the total entry count picks the spacing: even moves down by height
			// minus 10, odd by height plus 13.
			if (equip.washInfo.currWashInfo.Count % 2 == 0)
				containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
			else containMAXHeight = containMAXHeight - (int)itemWashLabel.printedSize.y - 13;
		}

		if (equip.jewel_list.Count > 0) 
		{
			separatorSprite4.gameObject.SetActive(true);
			separatorSprite4.transform.localPosition = new Vector3(183f, containMAXHeight, 0f);
			containMAXHeight = containMAXHeight - 20;
			itemInlayLabel.gameObject.SetActive(true);
			itemInlayLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0f);
			itemInlayLabel.text = "[643a1f]";
			for (int k = 0; k < equip.jewel_list.Count; k++) 
			{
				// Each proList entry is read as a List<object> holding an attribute key at [0] and
				// a value at [1]. A jewel's attributes are joined with no separator between them.
				ToolVO vo = MoreUtil.getVoById(equip.jewel_list[k].obj_id.ToString());
				itemInlayLabel.text += vo.name + "     ";
				for (int l = 0; l < vo.proList.Count; l++) 
				{
					List<object> attr = vo.proList[l] as List<object>;
					itemInlayLabel.text += IntensifyUtil.switchProStringToName(attr[0].ToString()) + "：" + attr[1];
				}
    			if (k < equip.jewel_list.Count - 1) itemInlayLabel.text += "\n";
			}
			containMAXHeight = containMAXHeight - (int)itemInlayLabel.printedSize.y;
		}

		// With no normal jewels but some special ones, the inlay label is reused to show the
		// 107032 text at x 30, and the cursor drops 5 and then 24 px.
		if (equip.jewel_list.Count <= 0 && equip.specialJewel.Count > 0)
		{
			containMAXHeight -= 5;
			itemInlayLabel.gameObject.SetActive(true);
			itemInlayLabel.transform.localPosition = new Vector3(30f, containMAXHeight, 0f);
			itemInlayLabel.text = LanUtil.getValue(107032);
			containMAXHeight -= 24;
		}

		// Special jewels with obj_id 0 are skipped. Each one shown adds a line and moves the
		// cursor a fixed 24 px, not a measured height.
		for (int k = 0; k < equip.specialJewel.Count; k++)
		{
			if (equip.specialJewel[k].obj_id != 0)
			{
				ToolVO vo = MoreUtil.getVoById(equip.specialJewel[k].obj_id.ToString());
				itemInlayLabel.text += "\n" + vo.name + "     ";
				for (int l = 0; l < vo.proList.Count; l++)
				{
					List<object> attr = vo.proList[l] as List<object>;
					itemInlayLabel.text += IntensifyUtil.switchProStringToName(attr[0].ToString()) + "：" + attr[1];
				}
				containMAXHeight -= 24;
			}
		}

		// Example: a final cursor of -800 exceeds 595. The collider then covers the full depth:
		// centerY = -(800+175)/2 = -487 (C# division truncates toward zero) and sizeY = 625.
		if (DataUtils.absInt(containMAXHeight) > defaultHeight)
		{
			downBtn.gameObject.SetActive(true);
			upBtn.gameObject.SetActive(true);

			uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
			int centerX = fw.w / 2;
			int centerY = -(DataUtils.absInt(containMAXHeight) + startY) / 2;
			int sizeY = DataUtils.absInt(containMAXHeight) - startY;
			int sizeX = fw.w;

			bc = uiPanel.gameObject.AddComponent<BoxCollider>();
			bc.center = new Vector3(centerX, centerY);
			bc.size = new Vector3(sizeX - 20, sizeY);
			// Recorded before the cursor is reset below, so OnBtnClick later scrolls by 800 - 595
			// = 205 in the example.
			maxHeight = DataUtils.absInt(containMAXHeight);


			// The visible clip region uses defaultHeight: centerY = -(595+175)/2 = -385 and height
			// 420. The footer below is then laid out at the clipped depth, not the full one.
			containMAXHeight = -defaultHeight;
			centerX = fw.w / 2;
			centerY = -(DataUtils.absInt(containMAXHeight) + startY) / 2;
			sizeY = DataUtils.absInt(containMAXHeight) - startY;
			sizeX = fw.w;
			uiPanel.baseClipRegion = new Vector4(centerX, centerY, sizeX, sizeY);
			dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
			// Vector3.up limits dragging to the vertical axis.
			dragPanel.scale = Vector3.up;
			uiPanel.gameObject.AddComponent<UIDragPanelContents>();
		}

		// The footer sits 10 px below the cursor: the price text 10 px lower still, the buttons at
		// -18 and -17, and the money icon at -20.
		containMAXHeight = containMAXHeight - 10;
		//itemPrice
		itemPriceText.transform.localPosition = new Vector3(32, containMAXHeight - 10, 0f);
		downBtn.setLocation(270, containMAXHeight - 18, -10);
		upBtn.setLocation(305, containMAXHeight - 17, -10);
		// A positive sysPrice shows the price and the "money_" icon for sellMoneyType; otherwise
		// the 105502 text is shown and the icon is hidden.
		if (equip.sysPrice > 0)
		{
			itemPriceText.text = LanUtil.getValue(105501) + "    " + equip.sysPrice;
			moneySprite.spriteName = "money_" + equip.sellMoneyType;
			moneySprite.MakePixelPerfect();
			moneySprite.transform.localPosition = new Vector3(97, containMAXHeight - 20, 0);
			moneySprite.gameObject.SetActive(true);
		}
		else
		{
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive(false);
		}

		// A 35 px bottom margin. The window background is set to the absolute cursor, and bgSprite
		// is fw.w - 43 wide and 90 px shorter.
		containMAXHeight = containMAXHeight - 35;
		//根据内容长度设置窗口和底板的尺寸
		fw.setBGsize(DataUtils.absInt(containMAXHeight));
		bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(containMAXHeight) - 90);

		// Clears the deferral state; the values are needed only to replay a call made before
		// initComponet.
		flawin = null;
		thisvo = null;

		// tier is the level divided by 10, and the first level % 10 stars use tier + 1. For level
		// 23, stars 0 to 2 get names built from "petSoulStar" and 3, and stars 3 to 9 from
		// "petSoulStar" and 2.
		int refine_level = equip.intensifyLevel;
		for (int m = 0; m < 10; m++)
		{
			int tier = refine_level / 10;
			if (m < refine_level % 10)
			{
				spriteList[m].spriteName = LanUtil.StringProfile("petSoulStar", (tier + 1).ToString());
			}
			else
			{
				spriteList[m].spriteName = LanUtil.StringProfile("petSoulStar", tier.ToString());
			}
		}
	}

	/// <summary>
	/// Returns the refine bonus text for one stat key, or an empty string. It finds the
	/// refine_result entry whose equip_part matches the item and reads the pair stored at
	/// key.(level-1).0 and key.(level-1).1. For level 3 and key "attack", values 10 and 25 give a
	/// colored "+15"; level 0 always gives an empty string.
	/// </summary>
	private string equipDetail(ToolVO tempVO, string pro)
	{
		EquipVO vo = tempVO as EquipVO;
		string bonusText = "";
		if (IntensifyConfig.getConfig() != null)
		{
			List<string> tArr = IntensifyUtil.getProString();
			System.Collections.Generic.Dictionary<string, object> grovalConfig = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as System.Collections.Generic.Dictionary<string, object>;
			int resultCount = (JsonUtil.getMiniObject(grovalConfig, "refine_result") as List<object>).Count;
			for (int i = 0; i < resultCount; i++)
			{
				if (JsonUtil.getInt(grovalConfig, "refine_result." + i + ".equip_part") == vo.part)
				{
					System.Collections.Generic.Dictionary<string, object> itemvo = JsonUtil.getMiniObject(grovalConfig, "refine_result." + i) as System.Collections.Generic.Dictionary<string, object>;
					// intensifyProArray is indexed by part - 1, so parts are counted from 1.
					List<string> arrOfPart = IntensifyUtil.intensifyProArray[vo.part - 1];
					for (int j = 0; j < arrOfPart.Count; j++)
					{
						// p1 and p2 are read for every key in the part's list, but only the key
						// equal to pro affects the result. The loop breaks as soon as that key is
						// found.
						int p1 = vo.intensifyLevel == 0 ? 0 : JsonUtil.getInt(itemvo, arrOfPart[j] + "." + (vo.intensifyLevel - 1) + ".0");
						int p2 = vo.intensifyLevel == 0 ? 0 : JsonUtil.getInt(itemvo, arrOfPart[j] + "." + (vo.intensifyLevel - 1) + ".1");

						if (arrOfPart[j] == pro)
						{
							if (DataUtils.absInt(p1 - p2) == 0)
							{
								break;
							}
							else
							{
								bonusText += HtmlUtil.Color("+" + DataUtils.absInt(p1 - p2), "1f9fbb");
								break;
							}
						}

					}
				}
			}
		}
		return bonusText;
	}

	/// <summary>
	/// Pads a stat value with trailing spaces so the following text lines up: the longer the
	/// string, the fewer spaces it gets. A 9-character value gets 3 spaces and a 10-character one
	/// gets 2; values of 0 or more than 10 characters are returned unchanged.
	/// </summary>
	private string get3LengthStrByStr(string str)
	{
		if (str.Length == 1)
		{
			return str + "                   ";
		}
		else if (str.Length == 2)
		{
			return str + "                 ";
		}
		else if (str.Length == 3)
		{
			return str + "                ";
		}
		else if (str.Length == 4)
		{
			return str + "              ";
		}
		else if (str.Length == 5)
		{
			return str + "            ";
		}
		else if (str.Length == 6)
		{
			return str + "          ";
		}
		else if (str.Length == 7)
		{
			return str + "        ";
		}
		else if (str.Length == 8)
		{
			return str + "      ";
		}
		else if (str.Length == 9)
		{
			return str + "   ";
		}
		else if (str.Length == 10)
		{
			return str + "  ";
		}

		return str;
	}

	/// <summary>
	/// Returns the gap placed after an even-indexed wash entry; shorter numbers get longer gaps.
	/// Lengths of 0 or more than 5 fall through to the default.
	/// </summary>
	private string getSpaceByStr(string str)
	{
		string spaceLength = "          ";
		if (str.Length == 1)
		{
			spaceLength = "             ";
		}
		else if (str.Length == 2)
		{
			spaceLength = "           ";
		}
		else if (str.Length == 3)
		{
			spaceLength = "         ";
		}
		else if (str.Length == 4)
		{
			spaceLength = "       ";
		}
		else if (str.Length == 5)
		{
			spaceLength = "      ";
		}
		return spaceLength;
	}

	/// <summary>
	/// Replaces equip.washInfo with a new object and copies three polish groups from the message:
	/// current, single and batch, where batch is a list of lists. Each entry copies attr_type,
	/// color, cur_value, lock_index and max_value; minPro is not set for them.
	/// </summary>
	private void SetEquipWashInfo(EquipVO equip, Proto10001 data) {
		//创建洗练信息对象
		equip.washInfo = new EquipWashInfo();
		equip.washInfo.processValue = data.base_polish.process_value;
		//解析当前洗练信息
		for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO item = new EquipWashGroupVO();
			item.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
			item.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
			item.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
			item.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
			item.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.currWashInfo.Add(item);
		}
		//解析单次洗练信息
		for (int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO item = new EquipWashGroupVO();
			item.attribute_type = data.base_polish.single_polish_info.equip_polish_info[i].attr_type;
			item.color = data.base_polish.single_polish_info.equip_polish_info[i].color;
			item.currPro = data.base_polish.single_polish_info.equip_polish_info[i].cur_value;
			item.index = data.base_polish.single_polish_info.equip_polish_info[i].lock_index;
			item.maxPro = data.base_polish.single_polish_info.equip_polish_info[i].max_value;
			equip.washInfo.singleWashInfo.Add(item);
		}
		//解析十次洗练信息
		for (int i = 0; i < data.base_polish.batch_polish_info.Count; i++)
		{
			List<EquipWashGroupVO> tempList = new List<EquipWashGroupVO>();
			for (int j = 0; j < data.base_polish.batch_polish_info[i].equip_polish_info.Count; j++)
			{
				EquipWashGroupVO item = new EquipWashGroupVO();
				item.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info[j].attr_type;
				item.color = data.base_polish.batch_polish_info[i].equip_polish_info[j].color;
				item.currPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].cur_value;
				item.index = data.base_polish.batch_polish_info[i].equip_polish_info[j].lock_index;
				item.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].max_value;
				tempList.Add(item);
			}
			equip.washInfo.batchWashInfo.Add(tempList);
		}
		//解析极品属性信息
		equip.superInfo = new List<EquipWashGroupVO>();
		for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++) 
		{
			EquipWashGroupVO item = new EquipWashGroupVO();
			item.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			item.color = data.extras_attr.equip_polish_info[i].color;
			item.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			item.index = data.extras_attr.equip_polish_info[i].lock_index;
			List<object> attr = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + item.attribute_type) as List<object>;
			if (attr != null)
			{
				item.minPro = System.Convert.ToInt32(attr[0]);
				item.maxPro = System.Convert.ToInt32(attr[1]);
			}
			equip.superInfo.Add(item);
		}
	}
}
