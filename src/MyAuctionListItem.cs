/*
 * Renders one row of the player's own auction listings inside a DragList and turns clicks on that
 * row into follow-up actions. createChildren builds every widget once and hides the countdown
 * label and both buttons. setData then fills them from an AuctionBrowseVO and builds the ToolVO
 * that the item image shows and that OnContinueWindow later receives. The get-back button sends
 * the listing's market_index as a notification, and clean releases widget references.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// setData writes into the widgets that createChildren makes, so createChildren must run first.
/// </summary>
public class MyAuctionListItem : DragListCell
{
	private UILabel itemPriceText;

	private UILabel itemNameText;

	private UILabel itemLevel;

	private PackImage itemImage;

	private UILabel leftTimeLabel;

	private Button getBackBtn;

	private Button continueBtn;

	private UISprite moneyIcon;

	private UISprite moneyIcon2;

	private ToolVO toolData;

	private UISprite list_bg;

	/// <summary>
	/// Set by setData and read by both click handlers, so those handlers depend on setData having
	/// run.
	/// </summary>
	private AuctionBrowseVO auctionData;

	protected override void createChildren()
	{
		base.createChildren();
		// Both money icons sit at x 395, one for each line of itemPriceText (y 13 for the unit
		// price, y -16 for the total).
		this.moneyIcon = UICreate.createMoneyIcon(base.gameObject, 3, 395f, 13f, -0.01f, 0);
		this.moneyIcon2 = UICreate.createMoneyIcon(base.gameObject, 3, 395f, -16f, -0.01f, 0);
		this.itemPriceText = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.itemPriceText.name = "itemPriceText";
		this.itemPriceText.pivot = UIWidget.Pivot.Left;
		this.itemPriceText.spacingY = 10;
		this.itemPriceText.transform.localPosition = new Vector3(335f, -8f, 0f);
		this.itemNameText = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.pivot = UIWidget.Pivot.Center;
		this.itemNameText.effectDistance = FontConfig.stroke_1;
		this.itemNameText.effectColor = FontConfig.itemnameColor;
		this.itemNameText.transform.localPosition = new Vector3(130f, 0f, 0f);
		GameObject imageObject = new GameObject();
		this.itemImage = imageObject.AddComponent<PackImage>();
		imageObject.name = "itemImage";
		this.itemImage.ShowSingleGrid = true;
		imageObject.layer = base.gameObject.layer;
		imageObject.transform.parent = base.gameObject.transform;
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(-22f, 0f, -1f);
		this.leftTimeLabel = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.leftTimeLabel.name = "leftTimeLabel";
		this.leftTimeLabel.pivot = UIWidget.Pivot.Center;
		this.leftTimeLabel.transform.localPosition = new Vector3(555f, 0f, 0f);
		// Stays hidden until setData uses left_time to choose between showing a countdown and
		// showing the continue button.
		this.leftTimeLabel.gameObject.SetActive(false);
		this.itemLevel = UICreate.createLabel(base.gameObject, string.Empty, 0, 0, 100, 30, 20);
		this.itemLevel.name = "itemLevel";
		this.itemLevel.pivot = UIWidget.Pivot.Center;
		this.itemLevel.transform.localPosition = new Vector3(260f, 0f, 0f);
		this.getBackBtn = UICreate.createButton(base.gameObject, LanUtil.getValue("100314"), 700, 0, 85, 40, 0x18);
		this.getBackBtn.name = "getBackBtn";
		this.getBackBtn.onClick = new UIEventListener.VoidDelegate(this.onGetBackClick);
		this.getBackBtn.setDepth(1);
		this.getBackBtn.gameObject.SetActive(false);
		this.continueBtn = UICreate.createButton(base.gameObject, LanUtil.getValue("100315"), 560, 0, 85, 40, 0x18);
		this.continueBtn.name = "continueBtn";
		this.continueBtn.onClick = new UIEventListener.VoidDelegate(this.onContinueClick);
		this.continueBtn.setDepth(1);
		this.continueBtn.gameObject.SetActive(false);
		// Background sprite at depth -1, so it draws beneath this row's widgets that use depth 0
		// or higher.
		this.list_bg = UICreate.createUISprite(base.gameObject, "defaultBaseboard3", 350f, 0f, null, null);
		this.list_bg.SetDimensions(908, 104);
		this.list_bg.name = "list_bg";
		this.list_bg.depth = -1;
	}

	private void onGetBackClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetBackAuctionItem", this.auctionData.market_index);
	}

	private void onContinueClick(GameObject go)
	{
		OnContinueWindow.getInstance().showWindow(this.toolData);
	}

	protected override void setData(object v)
	{
		this.auctionData = (v as AuctionBrowseVO);
		this.itemImage.cellType = 3;
		// The get-back button is shown on every row; only the countdown and the continue button
		// swap.
		this.getBackBtn.gameObject.SetActive(true);
		// A listing with time left shows the countdown; one at zero or below shows the continue
		// button, which opens OnContinueWindow for this item.
		if (this.auctionData.left_time > 0)
		{
			this.leftTimeLabel.gameObject.SetActive(true);
			this.continueBtn.gameObject.SetActive(false);
			this.leftTimeLabel.text = TimeTransform.getInstance().transSeconds3(this.auctionData.left_time, true);
		}
		else
		{
			this.continueBtn.gameObject.SetActive(true);
			this.leftTimeLabel.gameObject.SetActive(false);
		}
		// Builds two lines: the unit price, then price × counts. For example, price 50 and counts
		// 4 show 50 and 200.
		this.itemPriceText.text = string.Concat(new object[]
		{
			LanUtil.getValue("100316"),
			"       ",
			this.auctionData.price,
			"\n",
			LanUtil.getValue("100317"),
			"       ",
			this.auctionData.price * this.auctionData.counts
		});
		this.moneyIcon.spriteName = "money_" + this.auctionData.moneyType;
		this.moneyIcon2.spriteName = "money_" + this.auctionData.moneyType;
		this.moneyIcon.MakePixelPerfect();
		this.moneyIcon2.MakePixelPerfect();
		// Builds a fresh ToolVO from the item id, then overwrites its bind and counts with this
		// listing's values.
		this.toolData = MoreUtil.PackVo(this.auctionData.id);
		this.toolData.bind = ToolUtil.UN_BIND;
		this.toolData.counts = this.auctionData.counts;
		if (this.toolData is EquipVO)
		{
			// Wash info is copied only for equipment whose listing carries equipInfo; other items
			// keep what PackVo produced.
			if (this.auctionData.equipInfo != null)
			{
				PackUtil.SetEquipWashInfo(this.toolData as EquipVO, this.auctionData.equipInfo);
			}
		}
		// Attaching the listing lets OnContinueWindow read price, counts, money type and
		// market_index from the ToolVO alone.
		this.toolData.auctionData = this.auctionData;
		this.itemImage.Value = this.toolData;
		this.itemNameText.text = ToolUtil.getItemNameWithColor1(this.toolData);
		this.itemLevel.text = PlayerInfoUtil.ChangeLvl(this.toolData.use_lvl);
	}

	/// <summary>
	/// Drops the icon and background references and cleans the image; auctionData and toolData keep
	/// their values until the next setData.
	/// </summary>
	public override void clean()
	{
		if (this.moneyIcon != null)
		{
			this.moneyIcon = null;
		}
		if (this.moneyIcon2 != null)
		{
			this.moneyIcon2 = null;
		}
		if (this.itemImage != null)
		{
			this.itemImage.Clean();
		}
		if (this.list_bg != null)
		{
			this.list_bg = null;
		}
	}
}
