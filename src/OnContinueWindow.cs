/*
 * A popup for putting an auction item up for sale again; MyAuctionListItem opens it for rows whose
 * left_time is not above zero. It shows the item and its count, lets the player choose the
 * currency and a new unit price, and offers a broadcast option. getInstance creates the window on
 * demand, OnStart builds the widgets, and showWindow stores the ToolVO, then fills the widgets
 * after 0.1 s. OK sends an sContinueAuctionItem notification with market_index, money type, price
 * and the broadcast flag. Both OK and cancel close the window through destroy.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class OnContinueWindow : Window
{
	/// <summary>
	/// Private; only getInstance creates and returns it.
	/// </summary>
	private static OnContinueWindow instance;

	private ToolImage itemImage;

	private UILabel itemNameText;

	/// <summary>
	/// copperBox and goldBox stand for money types 1 and 3. setUI and onBtnClick convert between
	/// these boxes and auctionData.moneyType.
	/// </summary>
	private CheckBox copperBox;

	private CheckBox goldBox;

	private UILabel numText;

	private UILabel costPerPriceText;

	private NumTextInput priceInput;

	private UILabel costTotalPriceText;

	private CheckBox broadcastBox;

	private UISprite titleSprite;

	private UILabel titleLabel;

	private UISprite onSaleBG;

	private UISprite cutoff;

	/// <summary>
	/// The item to put on sale again; its auctionData supplies the count, price, money type and
	/// market_index.
	/// </summary>
	private ToolVO data;

	protected override void OnStart()
	{
		this.initUI();
	}

	protected void initUI()
	{
		base.setSize(0x154, 0x19A);
		base.setBGStyle("defaultBaseboard0");
		this.onSaleBG = UICreate.createUISprite(this.imageContain.gameObject, "defaultBaseboard10", 170f, -222f, null, null);
		this.onSaleBG.depth = 0;
		this.onSaleBG.SetDimensions(300, 336);
		this.onSaleBG.name = "onSaleBG";
		this.cutoff = UICreate.createUISprite(this.onSaleBG.gameObject, "cutoffRule", 0f, 84f, null, null);
		this.cutoff.depth = 1;
		this.cutoff.SetDimensions(282, 2);
		// Inner panel behind the item details. It is kept only in a local, so destroy has no field
		// to clear for it.
		UISprite innerBg = UICreate.createUISprite(this.onSaleBG.gameObject, "defaultBaseboard6", 0f, 8f, null, null);
		innerBg.depth = 0;
		innerBg.SetDimensions(272, 0x90);
		this.titleSprite = UICreate.createUISprite(this.imageContain.gameObject, "titleBg7", 172f, -35f, null, null);
		this.titleSprite.SetDimensions(286, 30);
		this.titleSprite.depth = 1;
		this.titleSprite.name = "TitleBg";
		this.titleLabel = UICreate.createColorLabel(this.titleSprite.gameObject, LanUtil.getValue(100315), -25, 0, 100, 30, 20);
		this.titleLabel.depth = 2;
		this.titleLabel.fontSize = 22;
		GameObject imageObject = new GameObject();
		this.itemImage = imageObject.AddComponent<ToolImage>();
		imageObject.name = "itemImage";
		this.itemImage.ShowSingleGrid = true;
		imageObject.layer = this.content.layer;
		imageObject.transform.parent = this.content.transform;
		this.itemImage.setSize(65, 65);
		this.itemImage.setLocation(75f, -50f, 0f);
		this.itemImage.showItemCount = false;
		this.itemNameText = UICreate.createLabel(this.content, string.Empty, 117, -45, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.pivot = UIWidget.Pivot.Left;
		this.copperBox = UICreate.createCheckBox(this.content, "checkbox", 0, 0);
		this.copperBox.setLocation(100, -110, 0);
		this.copperBox.transform.localScale = new Vector3(120f, 22f, 1f);
		this.copperBox.setText(MoneyConfig.MONEY_TYPE_ARR[1]);
		// Both boxes share this groupName, which ties them together as one currency choice.
		this.copperBox.groupName = "AuctionOnSaleWindowMoneyType";
		this.copperBox.name = "copperBox";
		this.goldBox = UICreate.createCheckBox(this.content, "checkbox", 0, 0);
		this.goldBox.setLocation(185, -110, 0);
		this.goldBox.transform.localScale = new Vector3(120f, 22f, 1f);
		this.goldBox.setText(MoneyConfig.MONEY_TYPE_ARR[3]);
		this.goldBox.groupName = "AuctionOnSaleWindowMoneyType";
		this.goldBox.name = "goldBox";
		this.numText = UICreate.createLabel(this.content, LanUtil.getValue("100309"), 40, -145, 100, 30, 20);
		this.numText.pivot = UIWidget.Pivot.Left;
		this.numText.name = "numText";
		this.costPerPriceText = UICreate.createLabel(this.content, LanUtil.getValue("100308"), 40, -185, 100, 30, 20);
		this.costPerPriceText.pivot = UIWidget.Pivot.Left;
		this.costPerPriceText.name = "costPerPriceText";
		// setTotalPrice is the input's callback, so the total can follow the typed price.
		this.priceInput = UICreate.CreateNumTextInput(this.content, "priceInput", 130, 30, 95, -185, new VoidCallback(this.setTotalPrice));
		this.costTotalPriceText = UICreate.createLabel(this.content, LanUtil.getValue("100307"), 40, -220, 100, 30, 20);
		this.costTotalPriceText.pivot = UIWidget.Pivot.Left;
		this.costTotalPriceText.name = "costTotalPriceText";
		this.broadcastBox = UICreate.createCheckBox(this.content, "checkbox", 0, 0);
		this.broadcastBox.setLocation(55, -317, 0);
		this.broadcastBox.transform.localScale = new Vector3(120f, 22f, 1f);
		Button okButton = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 0x18);
		okButton.setText(LanUtil.getValue("100203"));
		okButton.setLocation(90, -265, -10);
		okButton.setSize(85, 40);
		okButton.setDepth(2);
		okButton.onClick = new UIEventListener.VoidDelegate(this.onBtnClick);
		Button cancelButton = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 0x18);
		cancelButton.setText(LanUtil.getValue("100204"));
		cancelButton.setLocation(255, -265, -10);
		cancelButton.setSize(85, 40);
		cancelButton.setDepth(2);
		cancelButton.onClick = new UIEventListener.VoidDelegate(this.onCancelBtnClick);
	}

	public void showWindow(ToolVO Value)
	{
		this.show();
		this.data = Value;
		// setUI is called by name through Invoke, so renaming it breaks the call without a compile
		// error. data is set first so the delayed call can read it.
		base.Invoke("setUI", 0.1f);
	}

	private void setUI()
	{
		// Copper is selected first; both boxes are then overwritten from moneyType, with 1
		// selecting copper and 3 selecting gold.
		this.copperBox.Selected = true;
		this.itemImage.Value = this.data;
		this.itemNameText.text = ToolUtil.getItemNameWithColor(this.data);
		this.copperBox.Selected = (this.data.auctionData.moneyType == 1);
		this.goldBox.Selected = (this.data.auctionData.moneyType == 3);
		this.broadcastBox.setText(string.Format(LanUtil.getValue("100312"), 20, LanUtil.getValue("107022")));
		// The count is shown only as text; the price is the only value the player can edit here.
		this.numText.text = LanUtil.getValue("100309") + this.data.auctionData.counts.ToString();
		this.priceInput.text = this.data.auctionData.price;
		// The starting total is the listed price times counts; for example, 30 × 5 = 150.
		this.costTotalPriceText.text = LanUtil.getValue("100307") + (this.data.auctionData.price * this.data.auctionData.counts).ToString();
	}

	private void setTotalPrice()
	{
		// The total is the typed unit price times the fixed count from the listing.
		this.costTotalPriceText.text = LanUtil.getValue("100307") + (this.priceInput.text * this.data.auctionData.counts).ToString();
	}

	private void onBtnClick(GameObject go)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("market_index", this.data.auctionData.market_index);
		// Any state other than copper selected is sent as money type 3.
		hashtable.Add("money_type", (!this.copperBox.Selected) ? 3 : 1);
		// Sends the unit price from the input, not the total shown in the label.
		hashtable.Add("money_amount", this.priceInput.text);
		// Convert.ToInt32 turns the checkbox state into 1 for selected or 0 for not selected.
		hashtable.Add("broadcast", Convert.ToInt32(this.broadcastBox.Selected));
		AppFacade.getInstance().SendNotification("sContinueAuctionItem", hashtable);
		this.destroy();
	}

	private void onCancelBtnClick(GameObject go)
	{
		this.destroy();
	}

	public static OnContinueWindow getInstance()
	{
		if (OnContinueWindow.instance == null)
		{
			GameObject windowObject = new GameObject();
			OnContinueWindow.instance = windowObject.AddComponent<OnContinueWindow>();
			windowObject.name = "OnContinueWindow";
		}
		return OnContinueWindow.instance;
	}

	/// <summary>
	/// Clears the title text, drops the sprite references and cleans the image before base.destroy
	/// runs.
	/// </summary>
	public override void destroy()
	{
		this.titleLabel.text = string.Empty;
		this.titleLabel = null;
		this.titleSprite = null;
		this.onSaleBG = null;
		this.cutoff = null;
		if (this.itemImage != null)
		{
			this.itemImage.Clean();
			this.itemImage = null;
		}
		base.destroy();
	}
}
