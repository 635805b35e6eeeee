/*
 * Runs a dialog for buying a mall item as a gift for another player. getInstance creates the
 * single window on demand, and showWindow stores the ToolVO and fills the widgets a moment later.
 * The player types or picks a recipient, and the window shows a hint when that name is not in the
 * friend list. The price line is recalculated whenever the count changes. The send button checks
 * the inputs and asks for confirmation, and only on confirm does it post an "sMallPresent"
 * notification through the app facade and close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MallGivePresentWindow : Window
{
	/// <summary>
	/// Created lazily by getInstance; every caller shares this one window.
	/// </summary>
	private static MallGivePresentWindow instance;
	private AssemblyCSharp.MallGivePresentMediator mediator;
	private UISprite bgImage;
	private ToolImage itemImage;
	private UISlicedSprite itemBg;
	private UISprite cutoffRule;
	private UILabel itemNameText;
	private TextInput nameInput;
	private UILabel isFriendText;
	private Button friendBtn;
	private AssemblyCSharp.NumTextInput numInput;
	private UILabel costTotalPriceText;
	private UILabel restPriceText;
	private UISprite moneyIcon;
	/// <summary>
	/// Item being gifted, set by showWindow; its mallData supplies the unit price, currency type
	/// and shop type used for pricing and for the request.
	/// </summary>
	private ToolVO data;
	private UILabel priceLabel;
	private UILabel numLabel;
	private UILabel totalLabel;

	public MallGivePresentWindow()
	{
	}

	/// <summary>
	/// Widgets are built before the mediator is created and registered, so the mediator already
	/// sees a complete view.
	/// </summary>
	protected override void OnStart()
	{
		this.initUI();
		this.mediator = new AssemblyCSharp.MallGivePresentMediator(this);
		AssemblyCSharp.AppFacade.getInstance().RegisterMediator(this.mediator);
	}

	public override void destroy()
	{
		base.destroy();
		// Unregisters by the mediator's name, so this relies on OnStart having run and set
		// mediator.
		AssemblyCSharp.AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);
	}

	/// <summary>
	/// Builds all widgets under content at fixed positions and wires their handlers; it creates
	/// controls only and reads no item data.
	/// </summary>
	private void initUI()
	{
		this.setBGStyle("defaultBaseboard0");
		this.setSize(360, 0x1a2);
		this.bgImage = UICreate.createUISprite(this.content, "defaultBaseboard7", 0xb4, -140, null, null);
		this.bgImage.SetDimensions(0x144, 0x122);
		this.cutoffRule = UICreate.createUISprite(this.content, "cutoffRule", 0xb9, -101, null, null);
		this.cutoffRule.SetDimensions(300, 2);
		this.cutoffRule.depth = 1;
		this.priceLabel = UICreate.createLabel(this.content, "priceLabel", 0x2d, -130, 100, 30, 20);
		this.priceLabel.text = LanUtil.getValue("100907");
		this.priceLabel.depth = 1;
		this.numLabel = UICreate.createLabel(this.content, "numLabel", 0x2d, -198, 100, 30, 20);
		this.numLabel.text = LanUtil.getValue("12");
		this.numLabel.depth = 1;
		this.totalLabel = UICreate.createLabel(this.content, "totalLabel", 0x2d, -240, 100, 30, 20);
		this.totalLabel.text = LanUtil.getValue("100317");
		this.totalLabel.depth = 1;
		this.itemNameText = UICreate.createLabel(this.content, string.Empty, 120, -50, 100, 30, 20);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.pivot = UIWidget.Pivot.Left;
		GameObject child = new GameObject();
		this.itemImage = child.AddComponent<ToolImage>();
		child.name = "itemImage";
		child.layer = this.content.layer;
		child.transform.parent = this.content.transform;
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(72f, -52f, 0);
		this.itemImage.setPackImageDepth(2);
		this.itemImage.showItemCount = false;
		this.itemBg = UICreate.createImageGrid(base.gameObject, 72f, -102f);
		this.itemBg.depth = 1;
		this.moneyIcon = UICreate.createMoneyIcon(this.content, 0, 103f, -240f, -0.01f, 0);
		this.nameInput = UICreate.createInput(this.content, 0, 0, 100, 30);
		this.nameInput.setLocation(0x55, -115, 0);
		this.nameInput.setSize(130, 0x19);
		// Delegate.Combine appends onInputChange to any handler already on onChange instead of
		// replacing it.
		this.nameInput.onChange = (UIEventListener.VoidDelegate)Delegate.Combine(this.nameInput.onChange, new UIEventListener.VoidDelegate(this.onInputChange));
		this.isFriendText = UICreate.createLabel(this.content, LanUtil.getValue("100909"), 0x55, -165, 100, 30, 20);
		this.isFriendText.pivot = UIWidget.Pivot.Left;
		this.isFriendText.name = "isFriendText";
		// The not-friend hint starts hidden and is shown only after a name check.
		this.isFriendText.gameObject.SetActive(false);
		this.friendBtn = UICreate.createButton(this.content, string.Empty, 280, -130, 0x68, 0x34, 0x18);
		this.friendBtn.setText(LanUtil.getValue("100000"));
		this.friendBtn.setLocation(280, -130, -10);
		this.friendBtn.onClick = new UIEventListener.VoidDelegate(this.onFriendClick);
		// setTotalPrice is the count input's change callback, so the price line follows every edit
		// of the count.
		this.numInput = UICreate.CreateNumTextInput(this.content, "numInput", 130, 0x19, 0x55, -198, new VoidCallback(this.setTotalPrice));
		// Caps the count at 999.
		this.numInput.setMax(0x3e7);
		this.costTotalPriceText = UICreate.createLabel(this.content, string.Empty, 120, -240, 100, 30, 20);
		this.costTotalPriceText.pivot = UIWidget.Pivot.Left;
		this.costTotalPriceText.name = "costTotalPriceText";
		this.restPriceText = UICreate.createLabel(this.content, string.Empty, 0x55, -265, 100, 30, 20);
		this.restPriceText.pivot = UIWidget.Pivot.Left;
		this.restPriceText.name = "restPriceText";
		Button btn = UICreate.createButton(this.content, "button", 0, 0, 0x7d, 60, 0x18);
		btn.setText(LanUtil.getValue("100907"));
		btn.setLocation(180, -325, -10);
		// The send button goes through onBtnClick validation before any purchase request is made.
		btn.onClick = new UIEventListener.VoidDelegate(this.onBtnClick);
	}

	/// <summary>
	/// Shows the window and stores the item, then runs setUI 0.1 s later; data must be assigned
	/// before that call fires.
	/// </summary>
	public void showWindow(ToolVO Value)
	{
		base.show();
		this.data = Value;
		// Invoke looks the method up by its string name, so renaming setUI would silently stop the
		// refresh.
		base.Invoke("setUI", 0.1f);
	}

	private void setUI()
	{
		this.itemImage.Value = this.data;
		this.itemNameText.text = ToolUtil.getItemNameWithColor(this.data);
		// Each opening resets the count to 1 and then recomputes the totals for that count.
		this.numInput.text = 1;
		this.setTotalPrice();
	}

	/// <summary>
	/// Compares unitPrice × count with the balance in the item's currency and shows
	/// "total/balance", with the balance in red when short. Example: price 50, count 3, balance 100
	/// gives 150 &gt; 100, so the text is "150/[ff0000]100[-]" and the shortfall line reports 50.
	/// </summary>
	public void setTotalPrice()
	{
		int unitPrice = this.data.mallData.curr_price;
		long balance = 0L;
		bool canAfford = false;
		string balanceColor = "ff0000";
		// Only currency types 3 (gold) and 1 (copper) read a balance; any other type leaves it at
		// 0, so any positive total shows as unaffordable.
		switch (this.data.mallData.money_type)
		{
			case 3:
				balance = AssemblyCSharp.PlayerData.getInstance().data.moneyData.gold;
				break;
			case 1:
				balance = AssemblyCSharp.PlayerData.getInstance().data.moneyData.copper;
				break;
		}
		if ((unitPrice * this.numInput.text) <= balance)
		{
			canAfford = true;
			balanceColor = "ffffff";
		}
		if (canAfford)
		{
			this.restPriceText.text = string.Empty;
		}
		else
		{
			// Shortfall text gets the currency name indexed by money_type and the amount missing,
			// total minus balance.
			this.restPriceText.text = string.Format(LanUtil.getValue("100917"), MoneyConfig.MONEY_TYPE_ARR[this.data.mallData.money_type], (unitPrice * this.numInput.text) - balance);
		}
		// The [rrggbb]…[-] pieces are NGUI colour tags, so only the balance is coloured.
		this.costTotalPriceText.text = (((((unitPrice * this.numInput.text).ToString() + "/[" + balanceColor + "]") + balance) + "[-]"));
		// The icon sprite name is built from the currency type, e.g. "money_3".
		this.moneyIcon.spriteName = "money_" + this.data.mallData.money_type;
	}

	/// <summary>
	/// Receives the friend picked from FriendPopup, copies their name into the input, closes the
	/// popup and refreshes the not-friend hint by id.
	/// </summary>
	public void setTargetName(object data)
	{
		AssemblyCSharp.FriendVO friend = data as AssemblyCSharp.FriendVO;
		this.nameInput.setText(friend.name);
		// The popup is destroyed here, after the name has been copied out of the selection.
		FriendPopup.instance.destroy();
		this.checkAlertText(friend.id);
	}

	/// <summary>
	/// Shows the hint only when FriendUtil does not recognise the id as a friend.
	/// </summary>
	private void checkAlertText(long id)
	{
		if (AssemblyCSharp.FriendUtil.isFriend(id))
		{
			this.isFriendText.gameObject.SetActive(false);
		}
		else
		{
			this.isFriendText.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Defers the name check by 0.1 s via Invoke instead of checking inside the change event.
	/// </summary>
	private void onInputChange(GameObject gameObject)
	{
		base.Invoke("checkInput", 0.1f);
	}

	/// <summary>
	/// Looks for a FriendVO whose name matches the typed text and shows the not-friend hint if none
	/// matches.
	/// </summary>
	private void checkInput()
	{
		bool isNotFriend = true;
		string text = string.Empty;
		List<object> friendList = AssemblyCSharp.PlayerData.getInstance().data.friendList.friendList;
		// With no friend list loaded the hint is left as it was.
		if (friendList == null)
		{
			return;
		}
		// An empty friend list means no name can match, so the hint is shown.
		if (friendList.Count <= 0)
		{
			this.isFriendText.gameObject.SetActive(true);
		}
		else
		{
			AssemblyCSharp.FriendVO friend;
			int count = friendList.Count;
			int index = 0;
			while (index < count)
			{
				friend = friendList[index] as AssemblyCSharp.FriendVO;
				if (friend != null)
				{
					text = this.nameInput.getText();
					if (friend.name == text.Substring(0, text.Length - 1))
					{
						isNotFriend = false;
						break;
					}
				}
				index++;
			}
			// isNotFriend stays true unless a match broke the loop.
			this.isFriendText.gameObject.SetActive(isNotFriend);
		}
	}

	private void onFriendClick(GameObject gameObject)
	{
		// Passes the button's GameObject name to FriendPopup.show.
		FriendPopup.show(gameObject.name);
	}

	/// <summary>
	/// Validates in order: empty recipient, then zero count, each with its own alert; only when
	/// both pass is the confirmation dialog shown.
	/// </summary>
	private void onBtnClick(GameObject gameObject)
	{
		if (this.nameInput.getText() == string.Empty)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100923"));
		}
		else if (this.numInput.text == 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100710"));
		}
		else
		{
			int unitPrice = this.data.mallData.curr_price;
			// The confirmation names the currency of the item's money_type.
			string purchaseText = string.Format(LanUtil.getValue("100914"), (unitPrice * this.numInput.text), MoneyConfig.MONEY_TYPE_ARR[this.data.mallData.money_type], FontConfig.makeColorStr(this.data.name, ToolUtil.QuasInt[this.data.color]), this.numInput.text);
			// sendBuyNoti is the dialog's confirm callback, so nothing is sent unless the player
			// confirms.
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100908"), purchaseText, this.nameInput.getText()), new MyAlert.ConfirmCallback(this.sendBuyNoti), string.Empty, null, 0, false, 0x18, 400, 0xfa, null);
		}
	}

	/// <summary>
	/// Packs shop type, recipient name, count and item id into a Hashtable for the "sMallPresent"
	/// notification and then closes the window.
	/// </summary>
	private void sendBuyNoti()
	{
		Hashtable ht = new Hashtable();
		ht.Add("shop_type", this.data.mallData.shop_type);
		ht.Add("player_name", this.nameInput.getText());
		ht.Add("item_amount", this.numInput.text);
		// The item id is held as a string on ToolVO and is sent as an int parsed from it.
		ht.Add("item_id", int.Parse(this.data.id));
		AssemblyCSharp.AppFacade.getInstance().SendNotification("sMallPresent", ht);
		this.destroy();
	}

	private void onCancelBtnClick(GameObject gameObject)
	{
		this.destroy();
	}

	/// <summary>
	/// Creates the window on first call by adding the component to a new GameObject; later calls
	/// return that same instance.
	/// </summary>
	public static MallGivePresentWindow getInstance()
	{
		if (instance == null)
		{
			GameObject windowObject = new GameObject();
			instance = windowObject.AddComponent<MallGivePresentWindow>();
			windowObject.name = "MallPresentWindow";
		}
		return instance;
	}
}
