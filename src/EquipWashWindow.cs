/*
 * Runs the screen where the player rerolls the extra attribute rows of an equipped item, showing
 * the saved rows beside a new, unsaved roll, with one lock toggle per row, a luck bar, a material
 * cost line and wash, save and batch buttons. OnStart registers a mediator and builds the
 * controls, and initUI then sends "sEquipWashInfo" for the first qualifying slot. Reply bodies
 * arrive as Hashtables in setEquipData, rWashEquip and rWashSave, which fill currPro (saved rows)
 * and washPro (pending rows). Clicks go out as notifications: wash through checkMaterial and
 * SendWashMsg, save through onSaveClick and sendSaveMsg. Row count, locks, the minimum color and
 * the luck limit live in static EquipWashConfig fields that every method reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class EquipWashWindow : Window
{
    /// <summary>
    /// Created and registered in OnStart; destroy removes it again by its MediatorName.
    /// </summary>
    private EquipWashMediator mediator;
    /// <summary>
    /// Section "5" of IntensifyConfig; later code reads its keys "color", "lucky_value",
    /// "cost_item.N", "cost_lock" and "rule".
    /// </summary>
    private Dictionary<string, object> objData;

    public PlayerEquipPanel equipPanel;

    private UISprite bgSprite;
    private UISprite bg_up1;

    private EquipImage currentEquip;
    private UISprite rightArrow;
    private ProgressBar expBar;
	private UILabel materialLabel;
    private CheckBox autoUseBox;
    private UILabel getMaterial;
	private UILabel ruleLabel;

	private GameObject washProObj;
	private List<UILabel> washProList;
	private GameObject currProObj;
	private List<UILabel> currProList;

    private Button washBtn;
    private Button saveBtn;
    private Button volumeWashBtn;
    private MoneyLabel moneylabel;

	private GameObject lockObj;

	/// <summary>
	/// Container placed 5 units up inside content; most controls and the luck effect are parented
	/// to it.
	/// </summary>
	private GameObject wurusai;
    private List<CustomInlayButton> lockArr;
    private CustomInlayButton lockbtn;
    /// <summary>
    /// One-based numbers of the locked rows, rebuilt from the buttons; its Count sets the lock
    /// material cost, and it is sent with wash and save requests.
    /// </summary>
    private List<int> lockList = new List<int>();
    /// <summary>
    /// True once luck reaches EquipWashConfig.batchValue; a wash then goes out with is_special 1
    /// and skips the material and quality checks.
    /// </summary>
    private bool is_special = false;
    /// <summary>
    /// Result of checkPurple; when true, onWashClick asks for confirmation before washing.
    /// </summary>
    private bool is_high_quality = false;

    private ButtonList buttonList;
    private EquipVO currentVo;
    
    /// <summary>
    /// Last wash reply; rWashSave reads its "luck_num" to pass on, falling back to 0 while it is
    /// null.
    /// </summary>
    private Hashtable currData;
    /// <summary>
    /// currPro holds the saved attribute rows and washPro the rolled rows not yet saved; null means
    /// no such set is known.
    /// </summary>
    private ProtoEquipPolishStruct currPro;
    private ProtoEquipPolishStruct washPro;

    /// <summary>
    /// Item ids of the wash material and the lock material, set by updateMaterial and shown in the
    /// getMaterial tip.
    /// </summary>
    private string materialId1;
    private string materialId2;

    /// <summary>
    /// Glow shown at the bar's end in the special state; each refresh destroys the old one first,
    /// so at most one exists.
    /// </summary>
    private UIEffect specialEffect;

    protected override void OnStart()
    {
        // The mediator is registered before initUI, which already sends a notification.
        mediator = new EquipWashMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);

        // The lists must exist before initUI fills them in its row loop.
        washProList = new List<UILabel>();
        currProList = new List<UILabel>();
        lockArr = new List<CustomInlayButton>();

        initUI();
    }

	protected void initUI()
	{
		// Width 978 is the 622-wide background plus 356 for the equipment panel on the right.
		setSize(622+356, 510);
		gameObject.name = "equipwash";

        // Without config the method returns before any control is built, and the window stays
        // empty.
        if (IntensifyConfig.getConfig() == null)
        {
            DebugManager.LogWarning("装备属性配置还没加载!");
            return;
        }

        // EquipWashConfig.color is the lowest item color that can be washed (used by isCanWash and
        // the cost table index); batchValue is the luck needed for a special wash and the bar
        // maximum.
        objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "5") as Dictionary<string, object>;
        EquipWashConfig.color = JsonUtil.getInt(objData, "color");
        EquipWashConfig.batchValue = JsonUtil.getInt(objData, "lucky_value");

        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331, null, null);
		bgSprite.SetDimensions(622, 470);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;

        wurusai = UICreate.createGameObject(content, 0f, 5f, 0f);
        equipPanel = new GameObject().AddComponent<PlayerEquipPanel>();
        equipPanel.name = "PlayerequipPanel";
        equipPanel.showType = 1;
        // The type field is static, so this mode is set for the PlayerEquipPanel class, not only
        // this instance.
        PlayerEquipPanel.type = HandleType.Wash;
        equipPanel.transform.parent = wurusai.transform;
        equipPanel.transform.localPosition = new Vector3(680, -60, 0);

        GameObject equipObj = new GameObject();
        currentEquip = equipObj.AddComponent<EquipImage>();
        equipObj.name = "currentEquip";
        equipObj.transform.parent = wurusai.transform;
        currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		currentEquip.setLocation(355, -120, 0f);
		currentEquip.cellType = CellType.Cell_Prop;
		currentEquip.setPackImageDepth(3);
		currentEquip.showItemCount = false;

        bgSprite.depth = 0;
        bg_up1 = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 15, null, null);
        bg_up1.SetDimensions(600, 420);
        bg_up1.depth = bgSprite.depth;

        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 355, -274, null, null);
		rightArrow.SetDimensions(105, 60);
        rightArrow.name = "rightArrow";
        rightArrow.depth = bg_up1.depth + 1;

        expBar = UICreate.createProgressBar(wurusai);
        expBar.name = "expBar";
        expBar.setSize(390, 30);
        expBar.setLocation(170, -355);
        expBar.styleName = "ProgressBarGreen";
        expBar.setDepth(2);
        expBar.setMax(EquipWashConfig.batchValue);
        expBar.setValue(0);

        materialLabel = UICreate.createYellowLabel1(wurusai, "", 0, 0, 100, 30, 20);
        materialLabel.name = "materialText";
        materialLabel.fontSize = 22;
		materialLabel.pivot = UIWidget.Pivot.Center;
        materialLabel.transform.localPosition = new Vector3(355, -400, 0);
        materialLabel.depth = 2;

		autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
		autoUseBox.name = "autoUseBox";
		autoUseBox.fontSize = 18;
		autoUseBox.setLocation(66, -496, 0);
		autoUseBox.setText(LanUtil.getValue(100575));
		// onBoxState copies the checkbox into the shared "washEquip" tip flag and shows the gold
		// cost only while it is checked.
		autoUseBox.onStateChange = onBoxState;

        moneylabel = UICreate.createMoneyLabel(wurusai, 3, 285, -500, -0.01f);
        moneylabel.setLabelColor(Color.white);
		moneylabel.setDepth(1);

        // Both underline labels share OnTipsClick, which switches on the GameObject name, so the
        // names "getMaterial" and "ruleLabel" must stay as set.
        getMaterial=UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 560, -498, OnTipsClick, 100, 30, 20);
		getMaterial.name = "getMaterial";
		getMaterial.depth = 3;

		ruleLabel = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100582), 450, -498, OnTipsClick, 100, 30, 20);
		ruleLabel.name = "ruleLabel";
		ruleLabel.depth = 3;

		washBtn = UICreate.createButton(wurusai, "button", 0, 0, 125, 60, 24);
		washBtn.setText(LanUtil.getValue("100533"));
		washBtn.name = "washBtn";
		washBtn.setSize(104, 52);
		washBtn.setLocation(220, -444, -10);
		washBtn.setDepth(1);
		washBtn.onClick = onWashClick;
		// The wash, save and batch buttons stay disabled until setEquipData has an item.
		washBtn.enable = false;

		saveBtn = UICreate.createButton(wurusai, "button", 0, 0, 125, 60, 24);
		saveBtn.setText(LanUtil.getValue("100535"));
		saveBtn.name = "saveBtn";
		saveBtn.setSize(104, 52);
		saveBtn.setLocation(355, -444, -10);
		saveBtn.setDepth(1);
		saveBtn.onClick = onSaveClick;
		saveBtn.enable = false;

		volumeWashBtn = UICreate.createButton(wurusai, "button", 0, 0, 125, 60, 24);
		volumeWashBtn.setText(LanUtil.getValue("100536"));
		volumeWashBtn.name = "volumeWashBtn";
		volumeWashBtn.setSize(104, 52);
		volumeWashBtn.setLocation(490, -444, -10);
		volumeWashBtn.setDepth(1);
		volumeWashBtn.onClick = onVolumeClick;
		volumeWashBtn.enable = false;

		lockObj = UICreate.createGameObject(wurusai, -20, -20, 0);
		lockObj.name = "lockObj";

		currProObj = UICreate.createGameObject(wurusai, -390, -20, 0);
		currProObj.name = "currProObj";

		washProObj = UICreate.createGameObject(wurusai, 305, -20, 0);
		washProObj.name = "washProObj";

		// One row per EquipWashConfig.totalPro; lock buttons step 32 units and labels 33, so row 2
		// (i = 2) puts its lock at y -224 and its labels at y -226. Each pass appends false to the
		// static lockStatus, which keeps lockStatus[i] paired with lockArr[i] until destroy clears
		// it.
		for (int i = 0; i < EquipWashConfig.totalPro; i++)
		{
			lockbtn = UICreate.createCustomInlayButton(lockObj, "lockbtn" + (i+1), "unlock", "lock", "", 0, 0, null, "commonEquip", true);
			lockbtn.onClick = onLockCheck;
			lockbtn.onPress = OnLockPress;
			lockbtn.setLocation(95, -160 - i * 32, -10f);
			lockbtn.setSize(32, 28);
			lockbtn.isChangeState = true;
			lockbtn.setEnable(true);
			lockbtn.setDepth(3);

			lockArr.Add(lockbtn);
			EquipWashConfig.lockStatus.Add(false);

			UILabel proLabel = UICreate.createLabel(washProObj, "", 120, -160 - i * 33, 100, 30, 20);
			proLabel.name = "washProText" + (i+1);
			proLabel.depth = 3;
			washProList.Add(proLabel);

			// This local bgSprite shadows the field, so the field still holds the window
			// background.
			UISprite bgSprite = UICreate.createUISprite(proLabel.gameObject, "defaultBaseboard14", 95, 0, null, null);
			bgSprite.SetDimensions(195, 28);
			bgSprite.name = "washProBg" + (i + 1);
			bgSprite.depth = 2;


			proLabel = UICreate.createLabel(currProObj, "", 485, -160 - i * 33, 100, 30, 20);
			proLabel.name = "currProText" + (i+1);
			proLabel.depth = 3;
			currProList.Add(proLabel);

			bgSprite = UICreate.createUISprite(proLabel.gameObject, "defaultBaseboard14", 95, 0, null, null);
			bgSprite.SetDimensions(195, 28);
			bgSprite.name = "currProBg" + (i + 1);
			bgSprite.depth = 2;
		}

        // equipObj is reused here as the holder for the ButtonList.
        equipObj = new GameObject();
        buttonList = equipObj.AddComponent<ButtonList>();
        equipObj.name = "ButtonList";
        equipObj.transform.parent = content.transform;
        buttonList.setType(7, "equipwash");

        // Checks slots 1 to 12 in order and asks only for the first equipped item that meets
        // isCanWash, with is_batch 0; if none qualifies, nothing is sent and the buttons stay
        // disabled.
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (isCanWash(PlayerInfoUtil.equipList[i]))
                {
                    Hashtable tabel = new Hashtable();
                    tabel["is_batch"] = 0;
                    tabel["item"] = PlayerInfoUtil.equipList[i];
                    AppFacade.getInstance().SendNotification("sEquipWashInfo", tabel);
                    break;
                }
            }
        }

        // Starts the tutorial check after half a second; destroy cancels it if the window closes
        // first.
        Invoke("checkNewBie", 0.5f);
	}

    /// <summary>
    /// An item qualifies when its color reaches the configured minimum; with minimum 4, color 4 and
    /// 5 pass and color 3 does not.
    /// </summary>
    public static bool isCanWash(EquipVO vo)
    { return vo.color >= EquipWashConfig.color; }

    /// <summary>
    /// Fills the window from an info reply with keys "id", "luckValue", "is_batch" and "info". The
    /// slot comes from the id; if that slot is empty, currentVo keeps its previous item.
    /// </summary>
    public void setEquipData(object body)
    {
        Hashtable data = body as Hashtable;
        int type = ToolUtil.getEquipsPart(data["id"].ToString());
        if (PlayerInfoUtil.equipList.ContainsKey(type))
        {
            currentVo = PlayerInfoUtil.equipList[type];
        }
        currentEquip.Value = currentVo;
        // A zero id disables wash and batch here, but the luck branch below sets the batch button
        // again.
        washBtn.enable = !(Convert.ToInt32(data["id"]) == 0);
        saveBtn.enable = false;
        volumeWashBtn.enable = !(Convert.ToInt32(data["id"]) == 0);

        expBar.setMax(EquipWashConfig.batchValue);
        // The bar value is clamped but the text is not: luck 130 with batchValue 100 gives a full
        // bar, the text "130/100" and is_special true.
        expBar.setValue(Math.Min(Convert.ToInt32(data["luckValue"]), EquipWashConfig.batchValue));
        expBar.setText(Convert.ToInt32(data["luckValue"]) + "/" + EquipWashConfig.batchValue);
        is_special = Convert.ToInt32(data["luckValue"]) >= EquipWashConfig.batchValue;
        // The old effect is removed before the special check so repeated replies do not stack
        // effects.
        if (specialEffect != null)
        {
            Destroy(specialEffect.gameObject);
            specialEffect = null;
        }
        // In the special state batch washing is turned off and the wash button gets its special
        // caption.
        if (is_special)
        {
            volumeWashBtn.enable = false;
            washBtn.setText(LanUtil.getValue(100534));
            specialEffect = UICreate.createEffect(wurusai, UrlManager.ModelPath("GUI_xiLian", "effects/equipEffect"),
                367f, - 355f, 0);
        }
        else
        {
            volumeWashBtn.enable = true;
            washBtn.setText(LanUtil.getValue(100533));
        }

        currPro = null;
        washPro = null;
        // Visible rows are color minus 1, capped at 4 from color 6: color 3 shows 2 rows, color 7
        // shows 4. Rows with index up to washNum - 1 are shown and cleared.
        EquipWashConfig.washNum = currentVo.color - 1;
        if (currentVo.color >= 6) EquipWashConfig.washNum = 4;
        for (int i = 0; i < EquipWashConfig.totalPro; i ++)
        {
            lockArr[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            washProList[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            currProList[i].gameObject.SetActive(i <= EquipWashConfig.washNum - 1);
            currProList[i].text = "";
            washProList[i].text = "";
            lockArr[i].Selected = false;

            // A normal refresh (is_batch 0) drops all locks; a batch refresh keeps lockStatus so
            // the player's locks survive.
            if (Convert.ToInt32(data["is_batch"]) == 0)
            {
                lockList.Clear();
                EquipWashConfig.lockStatus[i] = false;
            }
        }

        List<ProtoEquipPolishStruct> info = data["info"] as List<ProtoEquipPolishStruct>;
        // A single-entry info list is the saved set; rows past washNum or past the list, and rows
        // with zero color or value, stay blank.
        if (info != null && info.Count == 1)
        {
            currPro = info[0];
            for (int i = 0; i < EquipWashConfig.totalPro; i++)
            {
                if (i > EquipWashConfig.washNum - 1) continue;
                if (i >= info[0].equip_polish_info.Count) continue;
                ProtoEquipPolishAttrInfo groupVO = info[0].equip_polish_info[i];
                if (groupVO.color != 0 && groupVO.cur_value != 0)
                {
                    currProList[i].color = ToolUtil.getPropsColor(groupVO.color);
                    currProList[i].text = IntensifyUtil.switchProStringToName(groupVO.attr_type) + ": +" + groupVO.cur_value;
                }
            }
        }

        //如果是重新读取最新的洗练结果才会进这里
        if (currentVo.washInfo != null && Convert.ToInt32(data["is_batch"]) == 1)
        {
            // For a batch refresh the saved set is rebuilt from the item's cached currWashInfo
            // instead of the reply, including its index as lock_index; only rows with a positive
            // value get text.
            currPro = new ProtoEquipPolishStruct();
            for (int i = 0; i < currentVo.washInfo.currWashInfo.Count; i++)
            {
                if (i > EquipWashConfig.washNum - 1) continue;
                ProtoEquipPolishAttrInfo single = new ProtoEquipPolishAttrInfo();
                single.color = currentVo.washInfo.currWashInfo[i].color;
                single.attr_type = currentVo.washInfo.currWashInfo[i].attribute_type;
                single.cur_value = currentVo.washInfo.currWashInfo[i].currPro;
                single.lock_index = currentVo.washInfo.currWashInfo[i].index;
                single.max_value = currentVo.washInfo.currWashInfo[i].maxPro;
                currPro.equip_polish_info.Add(single);
                if (currentVo.washInfo.currWashInfo[i].currPro > 0)
                {
                    currProList[i].color = ToolUtil.getPropsColor(currentVo.washInfo.currWashInfo[i].color);
                    currProList[i].text = IntensifyUtil.switchProStringToName(currentVo.washInfo.currWashInfo[i].attribute_type) + ": +" + currentVo.washInfo.currWashInfo[i].currPro;   
                }
            }
        }
        // Passes the item, the reply list and the luck to the batch window when it is open.
        if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
        {
            int luck = Convert.ToInt32(data["luckValue"]);
            Hashtable table = new Hashtable();
            table.Add("item", currentVo);
            table.Add("washPro", info);
            table.Add("luckValue", luck);
            EquipVolumeWashWindow.getInstance().setData(table);
           
        }
        // For each visible row, an item never washed has its lock shown disabled; a washed item
        // sends "washlockNoti" once per row instead.
        for (int i = 0; i < EquipWashConfig.washNum; i ++)
        {
           if (!currentVo.isWashed()) lockArr[i].showDisableState();
           else AppFacade.getInstance().SendNotification("washlockNoti");
        }

        // The pending roll is rebuilt from the item's singleWashInfo; any row with nonzero color
        // and value enables save.
        washPro = new ProtoEquipPolishStruct();
        for (int i = 0; i < currentVo.washInfo.singleWashInfo.Count; i++)
        {
            EquipWashGroupVO groupVO = currentVo.washInfo.singleWashInfo[i];
            ProtoEquipPolishAttrInfo single = new ProtoEquipPolishAttrInfo();
            if (groupVO.color != 0 && groupVO.currPro != 0)
            {
                saveBtn.enable = true;
                single.color = groupVO.color;
                single.attr_type = groupVO.attribute_type;
                single.cur_value = groupVO.currPro;
                single.max_value = groupVO.maxPro;

                washProList[i].color = ToolUtil.getPropsColor(groupVO.color);
                washProList[i].text = IntensifyUtil.switchProStringToName(groupVO.attribute_type) + ": +" + groupVO.currPro;
                washPro.equip_polish_info.Add(single);
            }
        }

        // Cost and the quality flag are recomputed only after both row sets are known, since
        // checkPurple reads them.
        updateMaterial();
        is_high_quality = checkPurple();
    }

    /// <summary>
    /// Tutorial steps: with no item it alerts and ends the guide; otherwise curGuideStep is read
    /// then incremented, so step 0 points at wash with this method as callback, and the next call
    /// points at save and ends the guide.
    /// </summary>
    private void checkNewBie()
    {
        if (NewBieUtil.IsGuiding())
        {
            if (currentVo == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107655));
                NewBieUtil.GuideOver();
            }
            else
            {
                switch (NewBieUtil.curGuideStep++)
                {
                    case 0:
                        NewBieUtil.ShowGuiding(washBtn, checkNewBie, 1, 0.01f);
                        break;
                    case 1:
                        NewBieUtil.ShowGuiding(saveBtn, NewBieUtil.GuideOver, 1, 0.5f);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// getMaterial does nothing until updateMaterial has set materialId1, and adds the lock
    /// material's description when materialId2 is set; ruleLabel shows the "rule" text from config.
    /// </summary>
    private void OnTipsClick(GameObject go)
    {
        switch (go.name)
        {
            case "getMaterial":
                if (materialId1 == null) return;

                string description = MoreUtil.getVoById(materialId1).outputDes;
                if (!string.IsNullOrEmpty(materialId2)) description = description + "\n" + MoreUtil.getVoById(materialId2).outputDes;
                TipsPanel.getInstance().ShowWindow(description, "", 190, 160, 22, 20, -40, true);
                break;
			case "ruleLabel":
				{
					string help = JsonUtil.getString(objData, "rule");
					TipsPanel.getInstance().ShowWindow(help, LanUtil.getValue(107406), 380, 300, 20, 0, 0, true);
				}
                break;
        }
    }

    /// <summary>
    /// With auto-buy checked or enough material the request goes out and washBtn.onClick is cleared
    /// until rWashEquip restores it, blocking repeat sends. Otherwise a stored true "washEquip"
    /// flag sends with auto-buy, and anything else shows a popup whose confirm calls SendWashMsg.
    /// </summary>
    private void checkMaterial()
    {
        if (autoUseBox.Selected || isEnough)
        {
            isClickNoMore = false;
            SendWashMsg();
            washBtn.onClick = null;
        }
        else
        {
            bool isClick = true;
            // The popup shows when the flag is missing or false; isClick is only read when
            // TryGetValue succeeds.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("washEquip", out isClick) || !isClick)
            {
				isClickNoMore = true;
				// The popup text carries itemCost, the gold needed for the missing items.
				string tips = string.Format(LanUtil.getValue("100521"), itemCost, MoneyConfig.MONEY_TYPE_ARR[3]);
				NoMoreTipsWindow.boxShow = false;
				NoMoreTipsWindow.showPopup("washEquip", tips, SendWashMsg, null, LanUtil.getValue("100522"), "");
            }
            else
            {
                isClickNoMore = true;
                SendWashMsg();
                washBtn.onClick = null;
            }
        }
    }

    /// <summary>
    /// itemRest is how many items are missing; itemCost is the total gold to buy every missing
    /// item.
    /// </summary>
    private int itemRest;
    private int itemCost;

    /// <summary>
    /// The cost row is picked by how far the item's color is above the minimum: color 5 with
    /// minimum 4 reads "cost_item.1" as [id, count]. With count 3 and 1 in the pack, isEnough turns
    /// false, itemRest is 2 and itemCost is 2 times the item's goldPrice.
    /// </summary>
    public void updateMaterial()
    {
        if (currentVo == null) return;

        // Resets the label, which the steps below then append to.
        FontConfig.changeNumLabel(materialLabel, "", 20);

		int count = 0;

		itemCost = 0;
		string id = "";
		materialLabel.text += LanUtil.getValue(100661) + "：";

		List<object> arr = JsonUtil.getMiniObject(objData, "cost_item." + (currentVo.color - EquipWashConfig.color)) as List<object>;
		id = JsonUtil.getInt(arr, "0").ToString();
		count = JsonUtil.getInt(arr, "1");

		PackInfoVO materialVO = PackListUtil.getInstance().getDragInfoVO(id);
		materialId1 = id;

		if (materialVO.counts >= count)
		{
			isEnough = true;
			itemRest = 0;
		}
		else
		{
			isEnough = false;
			itemRest = count - materialVO.counts;
		}

		itemCost += itemRest * MoreUtil.getVoById(id).goldPrice;
		materialLabel.text += ToolUtil.makeMaterialString(id, count, materialLabel, 2, true) + "  ";

		// Each locked row costs one of the "cost_lock" item. itemRest is overwritten here, and
		// isEnough stays true only when both materials are enough.
		if (lockList.Count > 0)
		{
			count = 0;
			id = JsonUtil.getInt(objData, "cost_lock").ToString();
			materialVO = PackListUtil.getInstance().getDragInfoVO(id);

			// Two locked rows with 1 lock item in the pack leave 1 missing, adding 1 times that
			// item's goldPrice.
			count = lockList.Count;

			materialId2 = id;

			if (materialVO.counts >= count)
			{
				itemRest = 0;
			}
			else
			{
				isEnough = false;
				itemRest = count - materialVO.counts;
			}

			itemCost += itemRest * MoreUtil.getVoById(id).goldPrice;
			materialLabel.text += ToolUtil.makeMaterialString(id, count, materialLabel, 2, true);

		}

		// The money label is only visible while auto-buy is checked.
		moneylabel.setText(MoneyConfig.makeMoneyString(itemCost, 3, true, "563311"));
    }

    /// <summary>
    /// Rebuilds button states and lockList from the static lockStatus, which outlives a batch
    /// refresh.
    /// </summary>
    public void refreshLock()
    {
        lockList = new List<int>();
        for (int i = 0; i < lockArr.Count; i ++)
        {
            lockArr[i].Selected = EquipWashConfig.lockStatus[i];
            if (lockArr[i].Selected) 
            { 
                lockList.Add(i + 1);
                lockArr[i].showClickState();
            }
            else
            {
                lockArr[i].showNormalState();
            }
        }
    }
    /// <summary>
    /// At most washNum - 1 rows may be locked, so at least one row always rerolls: with 4 rows and
    /// 3 locked, a further click is reverted and the alert shows 3. Unlocking passes through, since
    /// it only sets the button to its unselected state.
    /// </summary>
    private void onLockCheck(GameObject gameObject)
    {
        if (lockList.Count >= EquipWashConfig.washNum - 1)
        {
            CustomInlayButton button = gameObject.GetComponent<CustomInlayButton>();
            if (button.Selected) OperateAlert.getInstance().show(string.Format(LanUtil.getValue("100540"), EquipWashConfig.washNum - 1));
            button.showNormalState();
            button.Selected = false;
        }
        // lockList and lockStatus are then rebuilt from every button, and cost and the quality
        // flag are recomputed.
        lockList = new List<int>();
        for (int i = 0; i < lockArr.Count; i++)
        {
            EquipWashConfig.lockStatus[i] = lockArr[i].Selected;
            if (lockArr[i].Selected)
            {
                lockList.Add(i + 1);
            }
        }
        updateMaterial();
        is_high_quality = checkPurple();
        
        AppFacade.getInstance().SendNotification("washlockNoti");
    }
    private void OnLockPress(GameObject go, bool state)
    {
        CustomInlayButton button = go.GetComponent<CustomInlayButton>();
        button.Selected = button.Selected;
    }

    /// <summary>
    /// isEnough comes from updateMaterial. isClickNoMore marks a wash sent without auto-buy
    /// checked, which still sends is_auto_buy 1.
    /// </summary>
    private bool isEnough = false;
    private bool isClickNoMore = false;
	private void onBoxState(bool state)
	{
		NoMoreTipsWindow.tipsDic2["washEquip"] = autoUseBox.Selected;
        moneylabel.gameObject.SetActive(autoUseBox.Selected);
	}
	
	/// <summary>
	/// is_batch is always 0 here; is_auto_buy is 1 when the box is checked or isClickNoMore is set.
	/// </summary>
	private void SendWashMsg()
	{
		Hashtable data = new Hashtable();
		data.Add("id", int.Parse(currentVo.id));
		data.Add("type", currentVo.packType);
		data.Add("index", currentVo.index);
        data.Add("is_special", Convert.ToInt32(is_special));
        data.Add("is_batch", 0);
		data.Add("is_auto_buy", Convert.ToInt32(autoUseBox.Selected||isClickNoMore));
        data.Add("lockList", lockList);
		AppFacade.getInstance().SendNotification("sEquipWash", data);
	}

    private void onWashClick(GameObject gameObject)
    {
        // Clicks within 0.3 s of the last one recorded in MainWinUtil.lastClickTime are ignored.
        if (Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.3f) return;
        MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
        if (is_special) SendWashMsg();
        else
        {
            // A good pending roll asks for confirmation first; the confirm then runs the normal
            // material check.
            if(is_high_quality) MyAlert.getInstance().showWindow(LanUtil.getValue("100539"),checkMaterial,LanUtil.getValue(100595));
            else checkMaterial();
        }
    }

    /// <summary>
    /// Acts only when the reply's id matches the current item, refreshing luck and the special
    /// state as setEquipData does. The click handler is restored at the end in every case,
    /// re-enabling wash after checkMaterial cleared it.
    /// </summary>
    internal void rWashEquip(object body)
    {
        currData = body as Hashtable;
        int luck = 0;
        if (currentVo.id ==  currData["id"].ToString())
        {
            luck = Convert.ToInt32(currData["luck_num"]);
            expBar.setValue(Math.Min(luck, EquipWashConfig.batchValue));
            expBar.setText(luck.ToString() + "/" + EquipWashConfig.batchValue);
            is_special = luck >= EquipWashConfig.batchValue;
            if (specialEffect != null)
            {
                Destroy(specialEffect.gameObject);
                specialEffect = null;
            }
            if (is_special)
            {
                volumeWashBtn.enable = false;
                washBtn.setText(LanUtil.getValue(100534));
                specialEffect = UICreate.createEffect(wurusai, UrlManager.ModelPath("GUI_xiLian", "effects/equipEffect"),
                    367f, -355f, 0);
            }
            else
            {
                volumeWashBtn.enable = true;
                washBtn.setText(LanUtil.getValue(100533));
            }

            List<ProtoEquipPolishStruct> infoList = currData["washResult"] as List<ProtoEquipPolishStruct>;
            int infoCount = infoList.Count;
            // Exactly one result becomes the pending roll and enables save; longer result lists
            // only go to the batch window.
            if (infoCount == 1)//只有单一洗练才有效
            {
                saveBtn.enable = true;
                washPro = infoList[0];

                int pLen = washPro.equip_polish_info.Count;
				for (int i = 0; i < pLen; i++)
                {
                    // Result rows beyond the label count are skipped.
                    if (i > washProList.Count - 1) continue;
                    ProtoEquipPolishAttrInfo groupVO = washPro.equip_polish_info[i];
                    if (groupVO.color != 0 && groupVO.cur_value != 0)
                    {
                        washProList[i].color = ToolUtil.getPropsColor(groupVO.color);
                        washProList[i].text = IntensifyUtil.switchProStringToName(groupVO.attr_type) + ": +" + groupVO.cur_value;
                    }
                }
            }
            if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
            {
                Hashtable table = new Hashtable();
                table.Add("item", currentVo);
                table.Add("currPro", null);
                table.Add("washPro", infoList);
                table.Add("luckValue", luck);
                EquipVolumeWashWindow.getInstance().setData(table);
            }
        }
        is_high_quality = checkPurple();
        updateMaterial();
        washBtn.onClick = onWashClick;
    }

    /// <summary>
    /// True when a visible pending row has color 4 or more; once a saved set exists, locked rows do
    /// not count. Pending colors [2, 4, 1] give true, but false when row 1 is locked and currPro is
    /// set.
    /// </summary>
    private bool checkPurple()
    {
        bool isPurple = false;
        if (washPro != null)
        {
            if (currPro != null)
            {
                for (int i = 0; i < EquipWashConfig.washNum; i++)
                {
                    if (i > washPro.equip_polish_info.Count - 1) continue;
                    if (washPro.equip_polish_info[i].color >= 4 && !EquipWashConfig.lockStatus[i])
                    {
                        isPurple = true;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < EquipWashConfig.washNum; i++)
                {
                    if (i > washPro.equip_polish_info.Count - 1) continue;
                    if (washPro.equip_polish_info[i].color >= 4)
                    {
                        isPurple = true;
                        break;
                    }
                }
            }
        }
        return isPurple;
    }

    /// <summary>
    /// If an unlocked saved row has color above 3, saving would overwrite it, so the player
    /// confirms first; otherwise the save goes out directly.
    /// </summary>
    private void onSaveClick(GameObject gameObject)
    {
        //是否要弹窗判断
        if (currPro != null)
        {
            for (int i = 0; i < EquipWashConfig.washNum; i++)
            {
                if (i > currPro.equip_polish_info.Count - 1 || i > EquipWashConfig.lockStatus.Count - 1) continue;
                if (!EquipWashConfig.lockStatus[i] && currPro.equip_polish_info[i].color > 3)
                {
                    MyAlert.getInstance().showWindow(LanUtil.getValue(100596), sendSaveMsg, "");
                    return;
                }
            }
        }
        sendSaveMsg();
    }
    /// <summary>
    /// The save sends the slot as "packIndex", while the wash request uses "index".
    /// </summary>
    private void sendSaveMsg()
    {
        Hashtable data = new Hashtable();
        data.Add("id", int.Parse(currentVo.id));
        data.Add("packIndex", currentVo.index);
        data.Add("type", currentVo.packType);
        data.Add("is_batch", 0);
        data.Add("lockList", lockList);
		AppFacade.getInstance().SendNotification("sEquipWashSave", data);
    }
    /// <summary>
    /// For the current item only: clears the pending labels, shows the saved rows and copies them
    /// into currentVo.washInfo.currWashInfo, without the lock index.
    /// </summary>
    internal void rWashSave(object body)
    {    
        Hashtable data = body as Hashtable;
        if (currentVo.id == data["id"].ToString())
        {
            saveBtn.enable = false;
            for (int i = 0; i < washProList.Count; i++) { washProList[i].text = ""; }

            currPro = data["info"] as ProtoEquipPolishStruct;

            int p = currPro.equip_polish_info.Count;
			for (int i = 0; i < p; i++)
            {
                currProList[i].color = ToolUtil.getPropsColor((currPro.equip_polish_info[i].color));
                currProList[i].text = IntensifyUtil.switchProStringToName(currPro.equip_polish_info[i].attr_type) + ": +" + currPro.equip_polish_info[i].cur_value;
            }

            currentVo.washInfo.currWashInfo = new List<EquipWashGroupVO>();

            for (int i = 0; i < p; i++)
            {
                EquipWashGroupVO groupVO = new EquipWashGroupVO();
                groupVO.attribute_type = currPro.equip_polish_info[i].attr_type;
                groupVO.color = currPro.equip_polish_info[i].color;
                groupVO.currPro = currPro.equip_polish_info[i].cur_value;
				groupVO.maxPro = currPro.equip_polish_info[i].max_value;
                currentVo.washInfo.currWashInfo.Add(groupVO);
            }

            equipPanel.RefreshData();
            // Nothing is pending after a save, so no quality prompt applies and washPro is
            // dropped.
            is_high_quality = false;
            if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow)
            {
                int luck = currData != null ? Convert.ToInt32(currData["luck_num"]) : 0;
                Hashtable table = new Hashtable();
                table.Add("item", currentVo);
                table.Add("currPro", currPro);
                table.Add("washPro", null);
                table.Add("luckValue", luck);
                EquipVolumeWashWindow.getInstance().setData(table);
            }
            washPro = null;
            AppFacade.getInstance().SendNotification("washlockNoti");
        }
	}
	
    /// <summary>
    /// Opens the batch window, then asks for info with is_batch 1, which makes setEquipData keep
    /// the locks and rebuild currPro from the cached rows.
    /// </summary>
    private void onVolumeClick(GameObject gameObject)
    {
		EquipVolumeWashWindow.getInstance().showWindow();
        Hashtable data = new Hashtable();
        data["is_batch"] = 1;
        data["item"] = currentVo;
        AppFacade.getInstance().SendNotification("sEquipWashInfo", data);
    }
    /// <summary>
    /// Clearing the static lockStatus matters because initUI appends one entry per row each time a
    /// window is built; the method also unloads the atlas, stops the tutorial timer, closes an open
    /// batch window, removes the mediator and the effect.
    /// </summary>
    public override void destroy()
    {
        if (lockArr != null && lockArr.Count > 0)
        {
            DestoryUtil.disposeCustomButton(lockArr);
        }
        EquipWashConfig.lockStatus.Clear();


        LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));

        
        
        CancelInvoke("checkNewBie");
        if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.getInstance().isShow) EquipVolumeWashWindow.instance.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        if (specialEffect != null)
        {
            Destroy(specialEffect.gameObject);
            specialEffect = null;
        }
        base.destroy();
    }
}
