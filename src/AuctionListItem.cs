/*
 * Builds and fills one row of the auction browse list. createChildren lays out a background, an
 * item grid, name and level labels, a two-line price label with two currency icons, and a buy
 * button. setData turns an AuctionBrowseVO into a ToolVO and copies the listing's count, auction
 * data, equip wash info and additionals onto it before showing it. The buy button hands that same
 * ToolVO to OnBuyWindow, so createChildren must run before setData, and setData before any click.
 */
using System.Net.Sockets;
using UnityEngine;
using ProtoBuf;
using AssemblyCSharp;


public class AuctionListItem : DragListCell
{
	private UILabel itemPriceText;
	private UILabel itemNameText;
	private UILabel levelLabel;
	private PackImage itemImage;
	private Button buyBtn;
	private UISprite moneyIcon;
	private UISprite moneyIcon2;
	/// <summary>
	/// Item built from the current listing in setData; it stays null until setData has run, and it
	/// is the object the buy window receives.
	/// </summary>
	private ToolVO toolData;
	private UISprite bg;
	private AuctionBrowseVO auctionData;
	protected override void createChildren()
	{
		base.createChildren();

		this.bg = UICreate.createUISprite(base.gameObject, "defaultBaseboard3", 326, 0, null, null);
		this.bg.SetDimensions(705,104);
		this.bg.name = "bg";
		// Depth -1 keeps the backdrop beneath the other widgets of the row.
		this.bg.depth = -1;
		
		GameObject itemGo = new GameObject();
		this.itemImage = itemGo.AddComponent<PackImage>();
		this.itemImage.name = "itemImage";
		itemGo.layer = gameObject.layer;
		itemGo.transform.parent = gameObject.transform;
		this.itemImage.ShowSingleGrid = true;
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(35, 0, -1);

		this.itemNameText = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemNameText.fontSize = 22;
		this.itemNameText.pivot = UIWidget.Pivot.Center;
		this.itemNameText.transform.localPosition = new Vector3(170, 0);
		this.itemNameText.name = "itemNameText";

		this.levelLabel = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.levelLabel.fontSize = 22;
		this.levelLabel.pivot = UIWidget.Pivot.Center;
		this.levelLabel.transform.localPosition = new Vector3(300, 0);
		this.levelLabel.name = "levelLabel";

		this.itemPriceText = UICreate.createLabel(base.gameObject, "", 360, -5, 100, 30, 20);
		this.itemPriceText.name = "itemPriceText";
		this.itemPriceText.fontSize = 22;
		this.itemPriceText.spacingY = 5;
		// Both icons share one x and sit at y 15 and -15, one beside each of the two lines of
		// itemPriceText.
		this.moneyIcon = UICreate.createMoneyIcon( base.gameObject, 3, 420, 15,-0.01f);
		this.moneyIcon2 = UICreate.createMoneyIcon(base.gameObject, 3, 420, -15,-0.01f);



		this.buyBtn = UICreate.createButton(base.gameObject, LanUtil.getValue("100212"), 595, 0, 85, 40, 24);
		this.buyBtn.onClick = this.onBuyClick;
		this.buyBtn.name = "buyBtn";
		this.buyBtn.setDepth(3);
	
	}
	
	private void onBuyClick(GameObject gameObject) {
		OnBuyWindow.getInstance().showWindow (this.toolData);
	}
	
	protected override void setData(object v) {
		auctionData = v as AuctionBrowseVO;
		itemImage.cellType = 2;
		// The first line shows the unit price and the second the total, price times counts; for
		// example, price 50 with counts 4 shows 50 and 200.
		this.itemPriceText.text = LanUtil.getValue("100316")  + "      " + this.auctionData.price  + "\n" + LanUtil.getValue("100317") + "      " +this.auctionData.price * this.auctionData.counts;
		this.moneyIcon.spriteName = "money_" + this.auctionData.moneyType;
		this.moneyIcon.MakePixelPerfect();
		moneyIcon2.spriteName = "money_" + this.auctionData.moneyType;
		moneyIcon2.MakePixelPerfect();
		
		// Gets an item object for the listing id, then overrides its binding, count and auction
		// data so the grid and the buy window show the listed stack.
		this.toolData = MoreUtil.PackVo(auctionData.id);
		this.toolData.bind = ToolUtil.UN_BIND;
		this.toolData.counts = this.auctionData.counts;
		this.toolData.auctionData = this.auctionData;
		this.toolData.auctionData.moneyType = this.auctionData.moneyType;
		// Wash info is applied only when the item is equipment and the listing carries equip info.
		if ((this.toolData is EquipVO) && (this.auctionData.equipInfo != null)) {
			PackUtil.SetEquipWashInfo(this.toolData as EquipVO, this.auctionData.equipInfo);
		}
		if (this.auctionData.additionals.Count > 0) {
			(this.toolData as InstrumentVO).additionalList = this.auctionData.additionals;
		}
		itemImage.Value = this.toolData;
		this.itemNameText.text = ToolUtil.getItemNameWithColor1(this.toolData);

		this.levelLabel.text = PlayerInfoUtil.ChangeLvl(this.toolData.use_lvl);
	}

	/// <summary>
	/// Drops the icon and background references and cleans the item grid and the button; the labels
	/// are left in place.
	/// </summary>
	public override void clean()
	{
		
		if(this.moneyIcon !=null) this.moneyIcon = null;
		if(this.moneyIcon2 !=null)this.moneyIcon2 = null;
		if(this.itemImage !=null)this.itemImage.Clean();
		if(bg!=null)
		{
			bg = null;
		}
		if(buyBtn!=null)
		{
			buyBtn.Clean();
			buyBtn = null;
		}
	}
}
