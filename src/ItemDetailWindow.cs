/*
 * Shows the detail popup for one inventory item (a ToolVO) and the action buttons that fit the
 * screen it was opened from. OnStart prepares the panel, registers an ItemDetailMediator and makes
 * a click on the parent close the window. setData stores the item and a window type, then
 * schedules setUI, which builds the buttons from the type and then builds one detail view chosen
 * by the item's type or class. setBGsize resizes the background and stacks the buttons beside it.
 * Each button handler either sends an AppFacade notification or opens another window, and most of
 * them then call destroy, which also unregisters the mediator and advances the newbie guide.
 */
using AssemblyCSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemDetailWindow : Window
{
	private const int containMAXHeight = 360;

	/// <summary>
	/// Default button size as width then height, 105 by 52. Most buttons use it; a few widen it to
	/// 120 or add 15 to the width.
	/// </summary>
	private int[] buttonSize = new int[]
	{
		105,
		52
	};

	private const int width = 358;

	/// <summary>
	/// Chooses which buttons createButtons makes. It stays -1 until setData runs, and onPutInClick,
	/// onTakeOutClick, onFlauntClick and onChengShopBuyClick read it again to decide what to send.
	/// </summary>
	private int windowType = -1;

	/// <summary>
	/// Background height. setBGsize sets it to the given height plus 10.
	/// </summary>
	private int height = 100;

	private ItemDetailMediator mediator;

	private Button onUse;

	private Button onForge;

	private Button onCompound;

	private Button onEquip;

	private Button onEquipOff;

	private Button onDrop;

	private Button onResolve;

	private Button onFlaunt;

	private Button onWriteMail;

    private Button onShopSale;

    private Button onShopBuy;

    private Button onShopBuyback;

    private Button onAuctionSale;

    private Button onAuctionBuy;

    private Button onAuctionGetBack;


	private Button onAuctionContinue;

	private Button onMallBuy;

	private Button onMallGift;

	private Button onShopFaction;

	private Button onFashion;

	private Button onDiscountBuy;

	private Button onZhaoCaiJinBaoBtn;

	private Button onTopWar;

	private UIPanel uiPanel;

	/// <summary>
	/// Buttons made by the last createButtons call, in creation order. setBtnLocation stacks them
	/// in this order, and the next createButtons destroys them.
	/// </summary>
	private List<string> containChildsName = new List<string>();

	private List<Button> btnArr = new List<Button>();

	/// <summary>
	/// Item shown by the window. setData sets it and never sets it to null. Every builder and
	/// handler reads it.
	/// </summary>
	private ToolVO _data;

	private NormalItem itemTooltip;

	private EquipItem equipTooltip;

	private GiftPackitem giftTooltip;

	private GiftWindow giftWindow;

	private PetEggItem eggTooltip;

	private FashionItem fashionTooltip;

	private MountEquipItem mountEquip;

	private InstrumentItem instrumentTooltip;

	private WingIllusionItem wingIllusionItem;

	private Button buyVIPBtn;

	private Button onFashionVIPShowBtn;

	private Button onInlayBtn;

	private Button onPutIn;

	private Button onTakeOut;
	
	private Button onChengBug;

	private Button onAskForGain;

	private Button onChooseSkill;

	private Button onPetFuseEgg;

	private Button onTreasureBuy;

	private Button onWear;

	private Button onSmelt;

	private Button onCorving;

	public int depth = 0;

	private UIEventListener listener;

	protected BoxCollider boxCollider;

	/// <summary>
	/// Yaw in degrees applied to the egg model while dragging. It starts at 180 and UpdateFrame
	/// moves it in steps of 10.
	/// </summary>
	private int rotationY = 180;

	/// <summary>
	/// Name of the GameObject that a touch must hit before dragging starts. createDetail sets it
	/// for the mount equip and pet egg views, and removeDetail clears it.
	/// </summary>
	private string targetName = "";

	private Touch tTouch;
	private RaycastHit hit;
	/// <summary>
	/// Set by RayControl when a touch begins on the target object. It enables rotation on later
	/// Moved phases and is cleared on Ended.
	/// </summary>
	private bool hitPlayer = false;
	private float newx = 0;

	public ItemDetailWindow()
	{
	}

	/// <summary>
	/// Sets the depth and layering before any item is shown. The parent panel gets a fresh popup
	/// depth, and the content gets its own UIPanel three above the parent's depth, so the content
	/// draws over the background. A click on the parent object closes the window. The mediator is
	/// created here and removed in destroy.
	/// </summary>
	protected override void OnStart()
	{
	    z = -600;
		base.gameObject.name = "itemDetail";
		base.closeBtn.gameObject.SetActive(false);
		initUI();
		getParent().GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
		content.name = "itemDetail";
		UIPanel contentPanel = content.AddComponent<UIPanel>();
		contentPanel.depth = getParentDepth() + 3;
		// The close-on-outside-click hook needs a parent. Without one, nothing is registered, and
		// the window closes only through its buttons.
		if (base.gameObject.transform.parent != null)
		{
			this.listener = UIEventListener.Get(base.gameObject.transform.parent.gameObject);
			this.listener.onClick = new UIEventListener.VoidDelegate(this.onClick);
		}
		this.mediator = new ItemDetailMediator(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);
		updateReaderQ(3450);
	}

	protected void setWinPanelDepth()
	{
		// Runs the base late-start setup and then moves the panel to z = -150.
		base.OnLaterStart();
		setPanelLocation(new Vector3(0f, 0f, -150f));
	}

	/// <summary>
	/// Handles clicks on the parent. It unhooks itself first so that a second click cannot run it
	/// again, and it destroys the window only while it is showing.
	/// </summary>
	private void onClick(GameObject go)
	{
		this.listener.onClick = null;
		if (base.isShow)
		{
			this.destroy();
		}
	}

	/// <summary>
	/// Pressing the egg view starts calling UpdateFrame every frame through the default frame
	/// timer, and also runs it once at once so the touch that began the press is raycast.
	/// petEggOnclick or destroy stops it.
	/// </summary>
	private void petEggOnPress(GameObject go, bool press)
	{
		FrameTimerManager.getInstance("default").add(0, 0, new FrameTimeItem.OnTick0(UpdateFrame), null, -1);
		UpdateFrame();
	}

	private void petEggOnclick(GameObject go)
	{
		FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(UpdateFrame));
	}

	/// <summary>
	/// Records the depth. The UI panel is updated only when uiPanel is set.
	/// </summary>
	public void setDepth(int d)
	{
		depth = d;
		if (uiPanel != null)
			uiPanel.depth = d;
	}

	/// <summary>
	/// Removes the per-frame egg rotation callback before tearing down, so the timer does not keep
	/// calling into a destroyed window. Any open CompareWindow is closed along with it.
	/// </summary>
	public override void destroy()
	{
		FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(UpdateFrame));
		base.destroy();
		AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);
		if (CompareWindow.instance != null)
		{
			CompareWindow.instance.destroy();
		}
		// Advances the newbie guide only while a guide is running. If the guide has a callback and
		// this is the only open popup, the guide-close step runs; with no callback the guide is
		// ended. The guided item id is always cleared afterwards.
		if (NewBieUtil.IsGuiding())
		{
			if (NewBieUtil.callBack != null && PopupUtil.openNum == 1)
			{
				NewBieUtil.GuideCloseWindow();
			}
			else if (NewBieUtil.callBack == null)
			{
				NewBieUtil.GuideOver();
			}
		}
		NewBieUtil.curGuideThingID = null;
	}

	protected void initUI()
	{
		// The window stays inactive until setUI has built its contents, so it is never shown
		// empty.
		base.gameObject.SetActive(false);
		setSize(358, this.height);
		setBGStyle("defaultBaseboard0");
		base.gameObject.name = "itemDetail";
	}

	/// <summary>
	/// A null item is ignored, and the window keeps whatever it showed before. setUI is called by
	/// name 0.1 seconds later, so two setData calls within that time queue two rebuilds, and both
	/// use the latest item and type.
	/// </summary>
	public void setData(int type, ToolVO data)
	{
		if (data == null)
		{
			return;
		}
		this._data = data;
		this.windowType = type;
		base.Invoke("setUI", 0.1f);
	}

	/// <summary>
	/// Buttons are built before the detail view, so btnArr already holds this item's buttons by the
	/// time setBGsize lays them out. The window is activated only after both are built.
	/// </summary>
	private void setUI()
	{
		createButtons();
		createDetail();
		base.gameObject.SetActive(true);
	}

	/// <summary>
	/// During a guide, points the guide at the first button that exists, checking use, then equip,
	/// then take out. If none exists it logs an error and shows no guide.
	/// </summary>
	private void checkNewBie()
	{
		if (NewBieUtil.curGuideThingID != null)
		{
			INewBieButton cont = null;
			if (this.onUse != null)
			{
				cont = this.onUse;
			}
			else if (this.onEquip != null)
			{
				cont = this.onEquip;
			}
			else if (this.onTakeOut != null)
			{
				cont = this.onTakeOut;
			}
			if (cont == null)
			{
				DebugManager.LogError("button is null, tell jdoe");
			}
			else
			{
				NewBieUtil.ShowGuiding(cont, null, 1, 0.01f);
			}
		}
	}

	/// <summary>
	/// Builds one detail view under this transform and passes it the item and this window. Item
	/// type 3005 is checked first, then the EquipVO and InstrumentVO classes, then types 3002, 3003
	/// and 3004, then PropsVO or KeepsakeVO. Items matching none of these get no detail view.
	/// removeDetail runs first so that views from an earlier item are not kept.
	/// </summary>
	private void createDetail()
	{
		this.removeDetail();
		if (this._data.type == 3005)
		{
			GameObject wingObject = new GameObject();
			this.wingIllusionItem = wingObject.AddComponent<WingIllusionItem>();
			this.wingIllusionItem.transform.parent = base.transform;
			this.wingIllusionItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.wingIllusionItem.name = "wingIllusionItem";
			this.wingIllusionItem.transform.localScale = new Vector3(1f, 1f, 1f);
			this.wingIllusionItem.setDatas(this._data, this);
			resetReaderQ();
		}
		else if (this._data is EquipVO)
		{
			// Integer division keeps only the leading digits. For example, an id of "103000123"
			// gives 103000123 / 1000000 = 103, which takes the fashion branch. onFlauntClick uses
			// the same test.
			if (Convert.ToInt32(this._data.id) / 1000000 == 103)
			{
				// The fashion view is the only one destroyed here by its GameObject rather than in
				// removeDetail.
				if (this.fashionTooltip != null)
				{
					UnityEngine.Object.Destroy(this.fashionTooltip.gameObject);
					this.fashionTooltip = null;
				}
				GameObject fashionObject = new GameObject();
				this.fashionTooltip = fashionObject.AddComponent<FashionItem>();
				this.fashionTooltip.transform.parent = base.transform;
                this.fashionTooltip.transform.localPosition = new Vector3(0f, 0f, 0f);
				this.fashionTooltip.name = "FashionItem";
				this.fashionTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
				this.fashionTooltip.setDatas(this._data, this);
				// Adds a trigger box collider to the fashion object with a fixed center and a 200
				// by 180 size. The mount equip and pet egg views get the same box. No targetName
				// is set for this branch.
				this.boxCollider = NGUITools.AddWidgetCollider(fashionObject);
                this.boxCollider.center = new Vector3(120f, -270f, -10f);
                this.boxCollider.isTrigger = true;
				this.boxCollider.size = new Vector3(200f, 180f, 0f);
			}
			else if (ToolUtil.isMountEquip(this._data.id))
			{
				GameObject mountEquipObject = new GameObject();
				this.mountEquip = mountEquipObject.AddComponent<MountEquipItem>();
				this.mountEquip.transform.parent = base.transform;
				this.mountEquip.transform.localPosition = new Vector3(0f, 0f, -100f);
				this.mountEquip.transform.localScale = Vector3.one;
				this.mountEquip.name = "mountEquip";
				this.mountEquip.setDatas(this._data, this);
				this.boxCollider = NGUITools.AddWidgetCollider(mountEquipObject);
				this.boxCollider.center = new Vector3(120f, -270f, -10f);
				this.boxCollider.isTrigger = true;
				this.boxCollider.size = new Vector3(200f, 180f, 0f);
				// Makes RayControl accept touches on this object, which has the same name as the
				// mount equip view.
				this.targetName = "mountEquip";
			}
			else
			{
				GameObject equipObject = new GameObject();
				this.equipTooltip = equipObject.AddComponent<EquipItem>();
				equipObject.transform.parent = base.transform;
				equipObject.transform.localPosition = new Vector3(0f, 0f, -0.1f);
				this.equipTooltip.name = "EquipItem";
				this.equipTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
				this.equipTooltip.setDatas(this._data, this);
			}
		}
		else if (this._data is InstrumentVO)
		{
			GameObject instrumentObject = new GameObject();
			this.instrumentTooltip = instrumentObject.AddComponent<InstrumentItem>();
			instrumentObject.transform.parent = base.transform;
			instrumentObject.transform.localPosition = new Vector3(0f, 0f, -0.1f);
			this.instrumentTooltip.name = "InstrumentItem";
			this.instrumentTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
			this.instrumentTooltip.setDatas(this._data, this);
		}
		else if (this._data.type == 3002)
		{
			GameObject eggObject = new GameObject();
			this.eggTooltip = eggObject.AddComponent<PetEggItem>();
			this.eggTooltip.transform.parent = base.transform;
			this.eggTooltip.transform.localPosition = new Vector3(0f, 0f, -50f);
			this.eggTooltip.name = "PetEggItem";
			this.eggTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
			this.eggTooltip.setDatas(this._data, this);
			// Moves the window so that its local position is half its width to the left and half
			// its height plus 10 upward.
			this.setLocation(-this.w / 2, this.h / 2 + 10, -10f);
			this.boxCollider = NGUITools.AddWidgetCollider(eggObject);
            this.boxCollider.center = new Vector3(120f, -270f, -10f);
            this.boxCollider.isTrigger = true;
			this.boxCollider.size = new Vector3(200f, 180f, 0f);
			this.targetName = "PetEggItem";
			// The egg's own listener starts rotation on press and stops it on click. The box
			// collider added above is what lets these events and the RayControl raycast hit the
			// egg object.
			UIEventListener eggListener = eggObject.AddComponent<UIEventListener>();
			eggListener.onPress = new UIEventListener.BoolDelegate(this.petEggOnPress);
			eggListener.onClick = new UIEventListener.VoidDelegate(this.petEggOnclick);
		}
		else
		{
			if (this._data.type == 3003)
			{
				GameObject giftObject = new GameObject();
				this.giftTooltip = giftObject.AddComponent<GiftPackitem>();
                this.giftTooltip.transform.parent = base.transform;
                this.giftTooltip.transform.localPosition = new Vector3(0f, 0f, -0.1f);
				this.giftTooltip.name = "GiftPackitem";
				this.giftTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
				this.giftTooltip.setDatas(this._data, this);
			}
			else if (this._data.type == 3004)
			{
				GameObject giftWindowObject = new GameObject();
				this.giftWindow = giftWindowObject.AddComponent<GiftWindow>();
                this.giftWindow.transform.parent = base.transform;
                this.giftWindow.transform.localPosition = new Vector3(0f, 0f, -0.1f);
				this.giftWindow.name = "GiftPackitem";
				this.giftWindow.transform.localScale = new Vector3(1f, 1f, 1f);
				this.giftWindow.setDatas(this._data, this);
			}
			else if (this._data is PropsVO || this._data is KeepsakeVO)
			{
				GameObject itemObject = new GameObject();
				this.itemTooltip = itemObject.AddComponent<NormalItem>();
				itemObject.transform.parent = base.transform;
				itemObject.transform.localPosition = new Vector3(0f, 0f, -0.1f);
				this.itemTooltip.name = "NormalItem";
				this.itemTooltip.transform.localScale = new Vector3(1f, 1f, 1f);
				this.itemTooltip.setDatas(this._data, this);
			}
		}
	}

	/// <summary>
	/// Resets the drag target and destroys the detail components tracked here, then nulls their
	/// fields so that the next createDetail starts fresh. It destroys the components, not the
	/// GameObjects that hold them.
	/// </summary>
	private void removeDetail()
	{
		this.targetName = "";
		if (this.itemTooltip != null)
		{
			UnityEngine.Object.Destroy(this.itemTooltip);
			this.itemTooltip = null;
		}
		if (this.equipTooltip != null)
		{
			UnityEngine.Object.Destroy(this.equipTooltip);
			this.equipTooltip = null;
		}
		if (this.giftTooltip != null)
		{
			UnityEngine.Object.Destroy(this.giftTooltip);
			this.giftTooltip = null;
		}
		if (this.eggTooltip != null)
		{
			UnityEngine.Object.Destroy(this.eggTooltip);
			this.eggTooltip.dispose();
			this.eggTooltip = null;
		}
		if (this.instrumentTooltip != null)
		{
			UnityEngine.Object.Destroy(this.instrumentTooltip);
			this.instrumentTooltip = null;
		}
	}

	/// <summary>
	/// Lays out the window after the detail content has a height. For example, 300 gives a
	/// background of 310, and the window is then placed with its local y at half its height. It
	/// stacks the buttons and, during a guide, attaches the guide to a button.
	/// </summary>
	public void setBGsize(int _height)
	{
		this.height = _height + 10;
		setSize(358, this.height);
		setBtnLocation();
		setLocation(base.transform.localPosition.x, this.h / 2, -10f);
		this.checkNewBie();
	}

	/// <summary>
	/// Destroys the previous buttons and builds the set for windowType. Types not listed in the
	/// switch get no buttons. The case order inside a branch is the top-to-bottom order of the
	/// stack, because setBtnLocation places them by their index in btnArr.
	/// </summary>
	private void createButtons()
	{
		for (int i = 0; i < this.btnArr.Count; i++) {
			UnityEngine.Object.Destroy(this.btnArr[i].gameObject);
		}
		this.btnArr = new List<Button>();
		switch (this.windowType)
		{
		// Types 0 and 14 show an owned item. Equipment gets equip and either resolve (not for
		// fashion or mount equip) or, for mount equip, compound. Instruments get wear, smelt and
		// drop. Other items get equip for god-ring items, or use when unUse is 0, plus drop unless
		// cannotDestroy is 1.
		case 0:
		case 14:
			if (this._data is EquipVO)
			{
				this.createEquip();
				if (!ToolUtil.isFashionOrNot(this._data.id) && !ToolUtil.isMountEquip(_data.id))
				{
					this.CreateResolve();
				}
				if (ToolUtil.isMountEquip(_data.id))
				{
					createMECompound();
				}
			}
			else if (this._data is InstrumentVO)
			{
				this.createInstrument();
				this.createSmelt();
				this.createDrop();
			}
			else
			{
				// Items that are neither equipment nor instruments are parsed with int.Parse and
				// read as PropsVO. A non-numeric id throws here, and a non-PropsVO item with no
				// god-ring type gets no use button.
				if (GodRingUtil.getGodRingType(int.Parse(this._data.id)) != 0)
				{
					this.createEquip();
				}
				else if (this._data is PropsVO && ((this._data as PropsVO).unUse == 0))
				{
					this.createUse();
				}
				if (this._data.cannotDestroy != 1)
				{
					this.createDrop();
				}
			}
			// Flaunt is added for every id except these two listed ids.
			if (this._data.id != "205002003" && this._data.id != "205002004")
			{
				this.createFlaunt();
			}
			// Fashion ids add a drop button here. This is a separate path from the non-equipment
			// branch above.
			if (ToolUtil.isFashionOrNot(this._data.id))
			{
				this.createDrop();
			}
			break;
		case 8:
			if (MainWinUtil.IsOpenedFunction("equipintensify", false))
			{
				this.createForge();
			}
			this.createonEquipOff();
			this.createFlaunt();
			break;
		case 32:
			this.createMountEquipOff();
			this.createFlaunt();
			break;
		case 4:
			this.createShopBuy();
			break;
		case 36:
			this.createTreasureBuy();
			break;
		case 6:
			this.createShopBuyback();
			break;
        case 10:
	        this.createShopFaction();
	        break;
		case 5:
			this.createShopSale();
			break;
		case 1:
			if (this._data.auction != 0)
			{
				this.createAuctionSale();
			}
			break;
		case 2:
			this.createAuctionBuy();
			break;
		case 11:
			this.createWriteMail();
			break;
		// An auction listing whose left_time has run out (0 or less) also gets a continue button.
		// Get back is always offered.
		case 3:
			if (this._data.auctionData.left_time <= 0)
			{
				this.createAuctionContinue();
			}
			this.createAuctionGetBack();
			break;
		case 9:
			this.createMallBuy();
			if (MainWinUtil.isOpenMallGift)
			{
				this.createMallGift();
			}
			break;
		case 17:
			this.createMallBuy();
			break;
		case 13:
			this.createFlaunt();
			break;
		case 16:
			this.createMallBuy();
			this.createFashionBuy();
			break;
		case 18:
			this.createFashionVIPShow();
			break;
		case 15:
			// For this one id the method returns with btnArr empty, so no button is shown.
			if (Convert.ToInt32(this._data.id) == 204000001)
			{
				return;
			}
			this.CreateBuyVIP();
			break;
		case 19:
			this.CreateBuyDiscount();
			break;
		case 20:
			this.CreateZhaoCaiJinBao();
			break;
		case 21:
			this.CreateTopWar();
			break;
		// Inlay is always offered here. Compound is added only when packType is 2.
		case 24:
			this.CreateInlay();
            if(this._data.packType==2)
			this.CreateCompound();
			break;
		case 22:
		case 26:
		case 30:
        case 38:
			this.CreateTakeOut();
			break;
		case 23:
        case 28:
        case 29:
			this.CreatePutIn();
			break;
		case 25:
        case 33:
        case 35:
        case 37:
        case 39:
        case 40:
			this.createChengShopBuy();
			break;
		case 27:
			this.createAskForGain();
			break;
		case 31:
			this.createSkillChoose();
			break;
		case 34:
			this.createEggFuse();
			break;
		case 41:
			this.CreateCorving();
			break;
		}
	}

	/// <summary>
	/// Stacks the buttons downward along the window's right edge. Each x is offset by half the
	/// button's width from w. Button i is placed at y = -i * (height + 5); with a height of 52 that
	/// gives 0, -57, -114.
	/// </summary>
	private void setBtnLocation()
	{
		for (int i = 0; i < this.btnArr.Count; i++)
		{
			Button button = this.btnArr[i];
			button.setLocation(this.w + button.width / 2, 0 - i * (button.height + 5), -10f);
		}
	}

	/// <summary>
	/// The location set here is only an initial placement. setBtnLocation moves every button in
	/// btnArr when setBGsize runs. The same holds for createInstrument.
	/// </summary>
	private void createUse()
	{
		this.onUse = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onUse.name = "onUseBtn";
		this.onUse.setText(LanUtil.getValue("100218"));
		this.onUse.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onUse.setLocation(this.w / 2, -this.h + this.onUse.height + 20, -10f);
		this.onUse.onClick = new UIEventListener.VoidDelegate(this.onUseClick);
		this.onUse.setDepth(1);
		this.btnArr.Add(this.onUse);
	}

	private void createForge()
	{
		this.onForge = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onForge.name = "onForgeBtn";
		this.onForge.setText(LanUtil.getValue("100224"));
		this.onForge.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onForge.onClick = new UIEventListener.VoidDelegate(this.onForgeClick);
		this.onForge.setDepth(1);
		this.btnArr.Add(this.onForge);
	}

	private void createEquip()
	{
		this.onEquip = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onEquip.name = "onEquipBtn";
		this.onEquip.setText(LanUtil.getValue("100217"));
		// Mount equip uses a 120-wide button so it matches the 120-wide compound button that
		// createButtons adds next to it.
		if (ToolUtil.isMountEquip(this._data.id))
		{
			this.onEquip.setSize(120, this.buttonSize[1]);
		}
		else
		{
			this.onEquip.setSize(this.buttonSize[0], this.buttonSize[1]);
		}
		this.onEquip.onClick = new UIEventListener.VoidDelegate(this.onEquipClick);
		this.onEquip.setDepth(1);
		this.btnArr.Add(this.onEquip);
	}

	private void CreatePutIn()
	{
		this.onPutIn = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onPutIn.name = "onPutIn";
		this.onPutIn.setText(LanUtil.getValue("108033"));
		this.onPutIn.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onPutIn.onClick = new UIEventListener.VoidDelegate(this.onPutInClick);
		this.onPutIn.setDepth(1);
		this.btnArr.Add(this.onPutIn);
	}
	
	private void CreateTakeOut()
	{
		this.onTakeOut = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onTakeOut.name = "onTakeOut";
		this.onTakeOut.setText(LanUtil.getValue("108034"));
		this.onTakeOut.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onTakeOut.onClick = new UIEventListener.VoidDelegate(this.onTakeOutClick);
		this.onTakeOut.setDepth(1);
		this.btnArr.Add(this.onTakeOut);
	}

	/// <summary>
	/// The label and the later take-out mode both depend on FactionWarehouseUtil.leaderType: 0
	/// gives one label and mode 0, and any other value gives the other label and mode 2.
	/// </summary>
	private void createAskForGain()
	{
		this.onAskForGain = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onAskForGain.name = "onTakeOut";
		string text=FactionWarehouseUtil.leaderType!=0 ? LanUtil.getValue(108034) : LanUtil.getValue("110031");
		this.onAskForGain.setText(text);
		this.onAskForGain.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onAskForGain.onClick = new UIEventListener.VoidDelegate(this.onAskForGainClick);
		this.onAskForGain.setDepth(1);
		this.btnArr.Add(this.onAskForGain);
	}

	private void createonEquipOff()
	{
		this.onEquipOff = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onEquipOff.name = "onEquipOffBtn";
		this.onEquipOff.setText(LanUtil.getValue("100219"));
		this.onEquipOff.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onEquipOff.onClick = new UIEventListener.VoidDelegate(this.onEquipOffClick);
		this.onEquipOff.setDepth(1);
		this.btnArr.Add(this.onEquipOff);
	}

	/// <summary>
	/// Same label and size as createonEquipOff, but the click sends the mount get-off notification,
	/// which carries only the index.
	/// </summary>
	private void createMountEquipOff()
	{
		this.onEquipOff = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onEquipOff.name = "onEquipOffBtn";
		this.onEquipOff.setText(LanUtil.getValue("100219"));
		this.onEquipOff.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onEquipOff.onClick = new UIEventListener.VoidDelegate(this.onMountEquipOffClick);
		this.onEquipOff.setDepth(1);
		this.btnArr.Add(this.onEquipOff);
	}

	private void createDrop()
	{
		this.onDrop = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onDrop.name = "onDropBtn";
		this.onDrop.setText(LanUtil.getValue("100216"));
		this.onDrop.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onDrop.onClick = new UIEventListener.VoidDelegate(this.onDropClick);
		this.onDrop.setDepth(1);
		this.btnArr.Add(this.onDrop);
	}

	private void createWriteMail()
	{
		this.onWriteMail = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onWriteMail.name = "onWriteMail";
		this.onWriteMail.setText(LanUtil.getValue(110457));
		this.onWriteMail.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onWriteMail.onClick = new UIEventListener.VoidDelegate(this.onWriteMailClick);
		this.onWriteMail.setDepth(1);
		this.btnArr.Add(this.onWriteMail);
	}

	private void createFlaunt()
	{
		this.onFlaunt = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onFlaunt.name = "onFlauntBtn";
		this.onFlaunt.setText(LanUtil.getValue("100215"));
		// Flaunt widens to 120 when onCompound has been set, so that it lines up with a 120-wide
		// compound button created earlier in the same stack.
		if (onCompound != null)
		{
			this.onFlaunt.setSize(120, this.buttonSize[1]);
		}
		else
		{
			this.onFlaunt.setSize(buttonSize[0], buttonSize[1]);
		}
		this.onFlaunt.onClick = new UIEventListener.VoidDelegate(this.onFlauntClick);
		this.onFlaunt.setDepth(1);
		// Moves the flaunt button's collider to z = -2.
		this.onFlaunt.setColloderZ(-2f);
		this.btnArr.Add(this.onFlaunt);
	}

	private void createShopSale()
	{
		this.onShopSale = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onShopSale.name = "onShopSaleBtn";
		this.onShopSale.setText(LanUtil.getValue("100213"));
		this.onShopSale.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onShopSale.onClick = new UIEventListener.VoidDelegate(this.onShopSaleClick);
		this.onShopSale.setDepth(1);
		this.btnArr.Add(this.onShopSale);
	}

	private void createShopBuy()
	{
		this.onShopBuy = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onShopBuy.name = "onShopBuyBtn";
		this.onShopBuy.setText(LanUtil.getValue("100212"));
		this.onShopBuy.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onShopBuy.onClick = new UIEventListener.VoidDelegate(this.onShopBuyClick);
		this.onShopBuy.setDepth(1);
		this.btnArr.Add(this.onShopBuy);
	}
	private void createTreasureBuy()
	{
		this.onTreasureBuy = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onTreasureBuy.name = "onTreasureBuy";
		this.onTreasureBuy.setText(LanUtil.getValue("100212"));
		this.onTreasureBuy.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onTreasureBuy.onClick = new UIEventListener.VoidDelegate(this.onBuyTreasureClick);
		this.onTreasureBuy.setDepth(1);
		this.btnArr.Add(this.onTreasureBuy);
	}

	private void createSkillChoose()
	{
		this.onChooseSkill = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onChooseSkill.name = "onChooseSkill";
		this.onChooseSkill.setText(LanUtil.getValue("选择"));
		this.onChooseSkill.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onChooseSkill.onClick = new UIEventListener.VoidDelegate(this.onPetSkillClick);
		this.onChooseSkill.setDepth(1);
		this.btnArr.Add(this.onChooseSkill);
	}
	private void createEggFuse()
	{
		this.onPetFuseEgg = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onPetFuseEgg.name = "onFuse";
		this.onPetFuseEgg.setText(LanUtil.getValue("融合"));
		this.onPetFuseEgg.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onPetFuseEgg.onClick = new UIEventListener.VoidDelegate(this.onPetEggFuseClick);
		this.onPetFuseEgg.setDepth(1);
		this.btnArr.Add(this.onPetFuseEgg);
	}

	private void createChengShopBuy()
	{
		this.onChengBug = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onChengBug.name = "onChengBug";
		this.onChengBug.setText(LanUtil.getValue("100212"));
		this.onChengBug.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onChengBug.onClick = new UIEventListener.VoidDelegate(this.onChengShopBuyClick);
		this.onChengBug.setDepth(1);
		this.btnArr.Add(this.onChengBug);
	}
	
	private void createShopBuyback()
	{
		this.onShopBuyback = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onShopBuyback.name = "oonShopBuybackBtn";
		this.onShopBuyback.setText(LanUtil.getValue("100214"));
		this.onShopBuyback.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onShopBuyback.onClick = new UIEventListener.VoidDelegate(this.onShopBuybackClick);
		this.onShopBuyback.setDepth(1);
		this.btnArr.Add(this.onShopBuyback);
	}

	private void createShopFaction()
    {
        this.onShopFaction = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
        this.onShopFaction.name = "onShopFaction";
        this.onShopFaction.setText(LanUtil.getValue(LanUtil.getValue(100654)));
        this.onShopFaction.setSize(this.buttonSize[0], this.buttonSize[1]);
        this.onShopFaction.onClick = new UIEventListener.VoidDelegate(this.onShopFactionClick);
        this.onShopFaction.setDepth(1);
        this.btnArr.Add(this.onShopFaction);
    }

	private void createAuctionSale()
	{
		this.onAuctionSale = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onAuctionSale.name = "onAuctionSaleBtn";
		this.onAuctionSale.setText(LanUtil.getValue("100301"));
		this.onAuctionSale.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onAuctionSale.onClick = new UIEventListener.VoidDelegate(this.onAuctionSaleClick);
		this.onAuctionSale.setDepth(1);
		this.btnArr.Add(this.onAuctionSale);
	}

	private void createAuctionBuy()
	{
		this.onAuctionBuy = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onAuctionBuy.name = "onAuctionBuyBtn";
		this.onAuctionBuy.setText(LanUtil.getValue("100306"));
		this.onAuctionBuy.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onAuctionBuy.onClick = new UIEventListener.VoidDelegate(this.onAuctionBuyClick);
		this.onAuctionBuy.setDepth(1);
		this.btnArr.Add(this.onAuctionBuy);
	}

	private void createAuctionGetBack()
	{
		this.onAuctionGetBack = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onAuctionGetBack.name = "onAuctionGetBackBtn";
		this.onAuctionGetBack.setText(LanUtil.getValue("100314"));
		this.onAuctionGetBack.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onAuctionGetBack.onClick = new UIEventListener.VoidDelegate(this.onAuctionGetBackClick);
		this.onAuctionGetBack.setDepth(1);
		this.btnArr.Add(this.onAuctionGetBack);
	}

	private void createAuctionContinue()
	{
		this.onAuctionContinue = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onAuctionContinue.name = "onAuctionContinueBtn";
		this.onAuctionContinue.setText(LanUtil.getValue("100315"));
		this.onAuctionContinue.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onAuctionContinue.onClick = new UIEventListener.VoidDelegate(this.onAuctionContinueClick);
		this.onAuctionContinue.setDepth(1);
		this.btnArr.Add(this.onAuctionContinue);
	}

	/// <summary>
	/// Nothing is created when the mall price is zero or negative. For mall types this can leave
	/// btnArr empty.
	/// </summary>
	private void createMallBuy()
	{
		if (this._data.mallData.curr_price <= 0)
		{
			return;
		}
		this.onMallBuy = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onMallBuy.name = "onMallBuyBtn";
		this.onMallBuy.setText(LanUtil.getValue("100906"));
		this.onMallBuy.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onMallBuy.onClick = new UIEventListener.VoidDelegate(this.onMallBuyClick);
		this.onMallBuy.setDepth(1);
		this.btnArr.Add(this.onMallBuy);
	}

	private void createMallGift()
	{
		this.onMallGift = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onMallGift.name = "onMallGiftBtn";
		this.onMallGift.setText(LanUtil.getValue("100907"));
		this.onMallGift.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onMallGift.onClick = new UIEventListener.VoidDelegate(this.onMallGiftClick);
		this.onMallGift.setDepth(1);
		this.btnArr.Add(this.onMallGift);
	}

	private void createFashionBuy()
	{
		this.onFashion = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onFashion.name = "onFashionBtn";
		this.onFashion.setText(LanUtil.getValue(100919));
		this.onFashion.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onFashion.onClick = new UIEventListener.VoidDelegate(this.onFashionClick);
		this.onFashion.setDepth(1);
		this.btnArr.Add(this.onFashion);
	}

	private void createFashionVIPShow()
	{
		this.onFashionVIPShowBtn = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onFashionVIPShowBtn.name = "onFashionVIPShowBtn";
		this.onFashionVIPShowBtn.setText(LanUtil.getValue(100922));
		this.onFashionVIPShowBtn.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onFashionVIPShowBtn.onClick = new UIEventListener.VoidDelegate(this.onFashionVIPShow);
		this.onFashionVIPShowBtn.setDepth(1);
		this.btnArr.Add(this.onFashionVIPShowBtn);
	}

	private void CreateBuyVIP()
	{
		this.buyVIPBtn = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.buyVIPBtn.name = "onBuyVip";
		this.buyVIPBtn.setText(LanUtil.getValue("100306"));
		this.buyVIPBtn.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.buyVIPBtn.onClick = new UIEventListener.VoidDelegate(this.OnBuyVip);
		this.buyVIPBtn.setDepth(1);
		this.btnArr.Add(this.buyVIPBtn);
	}

	private void CreateBuyDiscount()
	{
		this.onDiscountBuy = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onDiscountBuy.name = "onDiscountBuy";
		this.onDiscountBuy.setText(LanUtil.getValue("100306"));
		this.onDiscountBuy.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onDiscountBuy.onClick = new UIEventListener.VoidDelegate(this.OnBuyDiscount);
		this.onDiscountBuy.setDepth(1);
		this.btnArr.Add(this.onDiscountBuy);
	}

	private void CreateZhaoCaiJinBao()
	{
		this.onZhaoCaiJinBaoBtn = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onZhaoCaiJinBaoBtn.name = "onZhaoCaiJinBao";
		this.onZhaoCaiJinBaoBtn.setText(LanUtil.getValue("100319"));
		this.onZhaoCaiJinBaoBtn.setSize(this.buttonSize[0] + 15, this.buttonSize[1]);
		this.onZhaoCaiJinBaoBtn.onClick = new UIEventListener.VoidDelegate(this.onZhaoCaiJinBao);
		this.onZhaoCaiJinBaoBtn.setDepth(1);
		this.btnArr.Add(this.onZhaoCaiJinBaoBtn);
	}

	private void CreateTopWar()
	{
		this.onTopWar = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onTopWar.name = "onTopWar";
		this.onTopWar.setText(LanUtil.getValue("107250"));
		this.onTopWar.setSize(this.buttonSize[0] + 15, this.buttonSize[1]);
		this.onTopWar.onClick = new UIEventListener.VoidDelegate(this.onTopWarClick);
		this.onTopWar.setDepth(1);
		this.btnArr.Add(this.onTopWar);
	}

	/// <summary>
	/// packType decides both the label and the button name. onInlayBtnClick reads that name to
	/// choose between inlay and removal. A packType other than 1 or 2 leaves the default name and
	/// text, so the click does nothing beyond closing.
	/// </summary>
	private void CreateInlay()
	{
		this.onInlayBtn = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		
		if (this._data.packType == 1)
		{
			onInlayBtn.setText(LanUtil.getValue("107654"));
			onInlayBtn.name = "unInlayBtn";
		}
		else if (this._data.packType == 2)
		{
			onInlayBtn.setText(LanUtil.getValue("107653"));
			onInlayBtn.name = "onInlayBtn";
		}
		this.onInlayBtn.setSize(this.buttonSize[0] + 15, this.buttonSize[1]);
		this.onInlayBtn.onClick = new UIEventListener.VoidDelegate(this.onInlayBtnClick);
		this.onInlayBtn.setDepth(1);
		this.btnArr.Add(this.onInlayBtn);
	}

	/// <summary>
	/// Uses the same label and button name as the removal button in CreateInlay, but routes clicks
	/// to onCorvingBtnClick instead.
	/// </summary>
	private void CreateCorving()
	{
		this.onCorving = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		onCorving.setText(LanUtil.getValue("107654"));
		onCorving.name = "unInlayBtn";
		this.onCorving.setSize(this.buttonSize[0] + 15, this.buttonSize[1]);
		this.onCorving.onClick = new UIEventListener.VoidDelegate(this.onCorvingBtnClick);
		this.onCorving.setDepth(1);
		this.btnArr.Add(this.onCorving);
	}

	private void CreateResolve()
	{
		this.onResolve = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onResolve.name = "onResolve";
		// Spaces are removed from the localized label before it is set on the button.
		string @string = LanUtil.getValue("107550").Replace(" ", "");
		this.onResolve.setText(@string);
		this.onResolve.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onResolve.onClick = new UIEventListener.VoidDelegate(this.onResolveClick);
		this.onResolve.setDepth(1);
		this.btnArr.Add(this.onResolve);
	}

	private void createMECompound()
	{
		this.onCompound = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onCompound.name = "onCompound";
		this.onCompound.setText(LanUtil.getValue("110902"));
		this.onCompound.setSize(120, this.buttonSize[1]);
		this.onCompound.onClick = new UIEventListener.VoidDelegate(this.onMECompoundClick);
		this.onCompound.setDepth(1);
		this.btnArr.Add(this.onCompound);
	}

	private void CreateCompound()
	{
		this.onCompound = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onCompound.name = "onCompound";
		this.onCompound.setText(LanUtil.getValue("107400"));
		this.onCompound.setSize(120, this.buttonSize[1]);
		this.onCompound.onClick = new UIEventListener.VoidDelegate(this.onCompoundClick);
		this.onCompound.setDepth(1);
		this.btnArr.Add(this.onCompound);
	}

	private void createInstrument()
	{
		this.onWear = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onWear.name = "onWearBtn";
		this.onWear.setText(LanUtil.getValue("112028"));
		this.onWear.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onWear.setLocation(this.w / 2, -this.h + this.onWear.height + 20, -10f);
		this.onWear.onClick = new UIEventListener.VoidDelegate(this.onWearClick);
		this.onWear.setDepth(1);
		this.btnArr.Add(this.onWear);
	}

	private void createSmelt()
	{
		this.onSmelt = UICreate.createButton(this.content, "button", 0, 0, 125f, 60f, 24, 0, 0, 0f, 0f, 0f, 0f);
		this.onSmelt.name = "onSmeltBtn";
		this.onSmelt.setText(LanUtil.getValue("112006"));
		this.onSmelt.setSize(this.buttonSize[0], this.buttonSize[1]);
		this.onSmelt.onClick = new UIEventListener.VoidDelegate(this.onSmeltClick);
		this.onSmelt.setDepth(1);
		this.btnArr.Add(this.onSmelt);
	}

	/// <summary>
	/// Requests the VIP price for this item's id, converted to an int, and closes the window.
	/// </summary>
	private void OnBuyVip(GameObject go)
	{
			AppFacade.getInstance().SendNotification("sGetVipPrice", Convert.ToInt32(this._data.id));
			this.destroy();
	}

	/// <summary>
	/// Uses the item without closing this window, unlike onUseClick and onEquipClick.
	/// </summary>
	public void OpenModuleWindow()
	{
		PackUtil.getInstance().useThing(this._data);
	}

	/// <summary>
	/// Two ids are checked before use. The first is blocked with a message while buff 100901 is
	/// active. The second asks for confirmation while buff 100900 is active; UseTripleExperience
	/// then uses the item if the player confirms. Any other id is used at once and the window
	/// closes.
	/// </summary>
	private void onUseClick(GameObject go)
	{
		string id = this._data.id;
		if (id != null)
		{
			if (id == "200000051")
			{
				if (GlobalVar.mainPanel.buffPanel.HasBuff(100901))
				{
					OperateAlert.getInstance().show(LanUtil.getValue(101733));
					return;
				}
			}
			else if (id == "200000052")
			{
				if (GlobalVar.mainPanel.buffPanel.HasBuff(100900))
				{
					MyAlert.cancelEnable = true;
					MyAlert.getInstance().showWindow(LanUtil.getValue(101734), new MyAlert.ConfirmCallback(this.UseTripleExperience), "", null, 0, false, 24, 400, 250, null);
					return;
				}
			}
		}
		PackUtil.getInstance().useThing(this._data);
		this.destroy();
	}

	/// <summary>
	/// If the function is not open yet, the window stays open and a message shows the required
	/// level. Levels above 1000 are split into two numbers. For example, 2035 is formatted as 2 and
	/// 35 through the 107538 text.
	/// </summary>
	private void onWearClick(GameObject go)
	{
		if (MainWinUtil.IsOpenedFunction("MagicAppliances", false))
		{
			PackUtil.getInstance().useThing(this._data);
			this.destroy();
		}
		else
		{
			int instrumentOpenLevel = InstrumentUtil.getOpenLevel();
			string levelText = instrumentOpenLevel.ToString();
			if (instrumentOpenLevel > 1000)
			{
				levelText = string.Format(LanUtil.getValue(107538), instrumentOpenLevel / 1000, instrumentOpenLevel % 1000);
			}
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(112034), levelText));
		}
	}

	/// <summary>
	/// Closes the pack, sets InstrumentUtil.jump to 1 and requests instrument info. If the function
	/// is locked it shows the same level message as onWearClick.
	/// </summary>
	private void onSmeltClick(GameObject go)
	{
		if (MainWinUtil.IsOpenedFunction("MagicAppliances", false))
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE, null));
			InstrumentUtil.jump = 1;
			AppFacade.getInstance().SendNotification("sInstrumentInfo");
			this.destroy();
		}
		else
		{
			int instrumentOpenLevel = InstrumentUtil.getOpenLevel();
			string levelText = instrumentOpenLevel.ToString();
			if (instrumentOpenLevel > 1000)
			{
				levelText = string.Format(LanUtil.getValue(107538), instrumentOpenLevel / 1000, instrumentOpenLevel % 1000);
			}
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(112034), levelText));
		}
	}

	private void UseTripleExperience()
	{
		PackUtil.getInstance().useThing(this._data);
		this.destroy();
	}

	/// <summary>
	/// Stores the equipment index so the intensify module opens on this item, then opens that
	/// module.
	/// </summary>
	private void onForgeClick(GameObject go)
	{
		PlayerEquipBase.selectIndex = this._data.index;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("equipintensify", 0, ModuleParam.ACTION_AUTO, null));
		this.destroy();
	}

	private void onEquipClick(GameObject go)
	{
		PackUtil.getInstance().useThing(this._data);
		this.destroy();
	}

	/// <summary>
	/// Type 23 puts the item in the personal warehouse by index. Type 28 refuses bound items, and
	/// items that are not allowed in the faction warehouse, with a message. Type 29 refuses items
	/// whose bind equals BINDED. The quantity window opens only when isSingleItem returns false.
	/// The window always closes.
	/// </summary>
	private void onPutInClick(GameObject go)
	{
		switch (this.windowType)
		{
		case 23:
			AppFacade.getInstance().SendNotification("sPutInWarehouse", this._data.index);
			break;
        case 28:
	        if (this._data.bind == ToolUtil.BINDED || this._data.bind == ToolUtil.BINDED_FOREVER)
	        {
		        OperateAlert.getInstance().show(LanUtil.getValue(110057));
	        }
	        else if (ToolUtil.canPutInFactionWarehouse(this._data.id))
	        {
		        if (!PutInAndTakeOut.isSingleItem(this._data, "sPutInFactionWarehouse"))
			        PutInAndTakeOut.getInstance().showWindow(this._data, "sPutInFactionWarehouse", 1, false);
	        }
	        else
		        OperateAlert.getInstance().show(LanUtil.getValue(110057));
	        break;
		case 29:
			if (!PutInAndTakeOut.isSingleItem(this._data, "sPutInTrade"))
			{
				if (this._data.bind != ToolUtil.BINDED)
					PutInAndTakeOut.getInstance().showWindow(this._data, "sPutInTrade", 1, true);
				else
					OperateAlert.getInstance().show(LanUtil.getValue(110448));
			}
			break;
		}
		this.destroy();
	}

	private void onTakeOutClick(GameObject go)
	{
		// Clears the remembered take-out id first, so only the warehouse case (22) leaves an id
		// set after this call.
		WarehouseUtil.takeOutItemId = "";
		switch (this.windowType)
		{
		case 22:
			WarehouseUtil.takeOutItemId = this._data.id;
			AppFacade.getInstance().SendNotification("sTakeOutWarehouse", this._data.index);
			break;
		case 26:
		{
			// The treasure stock (26) and hunt stock (38) cases send the same opt 0 and item_index
			// table twice: once to take the item out and once to refresh that stock's info.
			Hashtable hashtable = new Hashtable();
			hashtable["opt"] = 0;
			hashtable["item_index"] = this._data.index;
			AppFacade.getInstance().SendNotification("sTakeOutTreasureStock", hashtable);
			AppFacade.getInstance().SendNotification("sTreasureStockInfo", hashtable);
			break;
		}
		case 38:
		{
			Hashtable huntStockParams = new Hashtable();
			huntStockParams["opt"] = 0;
			huntStockParams["item_index"] = this._data.index;
			AppFacade.getInstance().SendNotification("sTakeOutTreasureunt", huntStockParams);
			AppFacade.getInstance().SendNotification("sTreasureHuntStockInfo", huntStockParams);
			break;
		}
		case 30:
			// Taking items out of a trade is refused with a message while TradeUtil.isLock is set.
			if (TradeUtil.isLock)
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110109));
			}
			else
			{
				if (!PutInAndTakeOut.isSingleItem(this._data, "sTakeOutTrade"))
				{
					if (this._data.bind != ToolUtil.BINDED)
						PutInAndTakeOut.getInstance().showWindow(this._data, "sTakeOutTrade", 2, true);
					else
						OperateAlert.getInstance().show(LanUtil.getValue(110448));
				}
			}
			break;
		}
		this.destroy();
	}

	private void onAskForGainClick(GameObject go)
	{
        // Opens the faction take-out quantity window unless isSingleItem returns true. The mode is
        // 0 for leaderType 0 and 2 otherwise, matching the label chosen in createAskForGain.
        if (!PutInAndTakeOut.isSingleItem(this._data, "sTakeOutFactionWarehouse"))
			PutInAndTakeOut.getInstance().showWindow(this._data, "sTakeOutFactionWarehouse", FactionWarehouseUtil.leaderType == 0 ? 0 : 2, false);

		this.destroy();
	}

	private void onEquipOffClick(GameObject go)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("packType", this._data.packType);
		hashtable.Add("index", this._data.index);
		hashtable.Add("id", this._data.id);
		// Remembers the id of the equipment being taken off in NewBieUtil.equipOffId before the
		// request is sent.
		NewBieUtil.equipOffId = this._data.id;
		AppFacade.getInstance().SendNotification("sGetoffEquip", hashtable);
		this.destroy();
	}

	private void onMountEquipOffClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sGetOffEquip", this._data.index);
		this.destroy();
	}

	private void onWriteMailClick(GameObject go)
	{
		// Items whose bind equals BINDED cannot be attached to mail. Otherwise the id, index and
		// full count are sent. The window closes in both cases.
		if (this._data.bind == ToolUtil.BINDED)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(110020));
			this.destroy();
		}
		else
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("id", this._data.id);
			hashtable.Add("index", this._data.index);
			hashtable.Add("count", this._data.counts);
			AppFacade.getInstance().SendNotification("sPutItemInMail", hashtable);
			this.destroy();
		}
	}

	/// <summary>
	/// The confirmation text uses the item read again from PackListUtil by index rather than _data.
	/// Nothing is dropped until OnDrop runs from the confirmation.
	/// </summary>
	private void onDropClick(GameObject go)
	{
		ToolVO data = PackListUtil.getInstance().getData(this._data.index);
		if (data.type == 3005)
		{
			// For type 3005 the wing view is brought back to the origin and the panel moves to z =
			// -450 while the alert shows. showWingIllusionItem is passed as the alert's second
			// callback.
			updateReaderQ(3450);
			this.wingIllusionItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.setPanelLocation(new Vector3(0f, 0f, -450f));
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110018), ToolUtil.getItemNameWithColor(data)), new MyAlert.ConfirmCallback(this.OnDrop), LanUtil.getValue(110019), null, 0, false, 24, 400, 250, new MyAlert.ConfirmCallback(this.showWingIllusionItem));
		}
		else
		{
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(110018), ToolUtil.getItemNameWithColor(data)), new MyAlert.ConfirmCallback(this.OnDrop), LanUtil.getValue(110019), null, 0, false, 24, 400, 250, null);
		}
	}

	/// <summary>
	/// Resets the reader queue and moves the wing view to x = -2000.
	/// </summary>
	private void showWingIllusionItem()
	{
		resetReaderQ();
		this.wingIllusionItem.transform.localPosition = new Vector3(-2000f, 0f, 0f);
	}

	/// <summary>
	/// Drops the whole stack (count = counts) from the item's pack slot, then closes.
	/// </summary>
	private void OnDrop()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("packType", this._data.packType);
		hashtable.Add("index", this._data.index);
		hashtable.Add("count", this._data.counts);
		AppFacade.getInstance().SendNotification("sDropPackItem", hashtable);
		this.destroy();
	}

	/// <summary>
	/// Players below level 2 get a message instead. Otherwise the current chat channel is mapped: 0
	/// becomes 1, 2 and 3 are swapped, and any other value is kept. Bag-type windows describe the
	/// item by pack type and index. Type 8 (equipped) forces pack type 1 and the equipment kind.
	/// </summary>
	private void onFlauntClick(GameObject go)
	{
		if (PlayerData.getInstance().data.lvl < 2)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(105120));
			this.destroy();
		}
		else
		{
			FlauntSendVO flauntSendVO = new FlauntSendVO();
			flauntSendVO.channel = ((chatMsgData.currentChannel != 0) ? chatMsgData.currentChannel : 1);
			if (chatMsgData.currentChannel == 2)
			{
				flauntSendVO.channel = 3;
			}
			else if (chatMsgData.currentChannel == 3)
			{
				flauntSendVO.channel = 2;
			}
			flauntSendVO.roleID = chatMsgData.currentChatPerson;
			switch (this.windowType)
			{
			case 0:
			case 13:
			case 14:
			case 32:
				flauntSendVO.goods_id = Convert.ToInt32(this._data.id);
				flauntSendVO.pack_type = this._data.packType;
				flauntSendVO.index = this._data.index;
				// Kind 10001 is used for equipment, 10003 for equipment whose id has leading
				// digits 103 (the fashion test from createDetail), and 10002 for props. Any other
				// item leaves the kind unset.
				if (this._data is EquipVO)
				{
					flauntSendVO.type = 10001;
					if (Convert.ToInt32(this._data.id) / 1000000 == 103)
					{
						flauntSendVO.type = 10003;
					}
				}
				else if (this._data is PropsVO)
				{
					flauntSendVO.type = 10002;
				}
				break;
			case 8:
				flauntSendVO.goods_id = Convert.ToInt32(this._data.id);
				flauntSendVO.pack_type = 1;
				flauntSendVO.index = this._data.index;
				flauntSendVO.type = 10001;
				break;
			}
			// The window is destroyed before the notification is sent. flauntSendVO has already
			// copied what it needs from _data.
			this.destroy();
			AppFacade.getInstance().SendNotification("sSendFlaunt", flauntSendVO);
		}
	}

	private void onShopSaleClick(GameObject go)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("packType", this._data.packType);
		hashtable.Add("index", this._data.index);
		hashtable.Add("count", this._data.counts);
		AppFacade.getInstance().SendNotification("sSellItem", hashtable);
		this.destroy();
	}

	private void onShopBuyClick(GameObject go)
	{
		ShopBuyWindow.getInstance().showWindow(this._data);
		this.destroy();
	}

	private void onPetSkillClick(GameObject go)
	{
		MixDataCenter.Instance.ChooseId = this._data.id;
		MixSkillPanel.instance.destroy();
		destroy();
	}

	/// <summary>
	/// tool is the same object as _data, so isUseEggFuse stays set on the item after this window
	/// closes.
	/// </summary>
	private void onPetEggFuseClick(GameObject go)
	{
		ToolVO tool = _data;
		tool.isUseEggFuse = true;
		ToolUseWindow.getInstance().showWindow(tool);
		this.destroy();
	}

	/// <summary>
	/// After the buy window opens, shop-buy mode is switched off except for types 35 and 37.
	/// </summary>
	private void onChengShopBuyClick(GameObject go)
	{
		ShopBuyWindow.getInstance().showWindow(this._data);
		if (this.windowType != 35 && this.windowType != 37)
			ShopBuyWindow.getInstance().setIsShopBuy(false);
		this.destroy();
	}

	/// <summary>
	/// Buyback uses the shop's own index from shopData, not the pack index.
	/// </summary>
	private void onShopBuybackClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("sBuyback", this._data.shopData.index);
		this.destroy();
	}

	private void onShopFactionClick(GameObject go)
	{
		FactionShopUtil.onItemClick((this._data).id);

		this.destroy();
	}

	private void onAuctionSaleClick(GameObject go)
	{
		// Equipment with any gem, in jewel_list or specialJewel, cannot be put up for auction, and
		// a message is shown instead. The window closes either way.
		if (this._data is EquipVO && ((this._data as EquipVO).jewel_list.Count > 0 || (this._data as EquipVO).specialJewel.Count > 0))
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100334"));
			this.destroy();
		}
		else
		{
			OnSaleWindow.getInstance().showWindow(this._data);
			this.destroy();
		}
	}

	private void onAuctionBuyClick(GameObject go)
	{
		OnBuyWindow.getInstance().showWindow(this._data);
		this.destroy();
	}

	private void onAuctionGetBackClick(GameObject go)
	{
		// Reclaiming an auction item uses the market index from auctionData.
		AppFacade.getInstance().SendNotification("sGetBackAuctionItem", this._data.auctionData.market_index);
		this.destroy();
	}

	private void onAuctionContinueClick(GameObject go)
	{
		OnContinueWindow.getInstance().showWindow(this._data);
		this.destroy();
	}

	private void onMallBuyClick(GameObject go)
	{
		MallBuyWindow.getInstance().showWindow(this._data);
		this.destroy();
	}

	private void onMallGiftClick(GameObject go)
	{
		MallGivePresentWindow.getInstance().showWindow(this._data);
		this.destroy();
	}

	private void onFashionClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("tipsWindow", 0, ModuleParam.ACTION_AUTO, null));
		this.destroy();
	}

	private void onFashionVIPShow(GameObject go)
	{
		// A vipType of 0 falls back to 103. The VIP module is opened and the fashion module is
		// closed.
		VipDataCenter.vipIndex = ((this._data.vipType != 0) ? this._data.vipType : 103);
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("vip", 0, ModuleParam.ACTION_AUTO, null));
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fashion", -1, ModuleParam.ACTION_CLOSE, null));
		this.destroy();
	}

	/// <summary>
	/// Only closes the window. This discount button triggers no purchase.
	/// </summary>
	private void OnBuyDiscount(GameObject go)
	{
		this.destroy();
	}

	private void onZhaoCaiJinBao(GameObject go)
	{
		destroy();
		NewBieUtil.closeAllWin();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("accrualRechareWindow", 0, ModuleParam.ACTION_AUTO, null));
	}

	private void onTopWarClick(GameObject go)
    {
		destroy();
		NewBieUtil.closeAllWin();
		ActivityWindow.activityId = 100000030;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, ModuleParam.ACTION_AUTO, null));
	}

	/// <summary>
	/// The window is destroyed first, but _data is still read afterwards from this object's fields.
	/// With no current target equipment nothing is sent. The button name from CreateInlay picks the
	/// operation: "onInlayBtn" sends operate 1 with this gem as the destination, and "unInlayBtn"
	/// sends operate 2 with this gem as the source. isSpecial is reset to 0 after any call that
	/// passes the null check.
	/// </summary>
	private void onInlayBtnClick(GameObject go)
	{
		this.destroy();
		if (InlayWindow.currentVo == null)
			return;
		if (go.name == "onInlayBtn")
		{
			Hashtable hashtable = new Hashtable();
			hashtable["operate"] = 1;
			hashtable["jewel_src_id"] = 0;
			hashtable["jewel_des_id"] = int.Parse(this._data.id);
			hashtable["des_bind"] = this._data.bind;
			hashtable["id"] = int.Parse(InlayWindow.currentVo.id);
			hashtable["type"] = InlayWindow.currentVo.packType;
			hashtable["index"] = InlayWindow.currentVo.index;
			hashtable["isSpecial"] = InlayWindow.isSpecial;
			AppFacade.getInstance().SendNotification("sAddJewel", hashtable);
		}
		else if (go.name == "unInlayBtn")
		{
			Hashtable removeJewelParams = new Hashtable();
			removeJewelParams["operate"] = 2;
			removeJewelParams["jewel_src_id"] = int.Parse(this._data.id);
			removeJewelParams["src_bind"] = this._data.bind;
			removeJewelParams["jewel_des_id"] = 0;
			removeJewelParams["id"] = int.Parse(InlayWindow.currentVo.id);
			removeJewelParams["index"] = InlayWindow.currentVo.index;
			removeJewelParams["type"] = InlayWindow.currentVo.packType;
			removeJewelParams["isSpecial"] = InlayWindow.isSpecial;
			AppFacade.getInstance().SendNotification("sRemoveJewel", removeJewelParams);
		}
		InlayWindow.isSpecial = 0;
	}

	private void onCorvingBtnClick(GameObject go)
	{
		this.destroy();
		// Stops with a message when the pack is full.
		if (PackListUtil.getInstance().isFull())
		{
			OperateAlert.getInstance().show("背包没有空格");
			return;
		}
		int hole = 0;
		// The hole number comes from the id with its last digit dropped. For example, 201600103 /
		// 10 = 20160010 gives hole 1, and the carving window is told hole - 1 = 0. An id matching
		// no case leaves hole at 0.
		switch (int.Parse(_data.id) / 10)
		{
		case 20160010:
			hole = 1;
			break;
		case 20160020:
			hole = 2;
			break;
		case 20160030:
			hole = 3;
			break;
		case 20160040:
			hole = 4;
			break;
		case 20160050:
			hole = 5;
			break;
		}
		Hashtable _param = new Hashtable();
		_param["pkg_index"] = this._data.index;
		_param["hole_index"] = hole;
		_param["type"] = 0;
		AppFacade.getInstance().SendNotification("sPifengCarving", _param);
		CarvingWindow.instance.onCarvingOut(hole - 1);
	}

	/// <summary>
	/// If the compound function is not open, the window stays open. Otherwise it closes and the
	/// compound window opens on its type 1 tab.
	/// </summary>
	private void onCompoundClick(GameObject go)
	{
		if (MainWinUtil.IsOpenedFunction("CompoundWindow", true))
		{
			this.destroy();
			CompoundWindow.defaultType = 1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("CompoundWindow", 0, ModuleParam.ACTION_AUTO, null));
		}
	}

	/// <summary>
	/// The MountEquip function must be open and MainWinUtil.isOpenMountEquip set. In that case the
	/// pack closes and the mount compound module opens; otherwise a message is shown. The window
	/// closes in all cases.
	/// </summary>
	private void onMECompoundClick(GameObject go)
	{
		if (MainWinUtil.IsOpenedFunction("MountEquip", true))
		{
			if (MainWinUtil.isOpenMountEquip)
			{
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0, ModuleParam.ACTION_CLOSE, null));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MECompound", 0, ModuleParam.ACTION_OPEN, null));
			}
			else
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110963));
			}
		}
		this.destroy();
	}
	/// <summary>
	/// The window closes and the resolve module opens only when that function is open. Otherwise
	/// nothing changes.
	/// </summary>
	private void onResolveClick(GameObject go)
	{
		if (MainWinUtil.IsOpenedFunction("EquipResolve", true))
		{
			this.destroy();
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipResolve", 0, ModuleParam.ACTION_AUTO, null));
		}
	}

	/// <summary>
	/// The confirmation shows the gold price, the money type name, and the item name and count
	/// colored by the item's quality. The highlight color in the localized text is replaced before
	/// formatting. BuyTreasure runs only if the player confirms, even though this window is
	/// destroyed at once.
	/// </summary>
	private void onBuyTreasureClick(GameObject go)
	{
		MyAlert.getInstance().showWindow(string.Format("[2c362c]" + LanUtil.getValue("100311").Replace("FFFF00", "00ff17") + "[-]", new object[]
        {
	        this._data.goldPrice,
	        MoneyConfig.MONEY_TYPE_ARR[3],
	        "",
	        FontConfig.makeColorStr(this._data.name, ToolUtil.QuasInt[this._data.color]),
	        FontConfig.makeColorStr(this._data.counts.ToString(), ToolUtil.QuasInt[this._data.color])
        }), new MyAlert.ConfirmCallback(this.BuyTreasure), LanUtil.getValue("16"), null, 0, true, 24, 400, 250, null);
		this.destroy();
	}

	/// <summary>
	/// Sends the purchase with type 1, the item's index and its id parsed as an int.
	/// </summary>
	private void BuyTreasure()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["type"] = 1;
		hashtable["index"] = this._data.index;
		hashtable["item_id"] = int.Parse(this._data.id);
		AppFacade.getInstance().SendNotification("sBuyTreasure", hashtable);
	}

	/// <summary>
	/// Casts a ray from the mouse position up to 100 units. hitPlayer becomes true only when the
	/// first collider hit has the name stored in targetName. If the ray hits nothing, hitPlayer
	/// keeps its previous value.
	/// </summary>
	private void RayControl()
	{
		if (UICamera.mainCamera != null)
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out this.hit, 100f))
			{
				if (this.hit.collider != null && this.hit.collider.gameObject.name == this.targetName)
				{
					this.hitPlayer = true;
                }
                else
				{
					this.hitPlayer = false;
				}
			}
		}
	}

	/// <summary>
	/// Reads only the first touch. A Began phase raycasts for the target. While the target is held,
	/// each Moved phase turns the egg model by 10 degrees: a left drag adds 10 and wraps past 360
	/// to 0, and a right drag subtracts 10 and wraps below 0 to 360. An Ended phase releases the
	/// target.
	/// </summary>
	private void UpdateFrame()
	{
		if (Input.touchCount > 0)
		{
			this.tTouch = Input.GetTouch(0);
			if (this.tTouch.phase == TouchPhase.Began)
			{
				this.RayControl();
			}
			else if (this.hitPlayer && this.tTouch.phase == TouchPhase.Moved)
			{
				this.newx = this.tTouch.deltaPosition.x;
				if (this.newx < 0f)
				{
					this.rotationY += 10;
					if (this.rotationY > 360)
					{
						this.rotationY = 0;
					}
				}
				else if (this.newx > 0f)
				{
					this.rotationY -= 10;
					if (this.rotationY < 0)
					{
						this.rotationY = 360;
					}
				}
				GameObject itemModel = eggTooltip.itemModel;
				itemModel.transform.localEulerAngles = new Vector3(0f, this.rotationY, 0f);
			}
			else if (this.hitPlayer && this.tTouch.phase == TouchPhase.Ended)
			{
				this.hitPlayer = false;
			}
		}
	}
}
