/*
 * A popup for buying from an auction listing: the player picks how many units to buy, sees the
 * cost and confirms. getInstance creates the window on a new GameObject when none exists. OnStart
 * builds the widgets, and showWindow stores the ToolVO and fills the widgets 0.1 s later.
 * Confirming sends an sAuctionOnBuy notification with market_index, id, count, money type and
 * total amount. destroy then clears the static instance, so the next getInstance builds a new
 * window.
 */
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class OnBuyWindow : Window
{
	/// <summary>
	/// The single shared window: set by getInstance and reset to null in destroy.
	/// </summary>
	public static OnBuyWindow instance;

	private ToolImage itemImage;

	private UILabel itemNameText;

	private UILabel numText;

	private NumTextInput numInput;

	private UISprite moneyIcon;

	private UISprite moneyIcon2;

	private UILabel costPerPriceText;

	private UILabel costTotalPriceText;

	/// <summary>
	/// The item being bought. setUI, setTotalPrice and sendBuyNoti all read its auctionData, so it
	/// must carry one.
	/// </summary>
	private ToolVO data;

	public UIEventListener.VoidDelegate onClick;

	protected BoxCollider collider;

	private UILabel title;

	private UISprite titleBg;

	private UISprite Bg;

	private UISprite cutoff;

	protected override void OnStart()
	{
		this.initUI();
	}

	protected void initUI()
	{
		base.setSize(0x163, 0x168);
		base.setBGStyle("defaultBaseboard0");
		this.Bg = UICreate.createUISprite(this.imageContain.gameObject, "defaultBaseboard10", 177f, -200f, null, null);
		this.Bg.SetDimensions(316, 280);
		this.Bg.depth = 0;
		this.Bg.name = "Bg";
		this.cutoff = UICreate.createUISprite(this.Bg.gameObject, "cutoffRule", 0f, 45f, null, null);
		this.cutoff.SetDimensions(280, 2);
		this.cutoff.depth = 1;
		this.cutoff = UICreate.createUISprite(this.Bg.gameObject, "defaultBaseboard6", 0f, -20f, null, null);
		this.cutoff.SetDimensions(300, 120);
		this.titleBg = UICreate.createUISprite(this.imageContain.gameObject, "titleBg7", 172f, -36f, null, null);
		this.titleBg.name = "TitleBg";
		this.titleBg.depth = 1;
		this.titleBg.SetDimensions(296, 30);
		this.title = UICreate.createLabel(this.titleBg.gameObject, LanUtil.getValue(100306), -25, 0, 100, 30, 20);
		this.title.fontSize = 22;
		this.title.depth = 2;
		GameObject imageObject = new GameObject();
		this.itemImage = imageObject.AddComponent<ToolImage>();
		imageObject.name = "itemImage";
		imageObject.transform.parent = this.content.transform;
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(75f, -60f, 0f);
		this.itemImage.setPackImageDepth(3);
		this.itemImage.showItemCount = false;
		this.itemNameText = UICreate.createLabel(this.content, string.Empty, 125, -53, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.pivot = UIWidget.Pivot.Left;
		this.numText = UICreate.createLabel(this.content, LanUtil.getValue("100309"), 50, -140, 100, 30, 20);
		this.numText.pivot = UIWidget.Pivot.Left;
		this.numText.name = "numText";
		// setTotalPrice is handed to the input as its callback, so the total label can be
		// recomputed from the typed count.
		this.numInput = UICreate.CreateNumTextInput(this.content, "numInput", 155, 25, 110, -138, new VoidCallback(this.setTotalPrice));
		// Money icons for the unit and total price lines; setUI replaces their sprite with the
		// listing's currency.
		this.moneyIcon = UICreate.createMoneyIcon(base.gameObject, 3, 115f, -228f, -0.01f, 0);
		this.moneyIcon2 = UICreate.createMoneyIcon(base.gameObject, 3, 115f, -258f, -0.01f, 0);
		this.costPerPriceText = UICreate.createLabel(this.content, LanUtil.getValue("100308"), 50, -180, 100, 30, 20);
		this.costPerPriceText.pivot = UIWidget.Pivot.Left;
		this.costPerPriceText.name = "costPerPriceText";
		this.costTotalPriceText = UICreate.createLabel(this.content, LanUtil.getValue("100307"), 50, -210, 100, 30, 20);
		this.costTotalPriceText.pivot = UIWidget.Pivot.Left;
		this.costTotalPriceText.name = "costTotalPriceText";
		Button button = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 0x18);
		button.setText(LanUtil.getValue("100310"));
		button.setLocation(175, -260, -10);
		button.setSize(100, 50);
		button.setDepth(2);
		button.onClick = new UIEventListener.VoidDelegate(this.onBtnClick);
	}

	public void showWindow(ToolVO Value)
	{
		this.show();
		this.data = Value;
		// setUI is called by name through Invoke after 0.1 s, so renaming it breaks the call
		// without a compile error. data is stored first so that setUI can read it.
		base.Invoke("setUI", 0.1f);
	}

	private void setUI()
	{
		this.itemImage.Value = this.data;
		this.itemNameText.text = ToolUtil.getItemNameWithColor1(this.data);
		this.numText.text = LanUtil.getValue("100309");
		// The count starts at the full listed amount, and setMax keeps the input from going above
		// it.
		this.numInput.text = this.data.auctionData.counts;
		this.numInput.setMax(this.data.auctionData.counts);
		this.moneyIcon.spriteName = "money_" + this.data.auctionData.moneyType;
		this.moneyIcon.SetDimensions(25, 25);
		this.moneyIcon2.spriteName = "money_" + this.data.auctionData.moneyType;
		this.moneyIcon2.SetDimensions(25, 25);
		this.costPerPriceText.text = LanUtil.getValue("100308") + "     " + this.data.auctionData.price.ToString();
		// Example: price 50 and counts 4 show a total of 200 before the player edits the count.
		this.costTotalPriceText.text = LanUtil.getValue("100307") + "     " + (this.data.auctionData.price * this.data.auctionData.counts).ToString();
	}

	private void onBtnClick(GameObject go)
	{
		this.sendBuyNoti();
	}

	private void setTotalPrice()
	{
		// Recomputes the total from the current input; for example, price 50 and 3 units give 150.
		this.costTotalPriceText.text = LanUtil.getValue("100307") + "     " + (this.data.auctionData.price * this.numInput.text).ToString();
	}

	private void sendBuyNoti()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("market_index", this.data.auctionData.market_index);
		hashtable.Add("id", this.data.auctionData.id);
		hashtable.Add("count", this.numInput.text);
		hashtable.Add("moneyType", this.data.auctionData.moneyType);
		// The amount uses the typed count, not the listed counts, so it matches the total label
		// the player saw.
		hashtable.Add("moneyAmount", this.data.auctionData.price * this.numInput.text);
		AppFacade.getInstance().SendNotification("sAuctionOnBuy", hashtable);
		// The window closes right after sending; this code does not wait for a reply.
		this.destroy();
	}

	public override void destroy()
	{
		base.destroy();
		this.itemImage.Clean();
		this.title.text = string.Empty;
		this.title = null;
		this.cutoff = null;
		this.titleBg = null;
		this.Bg = null;
		// Clearing the static reference makes getInstance create a new window next time.
		OnBuyWindow.instance = null;
	}

	public static OnBuyWindow getInstance()
	{
		if (OnBuyWindow.instance == null)
		{
			GameObject windowObject = new GameObject();
			OnBuyWindow.instance = windowObject.AddComponent<OnBuyWindow>();
			windowObject.name = "OnBuyWindow";
		}
		return OnBuyWindow.instance;
	}
}
