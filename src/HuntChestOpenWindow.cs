/*
 * Shows the result of a treasure-hunt chest draw and lets the player draw again. A caller gets the
 * single window through getInstance and passes the drawn items and draw type to showWindow.
 * OnStart then builds the hidden UI and starts openChest, which plays an opening effect for two
 * seconds before setImage lays out the items and reveals the buttons and money bar. Each draw
 * button sends a PureMVC notification and destroys the window. onClose asks for the hunt panel to
 * be reopened. The static inwindow flag is true only while a draw notification from this window is
 * being sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;
public class HuntChestOpenWindow : Window
{
	/// <summary>
	/// Set just before a draw notification is sent; destroy clears it, so it stays true only while
	/// that notification is handled.
	/// </summary>
	public static bool inwindow = false;
	/// <summary>
	/// Draw type from showWindow: 1 shows one item, 2 a grid of ten, 3 fifty items in five pages.
	/// </summary>
	private int type = 0;
	/// <summary>
	/// Y position of the three draw buttons. initUI reads it when the buttons are created, so it
	/// only has an effect if showWindow has already set it.
	/// </summary>
	private int typeY = 0;
	private UILabel lblRecord;
	/// <summary>
	/// Atlas backgrounds that destroy cleans up along with key.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private UISprite fillBlackBg;
	private UILabel lblBtnOnce;
	private UILabel lblFree;
	private GameObject moneyGroup;
	private UILabel lblOwnGold;
	private UIAtlasSimpleBg key;
	private UILabel lblOwnKey;
	private UILabel lblCostOnce;
	private UILabel lblCostTen;
	private UILabel lblCostFifty;
	private UILabel lblSendCopper1;
	private UILabel lblSendCopper10;
	private UILabel lblSendCopper50;
	private UISprite moneyBg1;
	private UISprite moneyBg2;
	private CustomInlayButton btnDrawOnce;
	private CustomInlayButton btnDrawTenTimes;
	private CustomInlayButton btnDrawFiftyTimes;
	private UIEffect getObj;
	private UIEffect goldBox;
	private List<UIEffect> moveEffectList;
	private UIEffect goldBoxOpening;
	private UIEffect ringLight;
	private ToolImage image;
	private List<ToolImage> imageList;
	private List<ToolVO> voList;
	private List<UIEffect> effectList;
	private List<ProtoItem> item_list;
	private DragList dragList;
	public static HuntChestOpenWindow instance = null;
	/// <summary>
	/// Set true at the end of initUI and false again in destroy.
	/// </summary>
	private bool isCreated = false;
	protected override void OnStart()
	{
		// Clears any newbie-equip display before the window builds its own UI.
		NewBieEquip.disposeAll();
		this.initUI();
		// Asks the proxy for fresh hunt data a tenth of a second after start, once initUI has
		// finished.
		base.Invoke("freshTime", 0.1f);
	}
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		// The closeBtn object stays hidden until setImage reveals it together with the buttons.
		base.closeBtn.transform.localPosition = new Vector3(515f, 275f);
		base.closeBtn.gameObject.SetActive(false);
	}
	private void initUI()
	{
		base.bg.gameObject.SetActive(false);
		// The paged list is used only for type 3 draws. It starts hidden and setImage fills and
		// shows it after the opening effect.
		this.dragList = new DragList(base.gameObject, new Vector4(0f, -66f, 580f, 250f), DragList.Vertical, "dragList");
		this.dragList.isHorizontalPage = true;
		this.dragList.setCell<HunrChestListItem>(190, 600, 1, 1, 25f, -63);
		this.dragList.setLocation(1, -49, 0);
		this.dragList.showPageDot(new Vector3(-64f, -210f, 0f), 30);
		this.dragList.depth = PopupUtil.getNewDepth();
		this.dragList.setBarVisible(false);
		this.dragList.myDragScrollList.SetActive(false);
		this.lblRecord = UICreate.createLabel(this.content, "", 0, -108, 100, 30, 20);
		this.lblRecord.name = "lblRecord";
		this.lblRecord.fontSize = 24;
		this.lblRecord.effectStyle = UILabel.Effect.None;
		this.lblRecord.pivot = UIWidget.Pivot.Center;
		this.moneyGroup = UICreate.createGameObject(this.content, 70f, 0f, 0f);
		this.moneyGroup.name = "moneyGroup";
		this.moneyGroup.SetActive(false);
		this.lblOwnGold = UICreate.createLabel(this.moneyGroup, "", 0, 0, 100, 30, 20);
		this.lblOwnGold.pivot = UIWidget.Pivot.Right;
		this.lblOwnGold.transform.localPosition = new Vector3(484f, -248f);
		this.lblOwnGold.fontSize = 20;
		this.lblOwnGold.effectStyle = UILabel.Effect.None;
		this.lblOwnKey = UICreate.createLabel(this.moneyGroup, "", 0, 0, 100, 30, 20);
		this.lblOwnKey.pivot = UIWidget.Pivot.Right;
		this.lblOwnKey.transform.localPosition = new Vector3(320f, -248f);
		this.lblOwnKey.fontSize = 20;
		this.lblOwnKey.effectStyle = UILabel.Effect.None;
		// Key count comes from the pack entry with this id and gold from player money data. Both
		// are read once here and are not refreshed while the window is open.
		this.lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO("204000005").counts.ToString();
		this.lblOwnGold.text = PlayerData.getInstance().data.moneyData.gold.ToString();
		UISprite moneyIcon = UICreate.createMoneyIcon(this.moneyGroup, 3, 355f, -247f, -0.01f, 0);
		moneyIcon.depth = 2;
		moneyIcon.name = "moneyIcon";
		this.moneyBg1 = UICreate.createUISprite(this.moneyGroup, "defaultBaseboard14", 252f, -247f, null, null);
		this.moneyBg1.SetDimensions(150, 30);
		this.moneyBg2 = UICreate.createUISprite(this.moneyGroup, "defaultBaseboard14", 412f, -247f, null, null);
		this.moneyBg2.SetDimensions(150, 30);
		this.key = UICreate.createUIAtlasSimpleBg(this.moneyGroup, UrlManager.ModuleAtlasPath("treasureHunt", "mini_key", "uiatlas"), 195f, -248f, 1, 1, 0f);
		this.key.depth = 1;
		// A 2000x1000 black sprite at depth -1 darkens everything behind the window.
		this.fillBlackBg = UICreate.createUISprite(this.imageContain, "black_bg", 0f, 0f, null, null);
		this.fillBlackBg.SetDimensions(2000, 1000);
		this.fillBlackBg.depth = -1;
		// The three draw buttons share size, depth and a title image from the treasureHunt atlas.
		// They stay hidden until setImage runs.
		this.btnDrawOnce = UICreate.createCustomInlayButton(this.content, "btnDrawOnce", "spButton", "spButton", "spButton", -300, this.typeY, null, "treasureHunt", false);
		this.btnDrawOnce.width = 190;
		this.btnDrawOnce.height = 60;
		this.btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
		this.btnDrawOnce.setDepth(1);
		UIAtlasSimpleBg buttonTitle = UICreate.createUIAtlasSimpleBg(this.btnDrawOnce.gameObject, UrlManager.ModuleAtlasPath("treasureHunt", "one", "uiatlas"), -65f, 0f, 1, 1, 0f);
		buttonTitle.depth = 2;
		// Sends the draw request and then closes this window, so the next result needs a new
		// showWindow call. PureMVC dispatches synchronously, so handlers of the notification see
		// inwindow as true.
		this.btnDrawOnce.onClick = delegate(GameObject go)
		{
			inwindow = true;
			AppFacade.getInstance().SendNotification("sDrawHuntOnce");
			this.destroy();
		};
		this.btnDrawOnce.gameObject.SetActive(false);
		this.lblFree = UICreate.createLabel(this.btnDrawOnce.gameObject, LanUtil.getValue(101202), -26, 0, 100, 30, 20);
		this.lblFree.name = "lblFree";
		this.lblFree.effectStyle = UILabel.Effect.None;
		this.lblFree.depth = 4;
		this.lblFree.fontSize = 24;
		this.lblFree.gameObject.SetActive(false);
		this.btnDrawTenTimes = UICreate.createCustomInlayButton(this.content, "btnDrawTenTimes", "spButton", "spButton", "spButton", 0, this.typeY, null, "treasureHunt", false);
		this.btnDrawTenTimes.width = 190;
		this.btnDrawTenTimes.height = 60;
		this.btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		this.btnDrawTenTimes.setDepth(1);
		buttonTitle = UICreate.createUIAtlasSimpleBg(this.btnDrawTenTimes.gameObject, UrlManager.ModuleAtlasPath("treasureHunt", "ten", "uiatlas"), -65f, 0f, 1, 1, 0f);
		buttonTitle.depth = 2;
		this.btnDrawTenTimes.onClick = delegate(GameObject go)
		{
			inwindow = true;
			AppFacade.getInstance().SendNotification("sDrawHuntTen");
			this.destroy();
		};
		this.btnDrawTenTimes.gameObject.SetActive(false);
		this.btnDrawFiftyTimes = UICreate.createCustomInlayButton(this.content, "btnDrawFiftyTimes", "spButton", "spButton", "spButton", 300, this.typeY, null, "treasureHunt", false);
		this.btnDrawFiftyTimes.width = 190;
		this.btnDrawFiftyTimes.height = 60;
		this.btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		this.btnDrawFiftyTimes.setDepth(1);
		buttonTitle = UICreate.createUIAtlasSimpleBg(this.btnDrawFiftyTimes.gameObject, UrlManager.ModuleAtlasPath("treasureHunt", "fifty", "uiatlas"), -65f, 0f, 1, 1, 0f);
		buttonTitle.depth = 2;
		this.btnDrawFiftyTimes.onClick = delegate(GameObject go)
		{
			inwindow = true;
			AppFacade.getInstance().SendNotification("sDrawHuntFifty");
			this.destroy();
		};
		this.btnDrawFiftyTimes.gameObject.SetActive(false);
		this.lblCostOnce = UICreate.createLabel(this.btnDrawOnce.gameObject, "", 0, 0, 100, 30, 20);
		this.lblCostOnce.depth = 3;
		this.lblCostOnce.name = "lblCostOnce";
		this.lblCostOnce.effectStyle = UILabel.Effect.None;
		this.lblCostOnce.pivot = UIWidget.Pivot.Right;
		this.lblCostOnce.transform.localPosition = new Vector3(17f, 11f);
		this.lblCostOnce.color = new Color32(93, 64, 28, 255);
		// Element 0 of each cost array is the price shown on the button. Element 1 is formatted
		// into language string 110079 on the smaller label below it.
		this.lblCostOnce.text = TreasureHuntUtil.msg.cost_one[0].ToString();
		this.lblCostTen = UICreate.createLabel(this.btnDrawTenTimes.gameObject, "", 0, 0, 100, 30, 20);
		this.lblCostTen.depth = 3;
		this.lblCostTen.name = "lblCostTenTimes";
		this.lblCostTen.effectStyle = UILabel.Effect.None;
		this.lblCostTen.pivot = UIWidget.Pivot.Right;
		this.lblCostTen.transform.localPosition = new Vector3(17f, 11f);
		this.lblCostTen.color = new Color32(93, 64, 28, 255);
		this.lblCostTen.text = TreasureHuntUtil.msg.cost_ten[0].ToString();
		this.lblCostFifty = UICreate.createLabel(this.btnDrawFiftyTimes.gameObject, "", 0, 0, 100, 30, 20);
		this.lblCostFifty.depth = 3;
		this.lblCostFifty.name = "lblCostFiftyTimes";
		this.lblCostFifty.effectStyle = UILabel.Effect.None;
		this.lblCostFifty.pivot = UIWidget.Pivot.Right;
		this.lblCostFifty.transform.localPosition = new Vector3(17f, 11f);
		this.lblCostFifty.color = new Color32(93, 64, 28, 255);
		this.lblCostFifty.text = TreasureHuntUtil.msg.cost_fifty[0].ToString();
		this.lblSendCopper1 = UICreate.createLabel(this.btnDrawOnce.gameObject, string.Format(LanUtil.getValue(110079), TreasureHuntUtil.msg.cost_one[1]), 0, 0, 100, 30, 20);
		this.lblSendCopper1.fontSize = 16;
		this.lblSendCopper1.pivot = UIWidget.Pivot.Center;
		this.lblSendCopper1.transform.localPosition = new Vector3(20f, -12f);
		this.lblSendCopper1.alignment = NGUIText.Alignment.Center;
		this.lblSendCopper1.depth = 3;
		this.lblSendCopper1.overflowMethod = UILabel.Overflow.ShrinkContent;
		this.lblSendCopper1.SetDimensions(140, 20);
		this.lblSendCopper1.effectStyle = UILabel.Effect.None;
		this.lblSendCopper1.color = new Color32(93, 64, 28, 255);
		this.lblSendCopper10 = UICreate.createLabel(this.btnDrawTenTimes.gameObject, string.Format(LanUtil.getValue(110079), TreasureHuntUtil.msg.cost_ten[1]), 0, 0, 100, 30, 20);
		this.lblSendCopper10.fontSize = 16;
		this.lblSendCopper10.pivot = UIWidget.Pivot.Center;
		this.lblSendCopper10.transform.localPosition = new Vector3(20f, -12f);
		this.lblSendCopper10.alignment = NGUIText.Alignment.Center;
		this.lblSendCopper10.depth = 3;
		this.lblSendCopper10.overflowMethod = UILabel.Overflow.ShrinkContent;
		this.lblSendCopper10.SetDimensions(140, 20);
		this.lblSendCopper10.effectStyle = UILabel.Effect.None;
		this.lblSendCopper10.color = new Color32(93, 64, 28, 255);
		this.lblSendCopper50 = UICreate.createLabel(this.btnDrawFiftyTimes.gameObject, string.Format(LanUtil.getValue(110079), TreasureHuntUtil.msg.cost_fifty[1]), 0, 0, 100, 30, 20);
		this.lblSendCopper50.fontSize = 16;
		this.lblSendCopper50.pivot = UIWidget.Pivot.Center;
		this.lblSendCopper50.transform.localPosition = new Vector3(20f, -12f);
		this.lblSendCopper50.alignment = NGUIText.Alignment.Center;
		this.lblSendCopper50.depth = 3;
		this.lblSendCopper50.overflowMethod = UILabel.Overflow.ShrinkContent;
		this.lblSendCopper50.SetDimensions(140, 20);
		this.lblSendCopper50.effectStyle = UILabel.Effect.None;
		this.lblSendCopper50.color = new Color32(93, 64, 28, 255);
		UISprite costIcon = UICreate.createMoneyIcon(this.btnDrawTenTimes.gameObject, 3, 38f, 14f, -0.01f, 0);
		costIcon.depth = 3;
		costIcon.name = "moneyIcon1";
		costIcon = UICreate.createMoneyIcon(this.btnDrawFiftyTimes.gameObject, 3, 38f, 14f, -0.01f, 0);
		costIcon.depth = 3;
		costIcon.name = "moneyIcon2";
		costIcon = UICreate.createMoneyIcon(this.btnDrawOnce.gameObject, 3, 38f, 14f, -0.01f, 0);
		costIcon.depth = 3;
		costIcon.name = "moneyIcon3";
		// The chest animation starts only after every widget exists, because setImage, run by the
		// coroutine, shows those widgets.
		base.StartCoroutine(this.openChest());
		this.isCreated = true;
	}
	public void freshTime()
	{
		AppFacade.getInstance().SendNotification("sOpenTreasureHunt");
	}
	/// <summary>
	/// Stores the drawn items and type, derives the button height from the type, then shows the
	/// window. Types other than 1–3 leave typeY unchanged.
	/// </summary>
	public void showWindow(List<ProtoItem> item_list, int type)
	{
		this.item_list = item_list;
		this.type = type;
		switch (this.type)
		{
		case 1:
			this.typeY = -162;
			break;
		case 2:
			this.typeY = -186;
			break;
		case 3:
			this.typeY = -200;
			break;
		}
		base.show();
	}
	/// <summary>
	/// Waits two seconds so the chest-opening effect can play before any item appears.
	/// </summary>
	private IEnumerator openChest()
	{
		this.goldBoxOpening = UICreate.createEffect(this.content, UrlManager.ModelPath("GUI_TanXianXunBao", "effects"), 0f, 50f, -500f, null);
		yield return new WaitForSeconds(2f);
		this.setImage();
		yield break;
	}
	/// <summary>
	/// Turns each drawn item into a display value and reveals the result. setImage expects at least
	/// 1 item for type 1, 10 for type 2 and 50 for type 3, because it indexes those counts
	/// directly.
	/// </summary>
	private void setImage()
	{
		this.voList = new List<ToolVO>();
		this.imageList = new List<ToolImage>();
		this.effectList = new List<UIEffect>();
		for (int i = 0; i < this.item_list.Count; i++)
		{
			// The pack value gets the bind flag and amount of this draw. Equipment also gets its
			// polish attributes through setSuperInfo.
			ToolVO voById = MoreUtil.getVoById(this.item_list[i].id.ToString());
			voById.bind = this.item_list[i].bind;
			voById.counts = this.item_list[i].amount;
			if (voById as EquipVO != null)
			{
				this.setSuperInfo(voById as EquipVO, this.item_list[i].equipment);
			}
			this.voList.Add(voById);
			// Only the first ten items get a grid cell with a moving effect. Later items are shown
			// through the paged list.
			if (i < 10)
			{
				GameObject cellObject = new GameObject("item" + i.ToString("D2"));
				UIEffect movingEffect = UICreate.createEffect(this.content, UrlManager.ModelPath("GUI_GoldBoxMoving", "effects/treasureEffect"), 0f, -45f, -4f, null);
				cellObject.transform.parent = this.content.transform;
				ToolImage toolImage = cellObject.AddComponent<ToolImage>();
				toolImage.cellType = CellType.Cell_Prop;
				toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				// Five columns 115 apart and rows 92 apart. For example, i = 7 gives column 2 and
				// row 1, so x = -230 + 230 = 0 and y = -15 - 92 = -107.
				toolImage.setLocation(-230 + i % 5 * 115, -15 - i / 5 * 92, 0f);
				movingEffect.setLocation(-230 + i % 5 * 115, -15 - i / 5 * 92, -4f);
				toolImage.setDepth(3);
				this.imageList.Add(toolImage);
				this.effectList.Add(movingEffect);
				// The moving effect removes itself after 1.7 seconds, so it plays out beside the
				// items.
				UnityEngine.Object.Destroy(movingEffect.gameObject, 1.7f);
			}
		}
		if (this.type == 1)
		{
			// A single draw moves its one cell and effect to the centre instead of the grid
			// position.
			this.imageList[0].setLocation(0f, -45f, 0f);
			this.effectList[0].setLocation(0f, -45f, 0f);
		}
		else if (this.type == 2)
		{
			for (int j = 0; j < 10; j++)
			{
				this.imageList[j].Value = this.voList[j];
			}
		}
		else if (this.type == 3)
		{
			// Splits the fifty values into five pages of ten, so page k holds items k*10 to
			// k*10+9. For example, page 2 holds items 20 to 29.
			List<System.Object> pages = new List<System.Object>();
			for (int k = 0; k < 5; k++)
			{
				List<ToolVO> page = new List<ToolVO>();
				for (int l = k * 10; l < k * 10 + 10; l++)
				{
					page.Add(this.voList[l]);
				}
				pages.Add(page);
			}
			this.dragList.setListData(pages);
		}
		if (this.type == 1)
		{
			// Reads the item's colour index and name from the pack config by id. The colour index
			// selects an entry of ToolUtil.QuasInt, and "]" and "[-]" complete the NGUI colour
			// markup around the name.
			int colorIndex = int.Parse(JsonUtil.getString(PackConfig.getConfig(), string.Concat(new object[]
			{
				this.voList[0].id,
				".color"
			})));
			string itemName = JsonUtil.getString(PackConfig.getConfig(), this.voList[0].id + ".name");
			this.lblRecord.text = LanUtil.getValue(110417) + ToolUtil.QuasInt[colorIndex] + "]" + itemName + "[-]";
		}
		base.closeBtn.gameObject.SetActive(true);
		this.btnDrawOnce.gameObject.SetActive(true);
		this.btnDrawTenTimes.gameObject.SetActive(true);
		this.btnDrawFiftyTimes.gameObject.SetActive(true);
		this.moneyGroup.SetActive(true);
		// For type 1 the one cell gets its value only now. Type 2 cells were filled above. Type 3
		// hides the grid cells because the paged list shows the same items.
		if (this.type == 1)
		{
			this.imageList[0].Value = this.voList[0];
		}
		else if (this.type == 3)
		{
			this.dragList.myDragScrollList.SetActive(true);
			for (int m = 0; m < this.imageList.Count; m++)
			{
				this.imageList[m].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Copies each polish entry of the equipment message into a wash-group value. The min and max
	/// come from the list at "13.ex_proper_data.&lt;attribute type&gt;" in the intensify config. If
	/// that lookup is not a list, min and max keep their defaults.
	/// </summary>
	private void setSuperInfo(EquipVO equip, ProtoEquip data)
	{
		equip.superInfo = new List<EquipWashGroupVO>();
		for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++)
		{
			EquipWashGroupVO equipWashGroupVO = new EquipWashGroupVO();
			equipWashGroupVO.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			equipWashGroupVO.color = data.extras_attr.equip_polish_info[i].color;
			equipWashGroupVO.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			equipWashGroupVO.index = data.extras_attr.equip_polish_info[i].lock_index;
			List<System.Object> valueRange = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + equipWashGroupVO.attribute_type) as List<System.Object>;
			if (valueRange != null)
			{
				equipWashGroupVO.minPro = Convert.ToInt32(valueRange[0]);
				equipWashGroupVO.maxPro = Convert.ToInt32(valueRange[1]);
			}
			equip.superInfo.Add(equipWashGroupVO);
		}
	}
	/// <summary>
	/// Clears inwindow, cleans the key image and the listed atlas backgrounds, and removes the two
	/// atlas resources before the base window is destroyed.
	/// </summary>
	public override void destroy()
	{
		HuntChestOpenWindow.inwindow = false;
		if (this.key != null)
		{
			this.key.Clean();
			this.key = null;
		}
		using (List<UIAtlasSimpleBg>.Enumerator enumerator = this.cleanList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				enumerator.Current.Clean();
			}
		}
		this.cleanList.Clear();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasureHunt", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
		base.destroy();
		this.isCreated = false;
	}
	/// <summary>
	/// Lazily creates the single window on a new GameObject. The instance stays cached until
	/// onClose clears it.
	/// </summary>
	public static HuntChestOpenWindow getInstance()
	{
		if (HuntChestOpenWindow.instance == null)
		{
			GameObject windowObject = new GameObject();
			HuntChestOpenWindow.instance = windowObject.AddComponent<HuntChestOpenWindow>();
			windowObject.name = "ChestOpenWindow";
		}
		return HuntChestOpenWindow.instance;
	}
	/// <summary>
	/// Runs any pending newbie-guide callback once and clears it. If instance is already null it
	/// stops there. Otherwise it asks for the hunt panel to reopen, drops the cached instance so
	/// the next getInstance builds a fresh window, and destroys this one.
	/// </summary>
	public override void onClose(GameObject gameobject)
	{
		if (NewBieUtil.IsGuiding() && NewBieUtil.callBack != null)
		{
			NewBieUtil.callBack();
			NewBieUtil.callBack = null;
		}
		if (HuntChestOpenWindow.instance == null)
		{
			return;
		}
		AppFacade.getInstance().SendNotification("sOpenTreasureHunt");
		HuntChestOpenWindow.instance = null;
		this.destroy();
	}
}
