/*
 * Shows one recommended mall item: icon, name, and base, current and VIP price rows, each with a
 * currency icon. Unity's Start builds the widgets. setData stores a MallItemVO and runs waitwait
 * 0.1 s later, which builds a ToolVO and turns each price row on or off according to whether that
 * price is positive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RecMallItemCell : MonoBehaviour
{
	private UISprite delLineImage;
	private UILabel itemBasePriceText;
	private UILabel itemCurrPriceText;
	private UILabel itemVIPPriceText;
	private UILabel itemNameText;
	private UILabel serverLimitText;
	private UILabel personLimitText;
	private ToolImage itemImage;
	private UIPanel imageContain;
	private UISlicedSprite itemBg;
	private ToolVO toolData;
	private MallItemVO mallVO;
	private List<UISprite> moneyIconArr = new List<UISprite>();
	private List<UIAtlasSimpleBg> typeImageArr = new List<UIAtlasSimpleBg>();
	private bool hiddenBg = false;

	public RecMallItemCell()
	{
	}

	public void dispose()
	{
		DestoryUtil.disposeUIAtlasSimpleBg(this.typeImageArr);
	}

	/// <summary>
	/// Builds widgets at fixed offsets; Unity calls it once before this component's first frame.
	/// </summary>
	private void Start()
	{
		base.gameObject.transform.localScale = Vector3.one;
		this.delLineImage = UICreate.createUISprite(base.gameObject, "del_line", 120f, -49f, null, null);
		this.delLineImage.depth = 5;
		this.delLineImage.SetDimensions(110, 5);
		this.itemBasePriceText = UICreate.createLabel(base.gameObject, string.Empty, 60, -40, 100, 30, 20);
		this.itemBasePriceText.name = "itemBasePriceText";
		this.itemBasePriceText.pivot = UIWidget.Pivot.TopLeft;
		// Position is set again after the pivot change so each label's top-left corner sits at the
		// given point.
		this.itemBasePriceText.transform.localPosition = new Vector3(60f, -40f, 0);
		this.itemBasePriceText.SetDimensions(100, 0x12);
		this.itemBasePriceText.depth = 2;
		this.itemCurrPriceText = UICreate.createLabel(base.gameObject, string.Empty, 60, -65, 100, 30, 20);
		this.itemCurrPriceText.name = "itemCurrPriceText";
		this.itemCurrPriceText.pivot = UIWidget.Pivot.TopLeft;
		this.itemCurrPriceText.transform.localPosition = new Vector3(60f, -65f, 0);
		this.itemCurrPriceText.SetDimensions(100, 0x12);
		this.itemCurrPriceText.depth = 2;
		this.itemVIPPriceText = UICreate.createLabel(base.gameObject, string.Empty, 60, -85, 100, 30, 20);
		this.itemVIPPriceText.name = "itemVIPPriceText";
		this.itemVIPPriceText.pivot = UIWidget.Pivot.TopLeft;
		this.itemVIPPriceText.transform.localPosition = new Vector3(60f, -85f, 0);
		this.itemVIPPriceText.depth = 2;
		this.itemNameText = UICreate.createLabel(base.gameObject, string.Empty, 2, -27, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.pivot = UIWidget.Pivot.Left;
		this.itemNameText.depth = 2;
		this.serverLimitText = UICreate.createLabel(base.gameObject, string.Empty, 0, -120, 100, 30, 20);
		this.serverLimitText.name = "serverLimitText";
		this.serverLimitText.pivot = UIWidget.Pivot.Left;
		this.serverLimitText.depth = 2;
		this.personLimitText = UICreate.createLabel(base.gameObject, string.Empty, 0x73, -120, 100, 30, 20);
		this.personLimitText.name = "personLimitText";
		this.personLimitText.pivot = UIWidget.Pivot.Left;
		this.personLimitText.depth = 2;
		GameObject child = new GameObject();
		this.itemImage = child.AddComponent<ToolImage>();
		child.name = "itemImage";
		child.layer = base.gameObject.layer;
		child.transform.parent = base.gameObject.transform;
		this.itemImage.setPackImageDepth(3);
		this.itemImage.setLocation(20f, -70f, -1f);
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.showItemCount = false;
		this.itemImage.cellType = 9;
		// Three currency icons in row order: base, current and VIP; waitwait indexes them 0, 1 and
		// 2.
		this.moneyIconArr.Add(UICreate.createMoneyIcon(base.gameObject, 3, 120f, -50f, 0.01f, 2));
		this.moneyIconArr.Add(UICreate.createMoneyIcon(base.gameObject, 3, 120f, -75f, 0.01f, 2));
		this.moneyIconArr.Add(UICreate.createMoneyIcon(base.gameObject, 3, 120f, -95f, 0.01f, 2));
	}

	public void onCellClick(GameObject go)
	{
		// Forwards the click to the item image as a press, reusing that image's own press
		// handling.
		this.itemImage.onPress(go, true);
	}

	public void hideBg()
	{
	}

	/// <summary>
	/// Rebuilds the display from mallVO; it is called deferred through Invoke by name, so its name
	/// must stay unchanged.
	/// </summary>
	public void waitwait()
	{
		this.toolData = MoreUtil.PackVo(this.mallVO.id.ToString());
		this.toolData.counts = 1;
		this.toolData.mallData = this.mallVO;
		this.toolData.bind = this.mallVO.item_bind;
		// Currency type 2 only switches the icon cell type here; the bind flag stays as item_bind.
		if (this.toolData.mallData.money_type == 2)
		{
			this.itemImage.cellType = 0x11;
		}
		this.itemImage.Value = this.toolData;
		this.itemNameText.text = this.toolData.name;
		// Each price row is shown only when its price is positive, and a hidden row also hides its
		// icon; the base row also toggles the strike-through line.
		if (this.mallVO.base_price > 0)
		{
			this.itemBasePriceText.text = LanUtil.getValue("100910") + "    " + this.mallVO.base_price;
			this.moneyIconArr[0].gameObject.SetActive(true);
			this.delLineImage.gameObject.SetActive(true);
		}
		else
		{
			this.itemBasePriceText.text = string.Empty;
			this.moneyIconArr[0].gameObject.SetActive(false);
			this.delLineImage.gameObject.SetActive(false);
		}
		if (this.mallVO.curr_price > 0)
		{
			this.itemCurrPriceText.text = LanUtil.getValue("100911") + "    " + this.mallVO.curr_price;
			this.moneyIconArr[1].spriteName = "money_" + this.mallVO.money_type;
			this.moneyIconArr[1].gameObject.SetActive(true);
		}
		else
		{
			this.itemCurrPriceText.text = string.Empty;
			this.moneyIconArr[1].gameObject.SetActive(false);
		}
		// The VIP row uses the same currency sprite as the current price, built from money_type.
		if (this.mallVO.vip_price > 0)
		{
			this.itemVIPPriceText.text = LanUtil.getValue("100912") + "    " + this.mallVO.vip_price;
			this.moneyIconArr[2].spriteName = "money_" + this.mallVO.money_type;
			this.moneyIconArr[2].gameObject.SetActive(true);
		}
		else
		{
			this.itemVIPPriceText.text = string.Empty;
			this.moneyIconArr[2].gameObject.SetActive(false);
		}
		for (int i = 0; i < this.typeImageArr.Count; i++)
		{
			string str = string.Empty;
			if (i < this.mallVO.typeList.Count)
			{
				switch (this.mallVO.typeList[i])
				{
					case 0x3eb:
						str = "push";
						break;

					case 0x3e9:
						str = "hot";
						break;
				}
				this.typeImageArr[i].Url = UrlManager.ModuleAtlasPath("mall", str, "uiatlas");
			}
			else
			{
				this.typeImageArr[i].Unload();
			}
		}
	}

	public void setData(object v, bool hidden = true)
	{
		this.hiddenBg = false;
		this.mallVO = v as MallItemVO;
		// Display work is deferred 0.1 s; mallVO is read when waitwait fires.
		base.Invoke("waitwait", 0.1f);
	}
}
