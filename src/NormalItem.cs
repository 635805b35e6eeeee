/*
 * Builds an NGUI item-detail tooltip panel for a ToolVO and sizes the ItemDetailWindow that hosts
 * it. initComponet creates every sprite and label as a child of this object. setDatas fills them
 * and stacks them top to bottom by lowering the containMAXHeight cursor, then sizes the window and
 * backgrounds from the final cursor. If setDatas arrives before initComponet has run, the data and
 * window are parked in tempData and flawin, and initComponet replays the call when it finishes.
 * KeepsakeVO data swaps the description and grid background for three stat lines.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class NormalItem : BasePanel
{
	/// <summary>
	/// Set when setDatas is called before the widgets exist; initComponet clears it and replays
	/// setDatas with the parked data.
	/// </summary>
	private bool isWaiting;

	/// <summary>
	/// Becomes true only at the end of initComponet, once every widget exists; setDatas lays out
	/// only when it is true.
	/// </summary>
	public bool isCreate;

	private UISprite bgSprite;

	private UISprite nameBg;

	private UILabel itemNameText;

	private UILabel itemLvlText;

	private UILabel itemDesText;

	private UILabel itemForce;

	private UILabel itemAttributeText;

	private UILabel itemBindText;

	private UILabel itemPriceText;

	private ToolImage itemImage;

	private UISprite moneySprite;

	private UILabel itemlistDes;

	private UISprite gridBg;

	private UISprite separatorSprite1;

	private UISprite separatorSprite2;

	private UISprite separatorSprite3;

	private int thisID;

	/// <summary>
	/// Running vertical layout cursor in local units, negative downward, starting at -140. Each
	/// block is placed at the cursor, and the cursor then drops by that block's printed height.
	/// setDatas never resets it, so a second call continues from where the previous call left it.
	/// </summary>
	public int containMAXHeight = -140;

	private GameObject go;

	/// <summary>
	/// Hosting window passed to setDatas; it is kept only until that layout pass ends and is then
	/// set to null.
	/// </summary>
	private ItemDetailWindow flawin;

	/// <summary>
	/// Unity runs Start before the first frame, so the widgets do not exist on the frame this
	/// component is added; setDatas handles that case through isWaiting.
	/// </summary>
	private void Start()
	{
		this.initComponet();
	}

	/// <summary>
	/// Widgets with fixed spots are positioned here; labels whose place depends on content only get
	/// pivot, size and overflow mode, and setDatas moves them. defence, tenacity, dodge,
	/// separatorSprite3 and moneySprite start hidden.
	/// </summary>
	public void initComponet()
	{
		this.nameBg = UICreate.createUISprite(base.gameObject, "titleBg8", 179f, -32f, null, null);
		this.nameBg.SetDimensions(291, 30);
		this.nameBg.name = "nameBg";
		this.nameBg.depth = 0;
		float posX = 0f;
		float posY = 0f;
		this.bgSprite = UICreate.createUISprite(base.gameObject, "defaultBaseboard10", posX, posY, null, null);
		this.bgSprite.pivot = UIWidget.Pivot.TopLeft;
		this.bgSprite.transform.localPosition = new Vector3(21f, -50f);
		this.itemNameText = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.alignment = NGUIText.Alignment.Center;
		this.itemNameText.pivot = UIWidget.Pivot.Center;
		this.itemNameText.transform.localPosition = new Vector3(179f, -34f, 0f);
		this.go = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
		this.itemImage = this.go.AddComponent<ToolImage>();
		this.go.name = "itemImage";
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(68f, -96f, 0f);
		this.itemImage.setPackImageDepth(2);
		this.itemImage.showItemCount = false;
		this.itemImage.enable = false;
		this.gridBg = UICreate.createUISprite(base.gameObject, "defaultBaseboard7", 0f, 0f, null, null);
		this.gridBg.pivot = UIWidget.Pivot.TopLeft;
		this.gridBg.SetDimensions(296, 137);
		this.gridBg.transform.localPosition = new Vector3(30f, -145f, 0f);
		this.separatorSprite1 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
		this.separatorSprite1.name = "separatorSprite1";
		this.separatorSprite1.transform.localPosition = new Vector3(182f, -141f, 0f);
		this.separatorSprite1.SetDimensions(290, 2);
		this.itemLvlText = UICreate.createYellowLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemLvlText.transform.localPosition = new Vector3(121f, -87f, 0f);
		this.itemLvlText.name = "itemLvlText";
		this.itemLvlText.depth = 2;
		this.itemDesText = UICreate.createYellowLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
		this.itemDesText.pivot = UIWidget.Pivot.TopLeft;
		this.itemDesText.name = "itemDesText";
		this.itemDesText.SetDimensions(280, 20);
		this.itemDesText.spacingY = 4;
		this.itemForce = UICreate.createNormalLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemForce.overflowMethod = UILabel.Overflow.ResizeHeight;
		this.itemForce.pivot = UIWidget.Pivot.TopLeft;
		this.itemForce.name = "itemForce";
		this.itemForce.SetDimensions(300, 20);
		this.itemForce.spacingY = 4;
		this.itemAttributeText = UICreate.createNormalLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemAttributeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		this.itemAttributeText.pivot = UIWidget.Pivot.TopLeft;
		this.itemAttributeText.name = "itemAttributeText";
		this.itemAttributeText.SetDimensions(300, 20);
		this.itemAttributeText.spacingY = 4;
		this.itemBindText = UICreate.createLabel(base.gameObject, "", 121, -114, 100, 30, 20);
		this.itemBindText.name = "itemBindText";
		this.separatorSprite2 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
		this.separatorSprite2.name = "separatorSprite2";
		this.separatorSprite2.SetDimensions(290, 2);
		this.separatorSprite3 = UICreate.createUISprite(base.gameObject, "cutoffRule", 0f, 0f, null, null);
		this.separatorSprite3.name = "separatorSprite3";
		this.separatorSprite3.SetDimensions(300, 3);
		this.separatorSprite3.gameObject.SetActive(false);
		this.itemlistDes = UICreate.createYellowLabel(base.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
		this.itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		this.itemlistDes.name = "itemlistDes";
		this.itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0f);
		this.itemlistDes.SetDimensions(180, 100);
		this.itemlistDes.spacingY = 4;
		this.itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		this.itemlistDes.color = Color.white;
		// setDatas overwrites this text in both of its price branches.
		this.itemPriceText = UICreate.createYellowLabel(base.gameObject, LanUtil.getValue(105501) + "  23450", 0, 0, 100, 30, 20);
		this.itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		this.itemPriceText.name = "itemPriceText";
		this.moneySprite = UICreate.createMoneyIcon(base.gameObject, 1, 0f, 0f, -0.01f, 0);
		this.moneySprite.gameObject.SetActive(false);
		this.defence = UICreate.createLabel(base.gameObject, "defence", 24, -177, 100, 30, 20);
		this.defence.name = "defence";
		this.defence.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
		this.defence.overflowMethod = UILabel.Overflow.ResizeFreely;
		this.defence.pivot = UIWidget.Pivot.TopLeft;
		this.defence.alignment = NGUIText.Alignment.Left;
		this.defence.effectStyle = UILabel.Effect.None;
		this.defence.gameObject.SetActive(false);
		this.tenacity = UICreate.createLabel(base.gameObject, "tenacity", 24, -205, 100, 30, 20);
		this.tenacity.name = "tenacity";
		this.tenacity.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
		this.tenacity.overflowMethod = UILabel.Overflow.ResizeFreely;
		this.tenacity.effectStyle = UILabel.Effect.None;
		this.tenacity.alignment = NGUIText.Alignment.Left;
		this.tenacity.gameObject.SetActive(false);
		this.tenacity.pivot = UIWidget.Pivot.TopLeft;
		this.dodge = UICreate.createLabel(base.gameObject, "dodge", 24, -234, 100, 30, 20);
		this.dodge.name = "dodge";
		this.dodge.color = new Color(0.015686275f, 0.3019608f, 0.5137255f, 1f);
		this.dodge.overflowMethod = UILabel.Overflow.ResizeFreely;
		this.dodge.alignment = NGUIText.Alignment.Left;
		this.dodge.effectStyle = UILabel.Effect.None;
		this.dodge.gameObject.SetActive(false);
		this.dodge.pivot = UIWidget.Pivot.TopLeft;
		this.isCreate = true;
		// Replays a setDatas call that arrived early; data is non-null here because setDatas
		// returns before storing null.
		if (this.isWaiting)
		{
			this.isWaiting = false;
			this.setDatas(this.tempData, this.flawin);
		}
	}

	/// <summary>
	/// Holds data passed to setDatas while the widgets are not yet built; it is cleared once the
	/// layout pass starts.
	/// </summary>
	private ToolVO tempData = null;
	private UILabel defence = null;
	private UILabel tenacity = null;
	private UILabel dodge = null;

	public void setDatas(ToolVO data, ItemDetailWindow fw)
	{
		// Null data is ignored without touching any state.
		if (data == null)
		{
			return;
		}
		this.tempData = data;
		this.flawin = fw;
		if (!this.isCreate)
		{
			this.isWaiting = true;
		}
		else
		{
			this.itemImage.Value = data;
			this.tempData = null;
			this.itemNameText.text = ToolUtil.getPromptWinItemNameColor(data);
			this.itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
			// Levels above 1000 are split into quotient and remainder for the localized format,
			// e.g. 2015 gives 2 and 15.
			if (data.use_lvl > 1000)
			{
				this.itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000, data.use_lvl % 1000);
			}
			if (data is KeepsakeVO)
			{
				this.itemDesText.text = LanUtil.getValue(110459);
			}
			else
			{
				this.itemDesText.text = data.des;
				itemDesText.gameObject.AddComponent<HreflLabel>();
			}
			// The description sits 16 units below the cursor, and the cursor then drops by its
			// printed height plus 10. Example: cursor -140 and a 48-unit description put the label
			// at y -156 and the cursor at -198.
			this.itemDesText.transform.localPosition = new Vector3(38f, this.containMAXHeight - 16, 0f);
			this.containMAXHeight -= (int)this.itemDesText.printedSize.y + 10;
			// Only items that PiFengUtil.isShengLing accepts get a force line, after an extra
			// 10-unit gap; the value is truncated to int.
			if(PiFengUtil.isShengLing(data.id))
			{
				this.containMAXHeight -= 10;
				this.itemForce.text = string.Format("[0056ff]{0} [bc00ff]{1}", LanUtil.getValue("100392"), (int)InstrumentUtil.GetInstance().GetSumForce(data));
				this.itemForce.transform.localPosition = new Vector3(38f, this.containMAXHeight);
				this.containMAXHeight -= (int)this.itemForce.printedSize.y;
			}
			// allEmentList wins over proList; only one of them is shown. Each entry is a
			// List<object> with a property key at [0] and its value at [1]. The two multiplier
			// keys get a percent sign. Each line ends in a newline, and the cursor drops by the
			// printed height minus 27, e.g. an 80-unit block moves it by 53.
			if (data.allEmentList != null)
			{
				this.itemAttributeText.text = "[0d640f]";
				for (int i = 0; i < data.allEmentList.Count; i++)
				{
					var arr = data.allEmentList[i] as List<object>;
					if (arr[0].ToString() == "all_element_attack_multi" || arr[0].ToString() == "all_element_defence_multi")
						this.itemAttributeText.text += IntensifyUtil.switchProStringToName(arr[0].ToString()) + "：" + arr[1] + "%\n";
					else
						this.itemAttributeText.text += IntensifyUtil.switchProStringToName(arr[0].ToString()) + "：" + arr[1] + "\n";
				}
				this.itemAttributeText.transform.localPosition = new Vector3(38f, this.containMAXHeight, 0f);
				this.containMAXHeight -= (int)this.itemAttributeText.printedSize.y - 27;
			}
			else if (data.proList != null)
			{
				// proList lines use a fixed color, a 5-unit gap before them, and a cursor drop of
				// printed height minus 30.
				this.itemAttributeText.color = new Color(0.39215687f, 0.22745098f, 0.12156863f);
				this.containMAXHeight -= 5;
				this.itemAttributeText.text = "";
				for (int i2 = 0; i2 < data.proList.Count; i2++)
				{
					var arr = data.proList[i2] as List<object>;
					this.itemAttributeText.text += IntensifyUtil.switchProStringToName(arr[0].ToString()) + "：" + arr[1] + "\n";
				}
				this.itemAttributeText.transform.localPosition = new Vector3(38f, this.containMAXHeight, 0f);
				this.containMAXHeight -= (int)this.itemAttributeText.printedSize.y - 30;
			}
			// data.bind is used directly as an index into ToolUtil.BIND_TYPE_ARR, so it must fall
			// within that array.
			this.itemBindText.text = ToolUtil.BIND_TYPE_ARR[data.bind];
			this.containMAXHeight -= 5;
			this.separatorSprite2.transform.localPosition = new Vector3(182f, this.containMAXHeight, 0f);
			this.containMAXHeight -= 6;
			// Keepsake layout hides the grid background and stacks defence, tenacity and dodge,
			// each followed by a 4-unit gap, then shows the closing separator and leaves 7 more
			// units.
			if (data is KeepsakeVO)
			{
				this.gridBg.gameObject.SetActive(false);
				var kData = data as KeepsakeVO;
				this.separatorSprite3.gameObject.SetActive(true);
				this.defence.gameObject.SetActive(true);
				this.tenacity.gameObject.SetActive(true);
				this.dodge.gameObject.SetActive(true);
				this.defence.text = LanUtil.getValue(110460) + kData.defence;//防御
				this.tenacity.text = LanUtil.getValue(110461) + kData.tenacity;//韧性
				this.dodge.text = LanUtil.getValue(110462) + kData.dodge;//闪避
				this.defence.transform.localPosition = new Vector3(38f, this.containMAXHeight);
				this.containMAXHeight -= (int)this.defence.printedSize.y + 4;
				this.tenacity.transform.localPosition = new Vector3(38f, this.containMAXHeight);
				this.containMAXHeight -= (int)this.tenacity.printedSize.y + 4;
				this.dodge.transform.localPosition = new Vector3(38f, this.containMAXHeight);
				this.containMAXHeight -= (int)this.dodge.printedSize.y + 4;
				this.separatorSprite3.transform.localPosition = new Vector3(175f, this.containMAXHeight, 0f);
				this.containMAXHeight -= 7;
			}
			// The output line uses NGUI color markup for its localized prefix and the value. An
			// empty outputDes pulls the cursor up 25 units relative to the printed height;
			// otherwise a 5-unit gap follows.
			this.itemlistDes.text = string.Format("[572f0b]{0}[-][d81b1b]{1}[-]", LanUtil.getValue(100584), data.outputDes);
			this.itemlistDes.transform.localPosition = new Vector3(38f, this.containMAXHeight, 0f);
			this.itemlistDes.gameObject.AddComponent<HreflLabel>();
			if(data.outputDes=="")
				this.containMAXHeight -= (int)this.itemlistDes.printedSize.y - 25;
			else
				this.containMAXHeight -= (int)this.itemlistDes.printedSize.y + 5;
			// Grid background height follows the cursor, e.g. cursor -400 gives 252.
			this.gridBg.height = -this.containMAXHeight - 148;
			this.itemPriceText.transform.localPosition = new Vector3(38f, this.containMAXHeight - 11, 0f);
			
			// A positive sysPrice shows the price with the icon named "money_" plus sellMoneyType.
			// Otherwise a localized text is shown further right and the icon stays hidden.
			if (data.sysPrice > 0)
			{
				this.itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
				this.moneySprite.spriteName = "money_" + data.sellMoneyType;
				this.moneySprite.MakePixelPerfect();
				this.moneySprite.transform.localPosition = new Vector3(103f, this.containMAXHeight - 18, 0f);
				this.moneySprite.gameObject.SetActive(true);
			}
			else
			{
				this.itemPriceText.text = LanUtil.getValue(105502);
				this.itemPriceText.transform.localPosition = new Vector3(140f, this.containMAXHeight - 11, 0f);
				this.moneySprite.gameObject.SetActive(false);
			}
			// A final 35-unit bottom margin. The window background takes the absolute cursor, and
			// the inner background is 43 narrower than the window and 80 shorter than that height.
			this.containMAXHeight -= 35;
			this.flawin.setBGsize(DataUtils.absInt(this.containMAXHeight));
			this.flawin.setDepth(PopupUtil.getNewDepth());
			this.bgSprite.SetDimensions(this.flawin.w - 43, DataUtils.absInt(this.containMAXHeight) - 80);
			this.flawin = null;
		}
	}

	/// <summary>
	/// Reports the total laid-out height as the absolute cursor, which is 140 before any setDatas
	/// pass.
	/// </summary>
	public override int getHeight()
	{
		return DataUtils.absInt(this.containMAXHeight);
	}

	/// <summary>
	/// Puts the money icon 55 units right of the price label's left edge, taking the edge as label
	/// x minus its scaled rendered width. The icon goes 17.5 units above the cursor.
	/// </summary>
	private void setMoneyLocaiton()
	{
		if (this.itemPriceText != null && this.moneySprite != null)
		{
			float x = NGUIMath.CalculateRelativeWidgetBounds(this.itemPriceText.transform).size.x * this.itemPriceText.transform.localScale.x;
			this.moneySprite.transform.localPosition = new Vector3(this.itemPriceText.transform.localPosition.x - x + 55f, this.containMAXHeight - 7.5f + 25f, 0f);
			this.moneySprite.gameObject.SetActive(true);
		}
	}
}
