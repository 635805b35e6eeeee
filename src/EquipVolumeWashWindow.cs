/*
 * Builds and runs a batch equipment-wash window: an 8-row by 4-column grid of rolled attributes,
 * one lock toggle per column, a luck progress bar and a material and gold cost line. setData
 * stores the item and the server results, and sets EquipWashConfig.washNum, which decides how many
 * columns show. If the window is visible, it schedules setUI, which fills the labels and then,
 * through delayed Invokes, restores locks from EquipWashConfig.lockStatus. Lock changes rebuild
 * lockList and rerun updateMaterial, whose isEnough and itemCost drive checkMaterial before a wash
 * request. Wash and save both send AppFacade notifications carrying the item identity and
 * lockList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;
public class EquipVolumeWashWindow : Window
{
    /// <summary>
    /// Rows per batch; updateMaterial also multiplies per-wash material counts by it, so one batch
    /// costs eight single washes.
    /// </summary>
    private const int pageNum = 8;
	/// <summary>
	/// Created lazily by getInstance on its first call.
	/// </summary>
	public	static		EquipVolumeWashWindow			instance;
	/// <summary>
	/// Section "5" of the intensify config, loaded in OnStart; updateMaterial reads cost_item and
	/// cost_lock from it.
	/// </summary>
	private				Dictionary<string,object>		objData;
	/// <summary>
	/// Table given to setData; setUI reads its "washPro" list of per-row results from it.
	/// </summary>
	private				Hashtable						currData;
	private				UISprite						bgSprite;
	private				Button							volumeWashBtn;
	private				Button 							saveBtn;
	private				Button							cancelBtn;
	private				ProgressBar						expBar;
	private				CheckBox						autoUseBox;
	private				MoneyLabel						moneylabel;
	private				UILabel							materialText;
	private				List<UISprite>					cellBgList;
	private	CustomInlayButton lockBtn;
	/// <summary>
	/// One toggle per column (4), index-aligned with cellBgList, currProArr, proBgLis and
	/// EquipWashConfig.lockStatus.
	/// </summary>
	private	List<CustomInlayButton> lockArr;
	private List<UILabel>							currProArr;
	private List<UILabel>							washProArr;
	/// <summary>
	/// Result labels indexed as washListArr[row][column]: 8 rows of 4 labels.
	/// </summary>
	private List<List<UILabel>>						washListArr;
	/// <summary>
	/// 1-based numbers of the locked columns, sent with wash and save requests; for example, locks
	/// on columns 0 and 2 give [1, 3].
	/// </summary>
	private List<int>								lockList				= new List<int>();
	private	List<CheckBox>							selectArr;
	private		EquipVO								currentVo;
	/// <summary>
	/// Set by updateMaterial; false when either the wash material or the lock material falls short.
	/// </summary>
	private	bool									isEnough 				= false;
	/// <summary>
	/// Set by checkMaterial when material is short but the wash goes ahead anyway; it forces
	/// is_auto_buy to 1 in sendWashNoti.
	/// </summary>
	private	bool									isClickNoMore 			= false;

    private UISprite selectProBg;
    private List<UISprite> selectProList;
    private List<UISprite> proBgLis;

    /// <summary>
    /// Copied from setData and compared against EquipWashConfig.batchValue in setUI.
    /// </summary>
    private int luckValue;
    private int itemRest; 
	/// <summary>
	/// Gold needed to cover all material shortfalls, summed in updateMaterial and shown in the
	/// popup and money label.
	/// </summary>
	private int itemCost;



	public EquipVolumeWashWindow()
	{

	}

	protected override void OnStart()
	{
		objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"5") as Dictionary<string,object>;
		// Created here because initUI appends the four column backgrounds to it.
		cellBgList  = new List<UISprite>();
		initUI ();
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		updateReaderQ(3410);
	}
	

	/// <summary>
	/// Cancels the pending string-named Invokes so they cannot run after teardown, and unloads the
	/// commonEquip atlas that the lock buttons use.
	/// </summary>
	public override void  destroy()
	{
		DestoryUtil.disposeCustomButton(lockArr);
		DestoryUtil.disposeUISprite(cellBgList);
		CancelInvoke("setUI");
		CancelInvoke("refreshLock");
		CancelInvoke("SetLockEnable");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip","uiatlas"));
		base.destroy ();
	}

	private void initUI()
	{
		setSize(978,510);
		bgSprite	=	UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard10",500,-327);
		bgSprite.SetDimensions(935,470);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;

        selectProList = new List<UISprite>();
        // Per-row highlight bars, hidden until OnCheckClick shows the selected row and sizes it to
        // the visible columns.
        for (int i = 0; i < pageNum; i++)
        {
           selectProBg = UICreate.createUISprite(content, "cellSelect", 0, 0);
            selectProBg.pivot = UIWidget.Pivot.Left;
            selectProBg.SetDimensions(820, 35);
            // Row i sits at y = -116 - 30i (row 2 at -176), the same formula the row checkboxes
            // use.
            selectProBg.transform.localPosition = new Vector3(101, -105 + i * -30 - 11, 0);
            selectProBg.name = "selectProBg";
            selectProBg.gameObject.SetActive(false);
            selectProBg.depth = 2;
            selectProList.Add(selectProBg);
        }
		
        // Column backgrounds 210 units apart; onLockCheck and refreshLock switch their sprite to
        // mark locked columns.
        for(int i = 0 ;i <4; i++)
        {
            UISprite cellbg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard6", 205 + i * 210, -256);
            cellbg.SetDimensions(190, 288);
            cellbg.name = "cellBg_" + i;
            cellbg.depth = 1;
            cellBgList.Add(cellbg);
        }

        proBgLis = new List<UISprite>();
        for (int i = 0; i < 4; i++)
        {

            UISprite cellbg = UICreate.createUISprite(imageContain.gameObject, "ComboBox_defaultImage", 220 + i * 210, -136);
            cellbg.SetDimensions(140, 33);
            cellbg.name = "ProBg_" + i;
            cellbg.depth = 2;
            proBgLis.Add(cellbg);

        }

		lockArr 		= new List<CustomInlayButton>();
		int j = 0;
		for(int i = 0 ; i < 4 ; i++)
		{
			// Buttons lockbtn1 to lockbtn4 use the commonEquip atlas with "unlock" and "lock"
			// state sprites.
			lockBtn 					= UICreate.createCustomInlayButton(content,"lockbtn"+(i+1),"unlock","lock","",0,0,null,"commonEquip",true);
			lockBtn.setLocation(135+i*210,-84,-10);
			lockBtn.setSize(31,30);
			lockBtn.isChangeState		= true;
			lockBtn.onClick				= new UIEventListener.VoidDelegate(onLockCheck);
			lockBtn.onPress				= new UIEventListener.BoolDelegate(OnLockPress);
            lockBtn.setDepth(2);
			lockArr.Add(lockBtn);
		}
		currProArr = new List<UILabel>();
		UILabel currUILabel;
		// Labels for each column's current attribute, at x = 155 + 210i.
		for(int i = 0 ;i < 4 ;i++)
		{
			currUILabel					= UICreate.createLabel(content,"",0,0,100,30,20);
			currUILabel.name 			= "currProText" + (i+1);
            currUILabel.depth           = 3;
			currUILabel.pivot			= UIWidget.Pivot.TopLeft;
			currUILabel.transform.localPosition = new Vector3(155+i*210,-76,0);
			currProArr.Add(currUILabel);
		}

		selectArr 						= new List<CheckBox>();
		washProArr = new List<UILabel>();
		washListArr = new List<List<UILabel>>();
		UILabel washUILabel;

		// Each row gets a checkbox plus four result labels. washProArr is replaced on each row, so
		// after the loop it holds the last row's labels.
		for(int i = 0; i<pageNum; i++)
		{
			string str = (i+1).ToString();
			CheckBox checkBox = UICreate.createCheckBox(content,"checkbox",0,0);
			checkBox.setLocation(70,-105+i*-30-11,0);
			checkBox.name = LanUtil.StringProfile("selectBox",str);
			checkBox.onStateChange += OnCheckClick;
			checkBox.setText("");
			checkBox.groupName = "EquipVolumeWashWindowselectBox";
			selectArr.Add(checkBox);
			washProArr = new List<UILabel>();
			for(j = 0; j < 4; j++)
			{
				washUILabel					= UICreate.createLabel(content,"",0,0,100,30,20);
				washUILabel.name			= LanUtil.StringProfile("washProText",str,"-",(j+1).ToString());
				washUILabel.pivot			= UIWidget.Pivot.TopLeft;
                washUILabel.depth           = 2;
				washUILabel.transform.localPosition = new Vector3(155+j*210,-95-30*i-11,0);
				washProArr.Add(washUILabel);
			}
			washListArr.Add(washProArr);
		}
		
		expBar 							= UICreate.createProgressBar(content);
		expBar.name						= "expBar";
		expBar.setSize(640,30);
		expBar.setLocation(200,-376);
		expBar.styleName				= "ProgressBarGreen";
        expBar.setDepth(2);
		materialText					= UICreate.createYellowLabel(content,"",0,0,100,30,20);
		materialText.name				= "materialText";
		materialText.fontSize			= 22;
		materialText.pivot				= UIWidget.Pivot.Center;
		materialText.transform.localPosition = new Vector3(500,-408);
		// Its toggle handler stores the choice and shows or hides the gold cost label.
		autoUseBox						= UICreate.createCheckBox(content,"checkbox",0,0);
		autoUseBox.name					= "autoUseBox";
		autoUseBox.setLocation(60,-490);
		autoUseBox.setText(LanUtil.getValue("100575"));
		autoUseBox.onStateChange		= onBoxState;

        // Hidden until the auto-use box is checked.
        moneylabel                      = UICreate.createMoneyLabel(content, 3, 65, -455, -0.01F);
        moneylabel.setDepth(1);
        moneylabel.gameObject.SetActive(false);

        volumeWashBtn                   = UICreate.createButton(content,"button",0,0,125,60,24);
        volumeWashBtn.setText(LanUtil.getValue("100536"));
        volumeWashBtn.name              = "volumeWashBtn";
        volumeWashBtn.setSize(125, 60);
		volumeWashBtn.setLocation(350,-464,-10);
		volumeWashBtn.onClick			= onVolumeClick;

        saveBtn                     = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        saveBtn.setText(LanUtil.getValue("100535"));
        saveBtn.name                = "saveBtn";
        saveBtn.setSize(125, 60);
        saveBtn.setLocation(500, -464, -10);
        saveBtn.onClick             = onSaveClick;

        cancelBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        cancelBtn.setText(LanUtil.getValue("100541"));
        cancelBtn.name              = "washBtn";
        cancelBtn.setSize(125, 60);
        cancelBtn.setLocation(650, -464, -10);
        cancelBtn.onClick = onCancelBtnClick;

	}

    /// <summary>
    /// Ignores the passed state and resyncs every row highlight from its checkbox. The width spans
    /// the visible columns: washNum 3 gives 630.
    /// </summary>
    private void OnCheckClick(bool state)
    {
        for (int i = 0; i < pageNum; i++)
        {
            selectProList[i].gameObject.SetActive(selectArr[i].Selected);
            selectProList[i].width = EquipWashConfig.washNum * 210;
        }
    }

	/// <summary>
	/// Runs after the clicked button has toggled itself. If the locks counted before this click
	/// already reached washNum - 1, the button is forced back to unlocked. The alert shows only
	/// when this click had just selected it, which keeps the count from growing past washNum - 1.
	/// </summary>
	private void onLockCheck(GameObject gameObject)
	{
		if(lockList.Count >= EquipWashConfig.washNum - 1)
		{
			CustomInlayButton lockBtn = gameObject.GetComponent<CustomInlayButton>();
			if(lockBtn.Selected)
				OperateAlert.getInstance().show(string.Format(LanUtil.getValue("100540"),EquipWashConfig.washNum - 1));
			lockBtn.showNormalState();
            lockBtn.Selected = false;
		}

		// Rebuilt from every button. lockStatus must already hold at least lockArr.Count entries,
		// because indexing a List<bool> does not grow it.
		lockList = new List<int>();
		for(int i = 0 ; i < lockArr.Count ;i++)
		{
			EquipWashConfig.lockStatus[i] = lockArr[i].Selected;
			if(lockArr[i].Selected)
			{
				lockList.Add(i+1);
				cellBgList[i].spriteName = "itemSelect";
			}
			else
			{
                cellBgList[i].spriteName = "defaultBaseboard6";
			}
		}

		// Lock material depends on lockList, so costs are recomputed before other listeners hear
		// of the change.
		updateMaterial();
		AppFacade.getInstance().SendNotification("washlockNoti");
	}

	private void OnLockPress(GameObject go, bool state)
	{
		CustomInlayButton cib = go.GetComponent<CustomInlayButton>();
		cib.Selected = cib.Selected;
	}


	/// <summary>
	/// Stores the choice under "volumeWashEquip", which setUI, checkMaterial and sendWashNoti read
	/// back. The gold cost label shows only while auto-use is on.
	/// </summary>
	private void onBoxState(bool state)
	{
        NoMoreTipsWindow.tipsDic2["volumeWashEquip"] = autoUseBox.Selected;
		if(autoUseBox.Selected)
		{
			moneylabel.gameObject.SetActive(true);
		}
		else
		{
			moneylabel.gameObject.SetActive(false);
		}

	}


	public void showWindow()
	{
		show();
	}



	/// <summary>
	/// data must hold "item" as an EquipVO and "luckValue" as a boxed int; unboxing any other type
	/// throws InvalidCastException.
	/// </summary>
	public void setData(Hashtable data)
	{
		currData 						= data;
		currentVo 						= data["item"] as EquipVO;
        luckValue                       = (int)data["luckValue"];

        // Column count is color - 1, capped at 4: color 3 gives 2, color 5 gives 4, and color 6 or
        // more also gives 4.
        EquipWashConfig.washNum          = currentVo.color - 1;
        if (currentVo.color >= 6)
            EquipWashConfig.washNum = 4;

		// setUI is run by name 0.1 s later; when the window is hidden, nothing is drawn here.
		if(isShow)
		{
			Invoke("setUI",0.1f);
		}

	}

    private void setUI()
    {
        for (int i = 0 ; i < lockArr.Count ;i++)
        {
            // Hides columns at or beyond washNum across all per-column widgets.
            lockArr[i].gameObject.SetActive(i < EquipWashConfig.washNum);
            currProArr[i].gameObject.SetActive(i < EquipWashConfig.washNum);
            washProArr[i].gameObject.SetActive(i < EquipWashConfig.washNum);
            cellBgList[i].gameObject.SetActive(i < EquipWashConfig.washNum);
            proBgLis[i].gameObject.SetActive(i < EquipWashConfig.washNum); 
            
        }
        if(currentVo.washInfo != null)
        {

            // Fills at most washNum current labels; an attribute with currPro 0 leaves its label
            // blank.
            int currPonit = currentVo.washInfo.currWashInfo.Count;
            for(int j = 0 ;j < currPonit ; j++)
            {

                if (j > EquipWashConfig.washNum - 1)
                    break;
                
                currProArr[j].text =  "";
                if (currentVo.washInfo.currWashInfo[j].currPro > 0)
                {
                    currProArr[j].color = ToolUtil.getPropsColor(currentVo.washInfo.currWashInfo[j].color);
                    currProArr[j].text = IntensifyUtil.switchProStringToName(currentVo.washInfo.currWashInfo[j].attribute_type) + ": +" + currentVo.washInfo.currWashInfo[j].currPro;
                }
            }

        }
        // Clears the row selection and every result label first, so rows missing from washPro stay
        // empty.
        resetSelected();
        for (int c = 0 ; c < washListArr.Count ;c++)
        {
            List<UILabel> labArr = washListArr[c];
            for (int f = 0; f < labArr.Count; f++)
            {
                labArr[f].text = "";
            }
        }
        // Row k of washPro fills washListArr[k], so the list must hold at most pageNum entries.
        List<Proto.ProtoEquipPolishStruct> washList = currData["washPro"] as List<Proto.ProtoEquipPolishStruct>;

        if (washList != null)
        {
            for (int k = 0; k < washList.Count; k++)
            {
                Proto.ProtoEquipPolishStruct pro = washList[k];
                for (int m = 0; m < pro.equip_polish_info.Count; m++)
                {
                    if (m > EquipWashConfig.washNum - 1)
                        break;
                    washListArr[k][m].color = ToolUtil.getPropsColor(pro.equip_polish_info[m].color);
                    washListArr[k][m].text = IntensifyUtil.switchProStringToName(pro.equip_polish_info[m].attr_type) + ": +" + pro.equip_polish_info[m].cur_value;
                }
            }
        }


        // refreshLock at 0.2 s restores lock display and lockList; SetLockEnable at 0.25 s then
        // disables locks for an unwashed item.
        Invoke("refreshLock",0.2f);
		Invoke("SetLockEnable",0.25f);

        bool tempBool = true;
        if (!NoMoreTipsWindow.tipsDic2.TryGetValue("volumeWashEquip", out tempBool))
        {
            autoUseBox.Selected = tempBool;
        }
        // The bar is clamped to batchValue but the text shows the raw value: luck 12000 of 10000
        // shows a full bar and "12000/10000".
        expBar.setMax(EquipWashConfig.batchValue);
        expBar.setValue(Math.Min(luckValue, EquipWashConfig.batchValue));
        expBar.setText(luckValue + "/" + EquipWashConfig.batchValue);
        expBar.gameObject.SetActive(true);

        // At or above batchValue the wash button is disabled and an alert is shown; otherwise it
        // is re-enabled.
        if (luckValue >= EquipWashConfig.batchValue)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100538"));
            volumeWashBtn.enable  = false;
        }
        else
        {
            volumeWashBtn.enable = true;
        }

        updateMaterial();
    }

	/// <summary>
	/// Touches only the first washNum buttons, and only when the item reports no previous wash.
	/// </summary>
	private void SetLockEnable()
	{
		for(int i = 0; i < EquipWashConfig.washNum; i++)
		{
			if(!currentVo.isWashed())
				lockArr[i].showDisableState();
		}

	}
    
    
	/// <summary>
	/// Computes the cost text, isEnough and itemCost for one 8-row batch. cost_item.&lt;color -
	/// EquipWashConfig.color&gt; is read as [id, count]. For example, count 3 with 10 in the bag
	/// needs 24, leaving 14 short and adding 14 × goldPrice. Returns early until setData has
	/// supplied an item.
	/// </summary>
	public void updateMaterial()
	{
		
        if (currentVo == null)
            return; 
        materialText.text = "";
        int count = 0;
        itemCost = 0;
        string materialID = "";
        materialText.text += LanUtil.getValue(100661) + "：";
        List<object> itemList = JsonUtil.getMiniObject(objData, "cost_item." + (currentVo.color - EquipWashConfig.color)) as List<object>;
            
            materialID = JsonUtil.getInt(itemList,"0").ToString();
            count = JsonUtil.getInt(itemList,"1");
            count *= pageNum;
        
  
        PackInfoVO itemVO = PackListUtil.getInstance().getDragInfoVO(materialID);
        if (itemVO.counts >= count)
        {
            isEnough = true;
            itemRest = 0;
        }
        else
        {
            isEnough = false;
            itemRest = count - itemVO.counts;
        }
        itemCost += itemRest * MoreUtil.getVoById(materialID).goldPrice;


        materialText.text += ToolUtil.makeMaterialString(materialID, count, materialText, 2, true) + "  ";
        // Lock material needs lockList.Count × pageNum units, so 2 locks need 16. Its shortfall is
        // priced the same way and added.
        if (lockList.Count > 0)
        {
            count = 0;
            materialID = JsonUtil.getInt(objData, "cost_lock").ToString();
            PackInfoVO packVO = PackListUtil.getInstance().getDragInfoVO(materialID);
            count += lockList.Count * pageNum;
            if (packVO.counts >= count)
            {
                // isEnough keeps the main material result; itemRest holds the lock shortfall.
                itemRest = 0;
            }
            else
            {
                isEnough = false;
                itemRest = count - packVO.counts;
            }
        itemCost += itemRest * MoreUtil.getVoById(materialID).goldPrice;
            materialText.text += ToolUtil.makeMaterialString(materialID, count, materialText, 2, true);
        }
        moneylabel.setText(MoneyConfig.makeMoneyString(itemCost, 3, true, "563311"));
	}

	/// <summary>
	/// With auto-use off and material short, a tips popup appears unless "volumeWashEquip" is
	/// stored as true, in which case the wash is sent at once. Both short paths set isClickNoMore
	/// so the request asks for auto-buy.
	/// </summary>
	private void checkMaterial()
	{
		if(!autoUseBox.Selected && !isEnough)
		{
            bool tempBool = true;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("volumeWashEquip", out tempBool) || tempBool != true)
            {
                isClickNoMore = true;
                NoMoreTipsWindow.boxShow = true;
                // The message shows itemCost with currency name 3 from MONEY_TYPE_ARR. Confirming
                // it calls sendWashNoti.
                string msg = string.Format(LanUtil.getValue("100521"), itemCost, MoneyConfig.MONEY_TYPE_ARR[3]);
                NoMoreTipsWindow.showPopup("volumeWashEquip", msg, sendWashNoti, null, LanUtil.getValue("100522"), "");
            }
            else
            {
                isClickNoMore = true;
                sendWashNoti();
            }
		}
		else
		{
			isClickNoMore = false;
			sendWashNoti();
		}
	}

	/// <summary>
	/// The reverse of onLockCheck: pushes lockStatus into the buttons, rebuilds lockList and column
	/// sprites, then recomputes costs.
	/// </summary>
	public void refreshLock()
	{
        lockList = new List<int>();
        for (int i = 0; i < lockArr.Count; i++)
        {
            lockArr[i].Selected = EquipWashConfig.lockStatus[i];
            if (lockArr[i].Selected)
            {
                lockList.Add(i + 1);
                lockArr[i].showClickState();
                cellBgList[i].spriteName = "itemSelect";
            }
            else
            {
                lockArr[i].showNormalState();
                cellBgList[i].spriteName = "defaultBaseboard6";
            }
        }
		updateMaterial();
	}

	public void resetSelected()
	{
		for(int i = 0 ; i < selectArr.Count ; i++)
		{
			selectArr[i].Selected = false;
		}
	}

	private void onVolumeClick(GameObject gameObject)
	{
		checkMaterial();
	}



	/// <summary>
	/// Before saving, asks for confirmation if any visible unlocked column currently holds an
	/// attribute with color above 3. Columns missing from lockStatus or currWashInfo are skipped.
	/// </summary>
	private void onSaveClick(GameObject gameObject)
	{
		if(currentVo.washInfo != null)
		{
			for(int i = 0 ;i<EquipWashConfig.washNum;i++)
			{
				if(i > EquipWashConfig.lockStatus.Count - 1 || i > currentVo.washInfo.currWashInfo.Count - 1)
					continue;
				if(!EquipWashConfig.lockStatus[i] && currentVo.washInfo.currWashInfo[i].color > 3)
				{
					MyAlert.getInstance().showWindow(LanUtil.getValue(100596),sendSaveMsg,"");
					return;
				}
			}

		}
		sendSaveMsg();


	}

	/// <summary>
	/// index is the 0-based row of the first selected checkbox; with none selected, an alert is
	/// shown and nothing is sent. int.Parse throws FormatException if currentVo.id is not numeric.
	/// </summary>
	private void sendSaveMsg()
	{
		Hashtable ht = new Hashtable();
		ht.Add("id",int.Parse(currentVo.id));
		ht.Add("packIndex",currentVo.index);
		ht.Add("type",currentVo.packType);
		ht.Add("is_batch",1);
		ht.Add("lockList",lockList);

		bool isSelected = false;

		for(int i = 0 ; i < selectArr.Count ; i++)
		{
			if(selectArr[i].Selected)
			{
				ht.Add("index",i);
				isSelected = true;
				break;
			}
		}
		if(isSelected)
			AppFacade.getInstance().SendNotification("sEquipWashSave",ht);
		else
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100542"));
		}
	}

	private void onCancelBtnClick(GameObject gameObject)
    {
        destroy();
    }

    /// <summary>
    /// Builds the batch wash request; is_auto_buy is 1 if auto-use is checked or the player went
    /// past the shortage prompt.
    /// </summary>
    private void sendWashNoti()
    {

		Hashtable ht = new Hashtable();
		ht.Add("id",int.Parse(currentVo.id));
		ht.Add("type",currentVo.packType);
		ht.Add("index",currentVo.index);
		ht.Add("is_special",0);

		ht.Add("is_batch",1);


		ht.Add("is_auto_buy",Convert.ToInt32(autoUseBox.Selected || isClickNoMore));
		ht.Add("lockList",lockList);
        AppFacade.getInstance().SendNotification("sEquipWash",ht);

        
        // Resyncs the auto-use box with the stored tip choice after sending.
        bool tempBool = true;
        if (NoMoreTipsWindow.tipsDic2.TryGetValue("volumeWashEquip", out tempBool))
        {
            autoUseBox.Selected = tempBool;
        }
    }

	/// <summary>
	/// Adds the window to a new GameObject on the first call and returns that same component while
	/// instance stays set.
	/// </summary>
	public static	EquipVolumeWashWindow getInstance()
	{
		if( instance == null )
		{
			GameObject go;
			go 				= new GameObject();
			instance 		= go.AddComponent<EquipVolumeWashWindow>();
			go.name 		= "EquipVolumeWashWindow";
		}
		return instance;
	}
}//class
