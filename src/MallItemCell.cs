/*
 * Draws one row of the mall list: icon, coloured name, struck-through base price, current price,
 * promotion tags, a VIP requirement line and a purchase-limit line. createChildren builds the
 * widgets once. Each setData stores a MallItemVO and runs waitwait 0.1 s later, which turns the VO
 * into a ToolVO and refreshes every widget. The buy button opens MallBuyWindow with that ToolVO
 * and posts "clickMallList" with this cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MallItemCell : AssemblyCSharp.DragListCell
{
	public UISprite bgImage;
	private UISprite cutoff;
	private UISprite delLineImage;
	private UILabel itemBasePriceText;
	private UILabel itemCurrPriceText;
	private UILabel itemVIPLimitText;
	private UILabel itemNameText;
	private UILabel buyLimitText;
	private ToolImage itemImage;
	private ToolVO toolData;
	private MallItemVO mallVO;
	private Button buyBtn;
	/// <summary>
	/// Index 0 is the base-price icon and index 1 the current-price icon; waitwait relies on this
	/// order.
	/// </summary>
	private List<UISprite> moneyIconArr = new List<UISprite>();
	/// <summary>
	/// Three tag image slots, filled by position in the item's typeList.
	/// </summary>
	private List<UIAtlasSimpleBg> typeImageArr = new List<UIAtlasSimpleBg>();
	private bool hiddenBg = false;

	public MallItemCell()
	{
	}

	public MallItemVO getMallVO
	{
		get
		{
			return this.mallVO;
		}
	}

	public override void clean()
	{
		// Tag images are disposed before the base cleanup runs.
		DestoryUtil.disposeUIAtlasSimpleBg(this.typeImageArr);
		base.clean();
	}

	protected override void createChildren()
	{
		base.createChildren();
		base.gameObject.transform.localScale = Vector3.one;
		this.bgImage = UICreate.createUISprite(base.gameObject, "defaultBaseboard3", -35f, -95f, null, null);
		this.bgImage.SetDimensions(0x1ce, 0x89);
		this.bgImage.name = "bgImage";
		UICreate.createUISprite(base.gameObject, "cutoffRule", -24f, -70f, null, null).SetDimensions(0x106, 2);
		this.delLineImage = UICreate.createUISprite(base.gameObject, "del_line", -100f, -90f, null, null);
		this.delLineImage.depth = 5;
		this.delLineImage.name = "delLineImage";
		this.delLineImage.SetDimensions(120, 5);
		this.delLineImage.gameObject.SetActive(false);
		// Tag slots step 80 units left from x = 145, giving x = 145, 65 and -15.
		for (int i = 0; i < 3; i++)
		{
			UIAtlasSimpleBg item = UICreate.createUIAtlasSimpleBg(base.gameObject, string.Empty, 0x91 - (80 * i), -60f, 0x43, 70, 0);
			item.setDepth(1);
			this.typeImageArr.Add(item);
		}
		this.itemBasePriceText = UICreate.createYellowLabel(base.gameObject, string.Empty, -155, -90, 100, 30, 20);
		this.itemBasePriceText.name = "itemBasePriceText";
		this.itemBasePriceText.SetDimensions(100, 0x12);
		this.itemBasePriceText.depth = 2;
		// The icon is a child of the label, so it moves with the label's position.
		this.moneyIconArr.Add(UICreate.createMoneyIcon(this.itemBasePriceText.gameObject, 3, 66f, 2f, 0.01f, 2));
		this.moneyIconArr[0].gameObject.SetActive(false);
		this.itemCurrPriceText = UICreate.createLabel(base.gameObject, string.Empty, -5, -90, 100, 30, 20);
		this.itemCurrPriceText.name = "itemCurrPriceText";
		this.itemCurrPriceText.SetDimensions(100, 0x12);
		this.itemCurrPriceText.depth = 2;
		this.moneyIconArr.Add(UICreate.createMoneyIcon(this.itemCurrPriceText.gameObject, 3, 65f, 2f, 0.01f, 2));
		this.moneyIconArr[1].gameObject.SetActive(false);
		this.itemVIPLimitText = UICreate.createYellowLabel(base.gameObject, string.Empty, -235, -138, 100, 30, 20);
		this.itemVIPLimitText.name = "itemVIPLimitText";
		this.itemVIPLimitText.depth = 2;
		this.itemNameText = UICreate.createLabel(base.gameObject, string.Empty, -155, -55, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.depth = 2;
		this.buyLimitText = UICreate.createYellowLabel(base.gameObject, string.Empty, -155, -115, 100, 30, 20);
		this.buyLimitText.name = "buyLimitText";
		this.buyLimitText.depth = 2;
		GameObject child = new GameObject();
		this.itemImage = child.AddComponent<ToolImage>();
		child.name = "itemImage";
		child.layer = base.gameObject.layer;
		child.transform.parent = base.gameObject.transform;
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setPackImageDepth(3);
		this.itemImage.setLocation(-200f, -85f, -1f);
		this.itemImage.showItemCount = false;
		this.itemImage.gameObject.AddComponent<UIDragPanelContents>();
		this.itemImage.cellType = 9;
		this.buyBtn = UICreate.createButton(base.gameObject, "chargeBtn", 0x84, -125, 0x69, 0x34, 0x18);
		this.buyBtn.styleName = "Button2";
		this.buyBtn.setText(LanUtil.getValue("100906"));
		this.buyBtn.onClick = new UIEventListener.VoidDelegate(this.onCellClick);
		this.buyBtn.setDepth(3);
		this.buyBtn.name = "buyBtn";
	}

	public void onCellClick(GameObject go)
	{
		// toolData comes from waitwait, so the buy window receives the item the cell last
		// displayed.
		MallBuyWindow.getInstance().showWindow(this.toolData);
		AssemblyCSharp.AppFacade.getInstance().SendNotification("clickMallList", this);
	}

	/// <summary>
	/// Rebuilds the display from mallVO; it runs deferred through Invoke by name, so its name must
	/// stay unchanged.
	/// </summary>
	public void waitwait()
	{
		this.toolData = MoreUtil.PackVo(this.mallVO.id.ToString());
		this.toolData.counts = 1;
		this.toolData.mallData = this.mallVO;
		this.toolData.bind = this.mallVO.item_bind;
		// Currency type 2 forces the bound flag and switches the icon cell type regardless of
		// item_bind.
		if (this.toolData.mallData.money_type == 2)
		{
			this.toolData.bind = ToolUtil.BINDED;
			this.itemImage.cellType = 0x11;
		}
		this.itemImage.Value = this.toolData;
		this.itemNameText.text = FontConfig.makeColorStr(this.toolData.name, ToolUtil.QuasIntLight[this.toolData.color].ToString());
		// A positive base price shows the price with its icon and strike-through line; zero or
		// less hides all three.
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
		this.moneyIconArr[0].spriteName = "money_" + this.mallVO.money_type;
		if (this.mallVO.curr_price > 0)
		{
			// The local string's 00ff00 colour tag is replaced with ffffff before the price is
			// appended.
			this.itemCurrPriceText.text = LanUtil.getValue("100911").Replace("00ff00", "ffffff") + "    " + this.mallVO.curr_price;
			this.moneyIconArr[1].spriteName = "money_" + this.mallVO.money_type;
			// Places the current price 15 units right of the base price's printed width. Example:
			// base x -155 and printed width 80 give x = -60.
			this.itemCurrPriceText.transform.localPosition = new Vector3(this.itemBasePriceText.transform.localPosition.x + (int)this.itemBasePriceText.printedSize.x + 15f, -90f);
			this.moneyIconArr[1].gameObject.SetActive(true);
		}
		else
		{
			this.itemCurrPriceText.text = string.Empty;
			this.moneyIconArr[1].gameObject.SetActive(false);
		}
		// Every tag slot is cleared first, so a reused cell shows no tags left over from its
		// previous item.
		for (int i = 0; i < this.typeImageArr.Count; i++)
		{
			this.typeImageArr[i].Unload();
		}
		this.itemVIPLimitText.text = string.Empty;
		this.buyLimitText.text = string.Empty;
		// Each type code can set a tag image, the VIP line or the limit line, and a later code
		// overwrites an earlier one on the same line.
		for (int j = 0; j < this.mallVO.typeList.Count; j++)
		{
			int typeCode = this.mallVO.typeList[j];
			string tagName = string.Empty;
			// Codes 1001–1003 map to the hot, discount and push atlases in the slot matching the
			// code's position in typeList; positions past the third slot are skipped.
			if ((typeCode >= 1001) && (typeCode <= 1003))
			{
				switch (typeCode)
				{
					case 1001:
						tagName = "hot";
						break;

					case 1002:
						tagName = "discount";
						break;

					case 1003:
						tagName = "push";
						break;
				}
				if (j < this.typeImageArr.Count)
				{
					this.typeImageArr[j].Url = UrlManager.ModuleAtlasPath("mall", tagName, "uiatlas");
				}
			}
			else if ((typeCode >= 1008) && (typeCode <= 1017))
			{
				// Required level is code − 1007. Example: code 1010 needs level 3, and vipType 102
				// gives player level 102 % 100 + 1 = 3, so the line is white.
				int requiredVipLevel = (typeCode - 1008) + 1;
				int playerVipLevel = (AssemblyCSharp.PlayerData.getInstance().data.vipType % 100) + 1;
				// A vipType of 0 is always shown in red, whatever level it computes to.
				if ((requiredVipLevel > playerVipLevel) || (AssemblyCSharp.PlayerData.getInstance().data.vipType == 0))
				{
					this.itemVIPLimitText.text = "[ff0000]";
				}
				else
				{
					this.itemVIPLimitText.text = "[ffffff]";
				}
				this.itemVIPLimitText.text += string.Format(LanUtil.getValue(100932), requiredVipLevel);
			}
			// With limit_type 0 or less the limit line stays empty; otherwise codes 1006 and 1007
			// show left_num of max_num using two different local strings.
			if (this.mallVO.limit_type <= 0)
			{
				this.buyLimitText.text = string.Empty;
			}
			else if (typeCode == 1006)
			{
				this.buyLimitText.text = string.Format(LanUtil.getValue(100933), this.mallVO.left_num, this.mallVO.max_num);
			}
			else if (typeCode == 1007)
			{
				this.buyLimitText.text = string.Format(LanUtil.getValue(100934), this.mallVO.left_num, this.mallVO.max_num);
			}
		}
	}

	protected override void setData(object data)
	{
		base.setData(data);
		this.mallVO = data as MallItemVO;
		// Display work is deferred 0.1 s; mallVO is read when waitwait fires, not when setData is
		// called.
		base.Invoke("waitwait", 0.1f);
	}

	public void setData(object v, bool hidden = true)
	{
		this.hiddenBg = hidden;
		this.mallVO = v as MallItemVO;
		base.Invoke("waitwait", 0.1f);
	}
}
