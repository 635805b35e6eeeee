/*
 * Builds and runs the dialog for putting a bag item up for auction. showWindow stores the item and
 * asks for its last auction price. The mediator registered in OnStart sends the reply to
 * setLastPrice, which stores the copper, gold and tax figures and then fills the form through
 * setUI. The copper and gold check boxes and the two numeric inputs recompute the total label.
 * Confirm checks the price and count, sends sAuctionOnSale and destroys the window. One instance
 * is kept in a static field; getInstance creates it when needed and destroy clears it.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections;

public class OnSaleWindow : Window
{
	/// <summary>
	/// Shared instance: getInstance creates it when it is null, and destroy sets it back to null so
	/// the next call builds a new window.
	/// </summary>
	public static OnSaleWindow instance;
	private AssemblyCSharp.OnSaleWindowMediator mediator;
	private ToolImage itemImage;
	private UILabel itemNameText;
	private CheckBox copperBox;
	private CheckBox goldBox;
	private UILabel numText;
	private AssemblyCSharp.NumTextInput numInput;
	private UILabel costPerPriceText;
	private AssemblyCSharp.NumTextInput priceInput;
	private UILabel costTotalPriceText;
	private CheckBox broadcastBox;
	private ToolVO _data;
	private UILabel titleLabel;
	private UISprite titleBg;
	private UISprite onSaleBG;
	private UISprite onSaleBG1;
	private UISprite cutoff;
	private UILabel tipLabel;
	/// <summary>
	/// Last auction prices in each currency plus the tax figure. All three stay zero until
	/// setLastPrice receives the reply.
	/// </summary>
	private int lastCopper = 0;
	private int lastGold = 0;
	private int tax = 0;
	public OnSaleWindow ()
	{
	}

	protected override void OnStart ()
	{
		// The widgets are built before the mediator is registered, so a routed reply that reaches
		// setUI finds them already in place.
		initUI ();
		base.bg.spriteName = "defaultBaseboard0";
		mediator = new AssemblyCSharp.OnSaleWindowMediator (this);
		base.gameObject.name = "OnSaleWindow";
		AssemblyCSharp.AppFacade.getInstance ().RegisterMediator (mediator);
	}

	protected void initUI ()
	{
		setSize (355, 490);
		
		onSaleBG = UICreate.createUISprite (imageContain.gameObject, "defaultBaseboard10", 177, -260);
		onSaleBG.SetDimensions (310, 416);
		onSaleBG.name = "OnSaleBg";
		onSaleBG.depth = 0;

		onSaleBG1 = UICreate.createUISprite (imageContain.gameObject, "defaultBaseboard6", 177, -250);
		onSaleBG1.SetDimensions (300, 188);
		onSaleBG1.name = "OnSaleBg1";
		onSaleBG1.depth = 0;
		
		titleBg = UICreate.createUISprite (imageContain.gameObject, "titleBg7", 177, -32);
		titleBg.name = "TitleBg";
		titleBg.depth = 1;
		titleBg.SetDimensions (280, 30);
		
		titleLabel = UICreate.createColorLabel (titleBg.gameObject, LanUtil.getValue (100321), -44, 0, 100, 30);
		titleLabel.fontSize = 22;
		titleLabel.depth = 2;
		titleLabel.name = "titleLabel";
		
		
		GameObject temp = new GameObject ();
		itemImage = temp.AddComponent<ToolImage> ();
		temp.name = "itemImage";
		itemImage.ShowSingleGrid = true;
		temp.layer = this.content.layer;
		temp.transform.parent = this.content.transform;
		itemImage.setSize (68, 68);
		itemImage.setPackImageDepth (2);
		itemImage.setLocation (80, -50, 0f);
		itemImage.showItemCount = false;	
		
		itemNameText = UICreate.createLabel (content, "", 125, -50, 100, 30);
		itemNameText.name = "itemNameText";
		itemNameText.pivot = UIWidget.Pivot.Left;
		itemNameText.depth = 1;
		
		cutoff = UICreate.createUISprite (content, "cutoffRule", 173, -100);
		cutoff.depth = 1;
		cutoff.SetDimensions (300, 2);
		cutoff.name = "Cutoff";
		
		
		// The copper and gold boxes share one group name. Confirm reads only copperBox, sending
		// money type 1 when it is selected and 3 otherwise.
		copperBox = UICreate.createCheckBox (content, "checkbox");
		copperBox.setLocation (90, -125, 0);
		copperBox.transform.localScale = new Vector3 (120, 22, 1);
		copperBox.setText (MoneyConfig.MONEY_TYPE_ARR [1]);
		copperBox.groupName = "AuctionOnSaleWindowMoneyType";
		copperBox.name = "copperBox";
		copperBox.onStateChange = onCopperclick;
		
		goldBox = UICreate.createCheckBox (content, "checkbox");
		goldBox.setLocation (200, -125, 0);
		goldBox.transform.localScale = new Vector3 (120, 22, 1);
		goldBox.setText (MoneyConfig.MONEY_TYPE_ARR [3]);
		goldBox.groupName = "AuctionOnSaleWindowMoneyType";
		goldBox.name = "goldBox";
		goldBox.onStateChange = onGoldclick;

		numText = UICreate.createLabel (content, LanUtil.getValue ("100309"), 50, -165, 100, 30);
		numText.pivot = UIWidget.Pivot.Left;
		numText.name = "numText";
		// Both numeric inputs get setTotalPrice as their callback, which recomputes the total
		// label.
		numInput = UICreate.CreateNumTextInput (content, "numInput", 160, 30, 100, -165, setTotalPrice);
		costPerPriceText = UICreate.createLabel (content, LanUtil.getValue ("100308"), 50, -200, 100, 30);
		costPerPriceText.pivot = UIWidget.Pivot.Left;
		costPerPriceText.name = "costPerPriceText";
		priceInput = UICreate.CreateNumTextInput (content, "priceInput", 160, 30, 100, -200, setTotalPrice);
		costTotalPriceText = UICreate.createLabel (content, LanUtil.getValue ("100307"), 50, -230, 100, 30);
		costTotalPriceText.pivot = UIWidget.Pivot.Left;
		costTotalPriceText.name = "costTotalPriceText";
	
		broadcastBox = UICreate.createCheckBox (content, "checkbox");
		broadcastBox.setLocation (60, -265, 0);
		broadcastBox.transform.localScale = new Vector3 (120, 22, 1);


		Button btn = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
		btn.setText (LanUtil.getValue ("100203"));
		btn.setLocation (87, -333, -10);
		btn.setSize (104, 52);
		btn.setDepth (2);
		btn.onClick = onBtnClick;
		Button cancelBtn = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
		cancelBtn.setText (LanUtil.getValue ("100204"));
		cancelBtn.setLocation (255, -333, -10);
		cancelBtn.setSize (104, 52);
		cancelBtn.setDepth (2);
		cancelBtn.onClick = onCancelBtnClick;
		tipLabel = UICreate.createYellowLabel (content, "", 48, -388, 100, 30);
		tipLabel.alignment = NGUIText.Alignment.Left;
		tipLabel.depth = 5;
		tipLabel.name = "tipLabel";
				
	}
	
	public override void destroy ()
	{
		base.destroy ();
		if (titleLabel != null) {
			titleLabel.text = "";
			titleLabel = null;
		}
		if (onSaleBG != null) {
			onSaleBG = null;
		}
		titleBg = null;
		cutoff = null;

		if (itemImage != null) {
			itemImage.Clean ();
			itemImage = null;
		}
		if (priceInput != null) {
			priceInput = null;
		}
		if (numInput != null) {
			numInput = null;
		}
		instance = null;
		// Removes the mediator by name so later rGetLastAuctionPrice replies no longer reach this
		// destroyed window.
		AssemblyCSharp.AppFacade.getInstance ().RemoveMediator (mediator.MediatorName);
	}

	/// <summary>
	/// The item is stored before the request is sent because the reply ends in setUI, which reads
	/// _data.
	/// </summary>
	public void showWindow (ToolVO Value)
	{
		show ();
		_data = Value;
		Hashtable temp = new Hashtable ();
		temp.Add ("item_id", _data.id);
		AssemblyCSharp.AppFacade.getInstance ().SendNotification ("sGetLastAuctionPrice", temp);
	}

	private void setUI ()
	{
		copperBox.Selected = true;
		itemImage.Value = _data;	
		itemNameText.text = ToolUtil.getItemNameWithColor1 (_data);	
		// Each call to setUI adds another money icon sprite under the broadcast box.
		UICreate.createUISprite (broadcastBox.gameObject, "money_0", 58, 0).depth = 2;
		broadcastBox.setText ("20      " + LanUtil.getValue (100323));
		// The count starts at the item's full stack and is capped there. The unit price starts at
		// the last price in the selected currency, so with lastCopper 50 and 4 items the total
		// reads 200.
		numInput.text = _data.counts;
		numInput.setMax (_data.counts);
		costPerPriceText.text = LanUtil.getValue ("100308");
		priceInput.text = copperBox.Selected ? lastCopper : lastGold;
		costTotalPriceText.text = LanUtil.getValue ("100307") + ((copperBox.Selected ? lastCopper : lastGold) * _data.counts).ToString ();
		tipLabel.text = string.Format (LanUtil.getValue (100322), tax);
	}

	private void onCopperclick (bool state)
	{
		priceInput.text = lastCopper;
		costTotalPriceText.text = LanUtil.getValue ("100307") + (lastCopper * _data.counts);
	}

	private void onGoldclick (bool state)
	{
		priceInput.text = lastGold;
		costTotalPriceText.text = LanUtil.getValue ("100307") + (lastGold * _data.counts);
	}

	private void onBtnClick (GameObject go)
	{
		// A unit price below 2 or a count below 1 shows an alert and leaves the window open.
		if (Convert.ToInt32 (priceInput.text) < 2 || Convert.ToInt32 (numInput.text) < 1) {//寄售价格    修改：最少价格为2铜钱
			OperateAlert.getInstance ().show (LanUtil.getValue (100324));
			
		} else {	
			Hashtable dataList = new Hashtable ();	
			dataList.Add ("sale_type", 0);	
			dataList.Add ("money_type", copperBox.Selected ? 1 : 3);	
			dataList.Add ("money_amount", priceInput.text);
			dataList.Add ("item_index", _data.index);	
			dataList.Add ("count", numInput.text);	
			dataList.Add ("broadcast", Convert.ToInt32 (broadcastBox.Selected));
			AssemblyCSharp.AppFacade.getInstance ().SendNotification ("sAuctionOnSale", dataList);
			// The window closes right after sending, without waiting for any server answer.
			destroy ();
		}
	}

	private void onCancelBtnClick (GameObject go)
	{
		destroy ();
	}

	private void setTotalPrice ()
	{
		// Caps the count at how many of this item the bag holds now: with 5 in the bag, typing 8
		// resets the input to 5. The total is then unit price times count.
		if (Convert.ToInt32 (numInput.text) > PackListUtil.getInstance ().getVoInBag (_data.id).counts) {
			numInput.text = PackListUtil.getInstance ().getVoInBag (_data.id).counts;
		}
		costTotalPriceText.text = LanUtil.getValue ("100307") + (priceInput.text * numInput.text);
	}

	public void setLastPrice (System.Object data)
	{
		// Expects a Hashtable with int values under last_copper, last_gold and tax. setUI runs
		// only after all three are stored, so the default price and tip use them.
		Hashtable temp = data as Hashtable;
		lastCopper = (int)temp ["last_copper"];
		lastGold = (int)temp ["last_gold"];
		tax = (int)temp ["tax"];
		setUI ();
	}

	/// <summary>
	/// Creates a new GameObject carrying the window component when no instance exists; otherwise
	/// returns the existing one.
	/// </summary>
	public static OnSaleWindow getInstance ()
	{
		if (instance == null) {
			GameObject go = new GameObject ();
			instance = go.AddComponent<OnSaleWindow> ();
			go.name = "OnSaleWindow";
		}
		return instance;
	}
}
