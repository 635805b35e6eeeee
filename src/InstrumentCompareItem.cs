/*
 * Builds an instrument detail card for a comparison window from NGUI sprites and labels, then
 * fills it from a ToolVO and lays its sections out from top to bottom. Start calls initComponet,
 * which creates every widget once. setDatas writes the texts and positions each section by
 * lowering containMAXHeight by the measured height of the label above it. If setDatas runs before
 * the widgets exist, it stores the data and window, and initComponet replays the call when it
 * finishes. The final bottom value sizes the window through setBGsize and is what getHeight
 * reports.
 */
using System;
using UnityEngine;

public class InstrumentCompareItem : BasePanel {
	public bool isCreate = false; //是否已经创建过了
	private bool isWaiting = false; //是否在等待
	private UISprite bgSprite; //背景图片
	private UISprite nameBg; //物品名称背景
	private UILabel itemNameText;//物品名称
	private UILabel itemQualityText;//物品质量
	private UILabel itemLvlText;//使用等级
	private UILabel itemGradeText;//物品评分
	private UILabel itemProText;//物品属性加成
	private UILabel itemAttributeText;//物品属性
	private UILabel itemPriceText;//物品价格
	private ToolImage itemImage;//物品图片
	private UISprite moneySprite;//货币图标
	private UILabel itemlistDes;//物品描述
	private UISprite gridBg;//信息背景
	private UISprite separatorSprite1;//分隔线1
	private UISprite separatorSprite2;//分隔线2
	private UISprite separatorSprite3;//分隔线3
	private int type; //乐器类型
	private ToolVO thisvo;
	private InstrumentVO tempVO;
	private GameObject go;
	/// <summary>
	/// Starts at -140 and only decreases inside setDatas. It is not reset, so each setDatas call
	/// continues from the bottom the previous call left.
	/// </summary>
	public int containMAXHeight = -140; //当前内容区域最低位置，用于计算高度
	private int instrumentScore; //乐器评分

	private UISprite dressOnSprite;
	/// <summary>
	/// Holds the window only from setDatas until the end of its layout pass, so a deferred call can
	/// be replayed with the same window.
	/// </summary>
	private CompareWindow flawin;

	/// <summary>
	/// The widgets exist only after Unity runs Start, so any setDatas call made earlier takes the
	/// deferred path.
	/// </summary>
	void Start() {
		initComponet();
	}

	/**
		 * 初始化组件
		 * */
	public void initComponet() {
		//物品名称背景
		nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179f, -32f, null, null);
		nameBg.SetDimensions(291, 30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;
		//背景图片
		bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0f, 0f, null, null);
		bgSprite.pivot = UIWidget.Pivot.Left;
		bgSprite.transform.localPosition = new Vector3(21f, -50f);
		bgSprite.name = "bg";
		bgSprite.depth = 0;
		//物品名称
		itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(175f, -34, 0);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		//图片
		go = UICreate.createGameObject(this.gameObject, 0f, 0f, 0f);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(68f, -96, 0f);
		go.name = "itemImage";
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;
		//背景框
		gridBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 0f, 0f, null, null);
		gridBg.pivot = UIWidget.Pivot.Left;
		gridBg.SetDimensions(296, 137);
		gridBg.transform.localPosition = new Vector3(30f, -145, 0);

		//穿戴
		dressOnSprite = UICreate.createUISprite(this.gameObject, "dressOn", 280f, -90f, null, null);
		dressOnSprite.SetDimensions(108, 80);
		dressOnSprite.depth = 5;
		dressOnSprite.name = "dressOnSprite";

		//分隔符1
		separatorSprite1 = UICreate.createUISprite(this.gameObject, "cutoffRule", 0f, 0f, null, null);
		separatorSprite1.name = "separatorSprite1";
		separatorSprite1.transform.localPosition = new Vector3(182f, -141, 0);
		separatorSprite1.SetDimensions(290, 3);
		//物品质量
		itemQualityText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemQualityText.transform.localPosition = new Vector3(115f, -78, 0);
		itemQualityText.name = "itemQualityText";
		itemQualityText.depth = 2;
		//使用等级
		itemLvlText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3(115f, -105, 0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
		//物品评分
		itemGradeText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemGradeText.pivot = UIWidget.Pivot.Left;
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions(300, 0);
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		//物品属性
		itemAttributeText = UICreate.createNormalLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemAttributeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemAttributeText.pivot = UIWidget.Pivot.Left;
		itemAttributeText.name = "itemAttributeText";
		itemAttributeText.SetDimensions(300, 20);
		itemAttributeText.spacingY = 4;
		//分隔符2
		separatorSprite2 = UICreate.createUISprite(this.gameObject, "cutoffRule", 0f, 0f, null, null);
		separatorSprite2.name = "separatorSprite2";
		separatorSprite2.SetDimensions(290, 3);
		//物品属性加成
		itemProText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		itemProText.pivot = UIWidget.Pivot.Left;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions(300, 0);
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		//分隔符3
		separatorSprite3 = UICreate.createUISprite(this.gameObject, "cutoffRule", 0f, 0f, null, null);
		separatorSprite3.name = "separatorSprite3";
		separatorSprite3.SetDimensions(290, 3);

		//物品介绍
		itemlistDes = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
		itemlistDes.pivot = UIWidget.Pivot.Left;
		itemlistDes.name = "itemlistDes";
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemlistDes.SetDimensions(300, 20);
		itemlistDes.color = Color.white;

		//价格
		itemPriceText = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(105501) + "  23450", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.Left;
		itemPriceText.name = "itemPriceText";
		//货币图标
		moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0, 0f, -0.01f, 0);
		moneySprite.gameObject.SetActive(false);

		// isCreate is set only after every widget exists, so the replayed setDatas below can use
		// all of them, fed from the thisvo and flawin that the deferred call stored.
		isCreate = true;
		if (isWaiting) {
			isWaiting = false;
			setDatas(thisvo, flawin);
		}
	}

	/// <summary>
	/// Null data returns before any state changes. Without widgets, the call only records data and
	/// window and sets isWaiting for initComponet to replay.
	/// </summary>
	public void setDatas(ToolVO data, CompareWindow fw) {
		if (data == null)
			return;
		thisvo = data;
		flawin = fw;
		if (!isCreate) {
			isWaiting = true;
			return;
		}

		tempVO = data as InstrumentVO;
		// The instrument type is the single digit at index 7 of the id, so the id must be at least
		// eight characters long. For example, an id whose eighth character is '3' gives type 3.
		type = Convert.ToInt32(tempVO.id.Substring(7, 1));
		itemImage.Value = data;

		itemNameText.text = ToolUtil.getItemNameWithColor(data);

		itemQualityText.text = "[572f0b]" + LanUtil.getValue(112026) + InstrumentUtil.getQualityStr(data.color);

		//使用等级
		itemLvlText.text = "[572f0b]" + LanUtil.getValue("100546") + (data.use_lvl);
		// Levels above 1000 are split into two format arguments: use_lvl 2015 passes 2 and 15 to
		// the format text 107538.
		if (data.use_lvl > 1000)
			itemLvlText.text = "[572f0b]" + LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000, data.use_lvl % 1000);
		
		// The score label sits 10 units below the current bottom. Its printed height then lowers
		// the bottom, so a 24-unit label moves -140 to -164.
		itemGradeText.transform.localPosition = new Vector3(38f, containMAXHeight - 10, 0);
		instrumentScore = 0;
		instrumentScore = InstrumentUtil.GetItemForce(type, tempVO.additionalList);
		itemGradeText.text = LanUtil.StringProfile(new string[] {"[572f0b]" , LanUtil.getValue(105452) , "[-][ff00ff]" , instrumentScore.ToString() , "[-]"});
		
		containMAXHeight -= (int)(itemGradeText.printedSize.y);
		
		
		separatorSprite2.transform.localPosition = new Vector3(180f, containMAXHeight - 10, 0);
		
		itemProText.text = LanUtil.getValue(112027) + "\n[1EFF00]";
		// Each bonus value becomes one formatted entry after the header and the green color code,
		// with the type name from the instrument type.
		for (int i = 0; i < tempVO.additionalList.Count; i++) {
			int additional = tempVO.additionalList[i];
			// Only positive values use format 112013. Zero and negative values use 112014 with the
			// absolute value, so -5 shows as 5 in the other format.
			if (additional > 0) {
				itemProText.text += string.Format(LanUtil.getValue(112013) , InstrumentUtil.getTypeStr(type) , additional );
			} else {
				itemProText.text += string.Format(LanUtil.getValue(112014) , InstrumentUtil.getTypeStr(type) , Math.Abs(additional) );
			}
		}

		itemProText.transform.localPosition = new Vector3(38f, containMAXHeight - 15, 0);
		
		// The bottom drops by the printed height minus 20. A 60-unit bonus block lowers it by only
		// 40.
		containMAXHeight -= (int)(itemProText.printedSize.y) - 20;
		
		separatorSprite3.transform.localPosition = new Vector3(180f, containMAXHeight - 10, 0);
		
		containMAXHeight -= 5;
		
		itemlistDes.text = string.Format("[572f0b]{0}[-][d81b1b]{1}[-]", LanUtil.getValue(100584), data.outputDes);
		itemlistDes.transform.localPosition = new Vector3(38f, containMAXHeight - 10, 0);
		itemlistDes.gameObject.AddComponent<HreflLabel>();
		// An empty description raises the drop by 25 less than the printed height. A non-empty one
		// adds 5, so the gap below differs by 30 between the cases.
		if (data.outputDes == "")
			containMAXHeight -= ((int)itemlistDes.printedSize.y) - 25;
		else
			containMAXHeight -= ((int)itemlistDes.printedSize.y) + 5;
		
		// The info frame grows with the content. A bottom of -300 gives a height of 300 - 143 =
		// 157.
		gridBg.height = -containMAXHeight - 143;
		
		itemPriceText.transform.localPosition = new Vector3(38f, containMAXHeight - 11, 0);
		// A positive price shows the value and the currency icon named "money_" plus
		// sellMoneyType. Otherwise the text 105502 is shown and the icon stays hidden.
		if (data.sysPrice > 0) {
			itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
			moneySprite.spriteName = string.Concat("money_", data.sellMoneyType);
			moneySprite.transform.localPosition = new Vector3(103, containMAXHeight - 18, 0);
			moneySprite.gameObject.SetActive(true);
		} else {
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive(false);
		}
		// Reserves 35 units for the price row before the total height goes to the window and the
		// inner background.
		containMAXHeight -= 35;
		flawin.setBGsize(DataUtils.absInt(containMAXHeight));
		bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(containMAXHeight) - 77);
		
		// Drops the references kept for a deferred replay now that layout is done.
		thisvo = null;
		flawin = null;
	}
	/**获得组件实际的高度*/
	public override int getHeight() {
		// Reports the content height as a positive number, so before any data it returns 140.
		return DataUtils.absInt(containMAXHeight);
	}

	private void setMoneyLocaiton() {
		if (itemPriceText != null && moneySprite != null) {
			// Measures the price label's rendered width, scaled by its local scale, to place the
			// currency icon relative to the label's x position.
			float width = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
			moneySprite.transform.localPosition = new Vector3(itemPriceText.transform.localPosition.x - width + 55, containMAXHeight - 7.5f + 25, 0f);
			moneySprite.gameObject.SetActive(true);
		}
		
	}
}
