/*
 * Builds a wing illusion screen and a popup of level attributes. wingIllusionWindow loads its
 * atlas, builds its widgets in InitUI, then asks for page data with the "sGetWingIllusion"
 * notification. setData takes that data, fills the level bar, splits the illusion list into pages
 * of four for the drag list and shows one wing model. Showing a model passes setEffect as the load
 * callback, which loads the attached effects in a coroutine and drops older models, and each
 * loaded path is recorded so it can be released later. Update lets the player spin the model by
 * dragging with mouse or touch, while wingLevelWindow is a lazily created singleton listing
 * current and next-level values of seven properties from the same "wing_illusion" config.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;
using System;

/**
 * 翅膀幻化主界面
 * */
public class wingIllusionWindow : Window {
    public static wingIllusionWindow instance;

	/// <summary>
	/// Shared by every instance and never written in this class; wingAttributeBtnClick passes it to
	/// the attribute panel as it is.
	/// </summary>
	public static Dictionary<int, int> wingPro = new Dictionary<int, int>();

    private UIAtlas atlas;

	private UILabel lblWingName; //名称
	private UILabel lblWingLvl; //等级
	
	private UILabel btnIllusionText; //幻化按钮文字
	private UISprite btnIllusion;  //幻化按钮
	
	private Button btnPageUp;
	private Button btnPageDown;
	
    private UIEffect wing;
	private AssemblyCSharp.DragList dragList;
	//页面数据
	private Proto.Proto51401904 data;
	/// <summary>
	/// Resource paths of the loaded model and its effects, released by cleanWingEffect.
	/// </summary>
	private List<string> wingCleanList = new List<string>();
	/// <summary>
	/// Model objects in creation order; cleanWing destroys all but the last, so only the newest
	/// model stays.
	/// </summary>
	private List<GameObject> wingList = new List<GameObject>();
	private Dictionary<string,object> config;
	private ProgressBar bar;
	//翅膀幻化ID
	private List<object> wingIllusionId;
	
	/// <summary>
	/// Static, so the shown and equipped ids outlive the window instance; the illusion button
	/// compares them to choose between equipping and removing.
	/// </summary>
	public static int currShowId;
	public static int currEquipId;
	
	/// <summary>
	/// Horizontal distance between pages in the drag list panel, used by pageTurn.
	/// </summary>
	private int pageWidth = 451;

	/// <summary>
	/// Replaced by setWingIllusionData with the number of four-item pages; before that the page
	/// buttons work with 10.
	/// </summary>
	private int maxPage = 10;
	private int page = 0;

    private GameObject showPop = null;

	private wingProPanel proPanel;

    protected override void OnStart()
    {
        instance = this;
		setSize (978, 510);
		base.bg.gameObject.SetActive (false);
		base.closeBtn.gameObject.SetActive (false);

		//加载资源
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("wingIllusion", "", "uiatlas").Replace("?", ""), this.InitUI);
        // The mediator is registered at once, while widgets and config come from InitUI after the
        // atlas load finishes; setData and refreshWingIllusionData use those widgets.
        AppFacade.getInstance().RegisterMediator(new WingIllusionMediator(this));

	
        
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
			
		base.closeBg.gameObject.SetActive (false);
        
	}
	
	private void InitUI(LoadParam param){
		atlas = param.uiatlas;

		base.pTitleLable.transform.localPosition = new Vector3 (480, 15, 0);
        
        // Loaded before any lookup; setData, setWingModel and setLabel all read keys from this
        // config.
        config = ConfigManager.getInstance().getMiniJson("wing_illusion");
		
		//装饰部分
		var bg = UICreate.createUISprite(content, "bg", 495, -276, null, atlas);
		bg.SetDimensions(1100, 575);
        
		var title = UICreate.createUISprite(content, "title", 483, 7, null, atlas);
		title.SetDimensions(350, 42);

		CustomInlayButton closeButton = UICreate.createCustomInlayButton(content, "X", "X", "X", "", 938, -23, null, "wingIllusion");
		closeButton.onClick = btnObj => {
			destroy();
		};

		closeButton.setDepth (10);
		
		var content1 = UICreate.createUISprite(content, "patternBg", 307, -215, null, atlas);
		content1.SetDimensions(576, 368);
		
		var rightBorder = UICreate.createUISprite(content, "bg2", 788, -233, null, atlas);
		rightBorder.SetDimensions(365, 400);
		
		var nameBg = UICreate.createUISprite(content, "TitleBG", 300, -58, null, atlas);
		nameBg.SetDimensions(234, 30);
		nameBg.depth = 1;
		
		//名称
		lblWingName = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblWingName.pivot = UIWidget.Pivot.Center;
        lblWingName.transform.localPosition = new Vector3 (300, -59);
        lblWingName.effectStyle = UILabel.Effect.None;
        lblWingName.depth = 2;
        lblWingName.name = "lblWingName";
		
		lblWingLvl = UICreate.createYellowLabel(content, "", 90, -490, 100, 30, 20);
        lblWingLvl.fontSize = 24;
		lblWingLvl.name = "lblWingLvl";
        lblWingLvl.effectStyle = UILabel.Effect.None;
        lblWingLvl.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblWingLvl.pivot = UIWidget.Pivot.Right;
		lblWingLvl.SetDimensions(70, 24); 
		lblWingLvl.transform.localPosition = new Vector3(90, -490, 0);
		
		UILabel lblExpPlusTips = UICreate.createYellowLabel(content, LanUtil.getValue(1121060), 36, -532, 100, 30, 20);
        lblExpPlusTips.effectStyle = UILabel.Effect.None;
        lblExpPlusTips.name = "lblExpPlusTips";
		
		//等级属性按钮
		CustomInlayButton lvlPropBtn = UICreate.createCustomInlayButton(content, "gradeAttribute", "Button_defaultImage", "click_Mask", "", 159, -440, onBtnClick, "MyUISettings", false);
        lvlPropBtn.setText(LanUtil.getValue(1121010), true);
        lvlPropBtn.setTextlabelColor(new Color(100/255.0f, 58/255.0f, 31/255.0f));
        lvlPropBtn.setTextEffect(UILabel.Effect.None);
        lvlPropBtn.setSize(120, 45);
		lvlPropBtn.name = "gradeAttributeBtn";
		lvlPropBtn.setDepth(5);
		
		//幻化属性按钮
		CustomInlayButton illusionPropBtn = UICreate.createCustomInlayButton(content, "wingAttribute", "Button_defaultImage", "click_Mask", "", 440, -440, onBtnClick, "MyUISettings", false);
        illusionPropBtn.setText(LanUtil.getValue(1121020), true);
        illusionPropBtn.setTextlabelColor(new Color(100/255.0f, 58/255.0f, 31/255.0f));
        illusionPropBtn.setTextEffect(UILabel.Effect.None);
        illusionPropBtn.setSize(120, 45);
		illusionPropBtn.name = "wingAttributeBtn";
		illusionPropBtn.setDepth(5);
		
		//幻化按钮
		btnIllusion = UICreate.createUISprite(content, "moneyBtn", 305, -350);
		btnIllusion.SetDimensions(152, 58);
		btnIllusion.depth = 5;
		btnIllusion.name = "btnIllusion";
		
		btnIllusionText = UICreate.createColorLabel(btnIllusion.gameObject, LanUtil.getValue(1121050), 0, 0, 100, 30, 20);
        btnIllusionText.name = "btnIllusionText";
		btnIllusionText.fontSize = 24;
		btnIllusionText.depth = 6;
        btnIllusionText.pivot = UIWidget.Pivot.Center;
        btnIllusionText.effectStyle = UILabel.Effect.Outline;
		btnIllusionText.effectColor = new Color(96/255.0f, 36/255.0f, 0/255.0f);
        btnIllusionText.transform.localPosition = new Vector3(0, 0, 0);

        // The sprite gets its own collider matching its 152x58 size so it receives clicks;
        // onBtnClick then dispatches on the name btnIllusion.
        BoxCollider btnIllusionCollider = btnIllusion.gameObject.AddComponent<BoxCollider>();
		btnIllusionCollider.size = new Vector3(152, 58);
		btnIllusionCollider.center = new Vector3(0, 0);
        UIEventListener.Get(btnIllusion.gameObject).onClick = this.onBtnClick;
		
		//左右翻页按钮
		btnPageUp = UICreate.createButton(content, LanUtil.getValue(110759), 706, -502, 125, 60, 24);
		btnPageUp.styleName = "Button4";
		btnPageUp.setSize(120, 60);
		btnPageUp.name = "btnPageUp";
		btnPageUp.changeLabelColor(Color.white);
		btnPageUp.effectStyle(UILabel.Effect.Outline, new Color(96/255.0f, 36/255.0f, 0/255.0f, 1.0f));
		btnPageUp.setDepth(5);
		btnPageUp.onClick = onBtnClick;
		
		btnPageDown = UICreate.createButton(content, LanUtil.getValue(110760), 878, -502, 125, 60, 24);
		btnPageDown.styleName = "Button4";
		btnPageDown.setSize(120, 60);
		btnPageDown.changeLabelColor(Color.white);
        btnPageDown.effectStyle(UILabel.Effect.Outline, new Color(96 / 255.0f, 36 / 255.0f, 0 / 255.0f, 1.0f));
		btnPageDown.name = "btnPageDown";
		btnPageDown.setDepth(5);
        btnPageDown.onClick = this.onBtnClick;
		
		bar = UICreate.createProgressBar(content);
		bar.name = "bar";
		bar.setLocation(95, -488);
		bar.setSize(470, 30);
		bar.setDepth(2);
		bar.styleName = "ProgressBarGreen";
		bar.setText("");

        dragList = new DragList(content, new Vector4(-64, 23, 346, 388), DragList.Vertical, "dragList");
        dragList.setCell<wingIllusionListPage>(398, 450, 1, 1);
        dragList.setLocation(850, -263, -1);
        dragList.setBarVisible(false);
        dragList.depth = this.getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;
        // After a scroll, pageAdjust snaps the panel back to the page held in the page field.
        dragList.pageScrollCallBack = this.pageAdjust;

        UILabel returnWingLbl = UICreate.createLabel(content, LanUtil.getValue(1121030), 480, -532, 100, 30, 20);
        returnWingLbl.name = "returnWing";
        returnWingLbl.effectStyle = UILabel.Effect.None;
        BoxCollider returnWingLblol = returnWingLbl.gameObject.AddComponent<BoxCollider>();
        returnWingLblol.size = new Vector3(100, 30);
        returnWingLblol.center = new Vector3(30, 0);
        UIEventListener.Get(returnWingLblol.gameObject).onClick = (btnObj) =>
        {
            //打开翅膀界面
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingWindow", 0, ModuleParam.ACTION_AUTO));
            //把本界面缓存显示调真
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingIllusion", -1, ModuleParam.ACTION_AUTO));
        };

		wingIllusionId = JsonUtil.getMiniObject(config, "illusion_wing_id") as List<object>; 
		// With page 0 and the starting maxPage of 10, this disables the up button and enables the
		// down button.
		setBtnGray();

		// Sent last, once every widget and config list that setData uses exists.
		AppFacade.getInstance().SendNotification("sGetWingIllusion");
	}

    /**
     * 分页调整
     * */
    private void pageAdjust(int pageNow, bool isDiff = true)
    {
        // pageNow is only logged; the panel is sent back to the stored page, so the page changes
        // only through the page buttons.
        DebugManager.Log("pageNow:" + pageNow);
        pageTurn(page);
    }

    /**
     * 改变页码
     * */
    private void pageTurn(int page){
        // Shows a notice when asked for a page outside 0..maxPage-1, then clamps. Example: with
        // maxPage 3, pageTurn(3) alerts and stays on page 2.
        if (page < 0) OperateAlert.getInstance().show(LanUtil.getValue(110763));
        else if (page > maxPage - 1) OperateAlert.getInstance().show(LanUtil.getValue(110764));
        this.page = Mathf.Clamp(page, 0, maxPage - 1);
        // Springs the panel so page p sits in view at x = -p*451; page 2 moves it to -902.
        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(-this.page * pageWidth, 0, -1), 15);
	}

	/**
	 * 点击按钮事件
	 * */
	private void onBtnClick(GameObject go){
        switch (go.name)
        {
            case "btnIllusion":
                // When the shown wing is not the equipped one, ask to equip it; otherwise ask for
                // removal and reset the equipped id and button text right away.
                if (currEquipId != currShowId)
                {
                    AppFacade.getInstance().SendNotification("sSelectWingIllusion", currShowId);
                }
                else
                {
                    AppFacade.getInstance().SendNotification("sRelieveWingIllusion");
                    currEquipId = 0;
                    btnIllusionText.text = LanUtil.getValue(1121050);
                }
                break;
            case "btnPageUp":
                // Values outside the range are allowed here because pageTurn alerts and clamps
                // them.
                this.page = (this.page) - 1;
                this.pageTurn(this.page);
                break;
            case "btnPageDown":
                this.page = (this.page) + 1;
                this.pageTurn(this.page);
                break;
            case "gradeAttributeBtn":
                // Passes data.curr_lvl, the level stored by setData.
                wingLevelWindow.getInstance().showWindow(data.curr_lvl);
                break;
            case "wingAttributeBtn":
                wingAttributeBtnClick();
                break;
        }
		// Runs after every click so the enabled state of the page buttons follows the clamped
		// page.
		setBtnGray();
	}

	private void wingAttributeBtnClick(){
		// Each click creates a new panel object under this window, filled from wingPro with a
		// language title.
		GameObject tip = new GameObject();
		proPanel = tip.AddComponent<wingProPanel>() ;
		tip.name = "wingProPanel";
		tip.layer = gameObject.layer;
		tip.transform.parent = gameObject.transform;
		
		proPanel.gameObject.transform.localPosition = new Vector3(315, -311, -500);
		proPanel.setLabel(wingPro,LanUtil.getValue (1121080));
	}

	private void setBtnGray(){
		// Up is enabled only above page 0 and down only below the last page; with a single page
		// both are off.
		btnPageUp.enable = this.page > 0;
		btnPageDown.enable = this.page < maxPage - 1;
	}
	
	public override void destroy () {
        // Releases the mediator, every recorded model and effect path, the new-illusion popup and
        // the atlas, then clears the static instance before the base teardown.
        AppFacade.getInstance().RemoveMediator("WingIllusionMediator");
        cleanWingEffect();
		if(wingIllusionNewGet.instance != null)wingIllusionNewGet.getInstance().destroy();
        
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("wingIllusion", "uiatlas"));

        LoadManager.UnloadUnusedAssets();
		instance = null;
		base.destroy ();
    }

    private void cleanWingEffect()
    {
        for (int i = 0; i < wingCleanList.Count; i++)
        {
            LoadManager.getInstance().removeResource(wingCleanList[i]);
        }
        wingCleanList.Clear();
    }

	internal void setData(Proto.Proto51401904 data) {
		this.data = data;
		// The required experience is the illusionLevel entry at index curr_lvl. Example: curr_lvl
		// 2 with entries [100, 200, 400] gives max 400, shown as curr_exp/400.
		lblWingLvl.text = LanUtil.getValue(1121040) + data.curr_lvl;
		currEquipId = data.id;
		List<object> level = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        long max = Convert.ToInt64(level[data.curr_lvl]);
		bar.setMax(max);
		bar.setValue(data.curr_exp);
		bar.setText(data.curr_exp + "/" + max);
		
		// Rebuilds the pages, which also sets maxPage, before a model is chosen.
		setWingIllusionData();
        // Order of choice: the newly obtained illusion (first_id), then the equipped one if it is
        // listed in illusion_wing_id, then the first unlocked entry, then the first entry.
        int showId = data.first_id;

        // List.Contains compares boxed values with Equals, so the id is cast to long to match
        // entries stored as long.
        if (showId == 0 && wingIllusionId.Contains((long)data.id)) showId = currEquipId = data.id;
        else if (showId == 0)
        {
            for (int i = 0; i < data.illusion_list.Count; i++)
            {
                if (data.illusion_list[i].unlock)
                {
                    showId = data.illusion_list[i].id;
                    break;
                }
            }
        }
        if (showId == 0) showId = data.illusion_list[0].id;
		setWingModel(showId);
		//第一次获得翅膀幻化
        if (data.first_id != 0)
        {
            // A nonzero first_id also opens the new-illusion popup, which destroy closes if it is
            // still open.
            wingIllusionNewGet.getInstance().showWindow(data.first_id);
        }
	}
	
	private void setWingIllusionData(){
		List<object> illusionList = new List<object>();
        List<Proto.ProtoAIllusion> single = new List<Proto.ProtoAIllusion>();
		// Groups entries four per page: 10 entries give pages of 4, 4 and 2, and maxPage 3.
		for (int i = 0; i < data.illusion_list.Count; i++) {
			single.Add(data.illusion_list[i]);
			if ((i + 1) % 4 == 0) {
				illusionList.Add(single);
				single = new List<Proto.ProtoAIllusion>();
			}
		}

		if (single.Count > 0)
			illusionList.Add(single);

		dragList.setListData(illusionList);
		maxPage = illusionList.Count;
    }

    public void setWingModel(int id)
    {
        // Skips the rebuild when the current effect's name already equals the id text.
        if (wing != null && wing.name == id.ToString()) return;

        //设置翅膀模型和信息
        setLabel(id);
        
        string path;

		// Config keys are the id followed by a field, such as "5.srcId" for id 5.
		string srcId = JsonUtil.getString(config, id.ToString() + ".srcId");
		
		path = UrlManager.ModelPath(srcId,"roles");
        
        // Set before the load so the setEffect callback reads the effect list of this id.
        currShowId = id;
        wing = UICreate.createEffect(content, path, 0, 0, 0, setEffect);
        wingList.Add(wing.gameObject);
        // Recorded so cleanWingEffect or destroy can release the model resource.
        wingCleanList.Add(path);

        // Position and rotation come from the per-id config values posX to posZ and angleX to
        // angleZ.
        wing.transform.localPosition = new Vector3(JsonUtil.getInt(config, id + ".posX"), JsonUtil.getInt(config, id + ".posY"), JsonUtil.getInt(config, id + ".posZ"));
        wing.transform.eulerAngles = new Vector3(JsonUtil.getInt(config, id + ".angleX"), JsonUtil.getInt(config, id + ".angleY"), JsonUtil.getInt(config, id + ".angleZ"));
    }

	private void setLabel(int id){
		lblWingName.text = JsonUtil.getString(config, id + ".name");
		// One button text for the equipped id and another for any other id.
		if (currEquipId != id)
			btnIllusionText.text = LanUtil.getValue(1121050);
		else
            btnIllusionText.text = LanUtil.getValue(1121090);
	}
	
	private void setEffect(){
		// Releases and forgets every path recorded so far before the new effect paths are
		// recorded.
		cleanWingEffect ();
		// Each entry is a two-item list: the effect name, then the name of the child transform to
		// attach it to.
		List<object> effectList = JsonUtil.getMiniObject(config, currShowId + ".effectAndPoint") as List<object>;
		StartCoroutine(loadEffect(effectList));
	}
    
    private void cleanWing() {
        // Keeps only the last model in wingList. Example: with three entries, the first two are
        // destroyed.
        while (wingList.Count > 1) {
            Object.Destroy(wingList[0]);
            wingList.RemoveAt(0);
        }
    }

    private IEnumerator loadEffect(List<object> effectList) 
    {
        // Waits until the end of the frame, then drops older models so only the newest one
        // remains.
        yield return new WaitForEndOfFrame();
        cleanWing();
		for(int i = 0; i < effectList.Count; i ++){
			// Effects are added one per frame end.
			yield return new WaitForEndOfFrame();
		    var data = effectList[i] as List<object>;
		    var point = data[1].ToString();
		    // Effect files are named GUI_ plus the config name, under effects/wingEffect.
		    var effectPath = UrlManager.ModelPath("GUI_" + data[0], "effects/wingEffect");
            // Stops if the model or its loaded content is gone while waiting.
            if (wing == null || wing.content == null)
            {
                yield break;
            }
            var wingPoint = wing.content.transform.Find(point);
            // A missing attach point logs an error and ends the coroutine, so later effects in the
            // list are not loaded.
            if (wingPoint == null) {
                DebugManager.LogError(data[1] + " effect point is not found");
                yield break;
            }
            var wingEffect = UICreate.createEffect(wingPoint.gameObject, effectPath, 0, 0, 0, null);
            // Recorded so the next setEffect or destroy releases it.
            wingCleanList.Add(effectPath);
            wingEffect.transform.localEulerAngles = Vector3.zero;
        }
	}
	
	/**
	 * 穿戴幻化
	 * */
	internal void setButton(int p) {
		// Stores the equip result; the button text changes only when the equipped id is the one on
		// screen.
		currEquipId = p;
        if (currEquipId == currShowId) btnIllusionText.text = LanUtil.getValue(1121090);
	}

	/**
	 * 更新翅膀幻化数据
	 * */
	internal void refreshWingIllusionData(Proto.Proto80401306 msg)
	{
		// 更新列表中该幻化数据
		for (int i = 0 ; i < data.illusion_list.Count; i++) {
			// Updates timer, type and unlock on the matching entry; if no entry matches, the list
			// stays unchanged.
			if (data.illusion_list[i].id == msg.id) {
				Proto.ProtoAIllusion info = data.illusion_list[i];
                info.last_sec = msg.last_sec;
                info.type = msg.type;
                info.unlock = msg.unlock;
                break;
			}
		}
		
		lblWingLvl.text = LanUtil.getValue(1121040) + msg.curr_lvl;
		List<object> level = JsonUtil.getMiniObject(config, "illusionLevel") as List<object>;
        // Same bar calculation as setData, using the level and experience from the message.
        long max = Convert.ToInt64(level[msg.curr_lvl]);
		bar.setMax(max);
		bar.setValue(msg.curr_exp);
		bar.setText(msg.curr_exp + "/" + max);
		
		// Refreshes the name and button text for the wing on screen, since the equipped state may
		// have changed.
		setLabel(currShowId);
		//		wing翅膀幻化数据
		setWingIllusionData();
	}

    void RayHit()
    {
        // Gives the model a 200-unit collider raised 50 on y the first time it is tested, so the
        // ray can hit it.
        if (wing == null) return;
		if(
           (wing.gameObject.GetComponent<BoxCollider>() == null))
        {

            wing.gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 200, 200);
            wing.gameObject.transform.GetComponent<BoxCollider>().center = new Vector3(0, 50, 0);
        }
        
        RaycastHit hitInfo = new RaycastHit();
        // A hit counts only within 100 units and only when the collider's object has the model's
        // name.
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hitInfo, 100) && hitInfo.collider.gameObject.name == wing.name)
        {
            isHitMounter = true;
            rotationObj = hitInfo.collider.gameObject;

        }
        else
        {
            isHitMounter = false;
        }
        
    }


    private bool isHitMounter = false;

    private GameObject rotationObj;

    private Touch tTouch;

    private float newx;



    /// <summary>
    /// Mouse and touch both start a drag with RayHit. While the drag lasts, each frame turns the
    /// model 5 degrees about its local up axis by the sign of horizontal movement, whatever the
    /// distance. Moving the mouse left turns +5, while moving a touch left turns -5.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RayHit();
        }
        if (isHitMounter)
        {
            if (Input.GetMouseButton(0))
            {

                if (Input.GetAxis("Mouse X") < 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, 5, Space.Self);
                }
                if (Input.GetAxis("Mouse X") > 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, -5, Space.Self);
                }
            }
         }
		if (Input.touchCount > 0)
		{
			tTouch = Input.GetTouch(0);
			if (tTouch.phase == TouchPhase.Began)
			{
				RayHit();
			}
			if (isHitMounter)
			{
				//already selected an object & started draging
				if (tTouch.phase == TouchPhase.Moved)
				{
					newx = tTouch.deltaPosition.x;
					if (newx < 0)
					{
						rotationObj.transform.Rotate(Vector3.up, -5, Space.Self);
					}
					else if (newx > 0)
					{
						rotationObj.transform.Rotate(Vector3.up, 5, Space.Self);
					}
				}
			}
		}
    }
}

/// <summary>
/// Popup listing seven properties at the current level and the next. getInstance creates it once,
/// and showWindow sets the level before calling show.
/// </summary>
public class wingLevelWindow : Window {
	private static wingLevelWindow instance;
	
	private UILabel lblNext;
	
	/// <summary>
	/// Highest level; at this level the next column repeats the current value.
	/// </summary>
	private int maxLevel = 8;
	
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<UILabel> nowPropList = new List<UILabel>();
	private List<UILabel> nextPropList = new List<UILabel>();
	
	private int level;
	
	/// <summary>
	/// Config names of the seven properties, in the same order as the language keys 110714 to
	/// 110720 used for the row labels.
	/// </summary>
	private List<string> propNameList = new List<string>() { "blood", "attack", "defence", "crit", "hit",
		"avoid", "toughness"};

	protected override void OnStart() {
		initUI();
		// setData runs right after initUI because it appends to the labels built there; it reads
		// the level that showWindow set.
		setData();
		z = -400;
        updateReaderQ(3410);
	}

	private void initUI() {
        setSize(422, 421);
		setBGStyle("cellbg1");

		var contentbg = UICreate.createUISprite(content, "defaultBaseboard10", 210, -170);
		contentbg.SetDimensions(395, 366);
		
		var lblTitle = UICreate.createLabel(content, LanUtil.getValue(1121070),  174, 28, 100, 30, 20);
		lblTitle.fontSize = 24;
		lblTitle.depth = 2;
		lblTitle.effectStyle = UILabel.Effect.Outline;
		lblTitle.name = "lblTitle";
		lblTitle.applyGradient = true;
		lblTitle.gradientTop = Color.white;
		lblTitle.gradientBottom = new Color32(204, 150, 6, 255);
		
		var contentbg2 = UICreate.createUISprite(content, "defaultBaseboard6", 210, -187);
		contentbg2.SetDimensions(374, 314);
		contentbg2.depth = 1;

        // Seven rows 45 units apart, each with an arrow image, a current-value label and a
        // next-value label; six divider lines go between them.
        for (var i = 0; i < 7; ++i)
        {
            var bg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("sworn", "arrow", "uiatlas"), 226, -49 - 45 * i, 1, 1);
            bg.depth = 2;
            cleanList.Add(bg);

            var nowProp = UICreate.createLabel(content, LanUtil.getValue(110714 + i), i == 7 ? 35 : 67, -49 - 45 * i, 100, 30, 20);
            nowProp.name = "lblNowProp" + i;
            nowProp.effectStyle = UILabel.Effect.None;
            nowProp.depth = 2;
            nowPropList.Add(nowProp);

            var nextProp = UICreate.createLabel(content, "", 284, -49 - 45 * i, 100, 30, 20);
            nextProp.name = "lblNextProp" + i;
            nextProp.effectStyle = UILabel.Effect.None;
            nextProp.depth = 2;
			nextProp.color = Color.green;
            nextPropList.Add(nextProp);

            if (i < 6)
            {
                var cutoff = UICreate.createUISprite(content, "cutoffRule2", 209, -68 - 45.6f * i);
                cutoff.depth = 2;
                cutoff.SetDimensions(350, 3);
            }
        }
		
		var titleSprite = UICreate.createUISprite(content, "titleBg1", 210,  -10);
		titleSprite.SetDimensions(380, 33);
		titleSprite.depth = 1;
		
		var lblNowSprite = UICreate.createLabel(content, LanUtil.getValue(110712), 96, -11, 100, 30, 20);
		lblNowSprite.name = "lblNow";
		lblNowSprite.effectStyle = UILabel.Effect.None;
		lblNowSprite.depth = 2;
		
		lblNext = UICreate.createLabel(content, LanUtil.getValue(110713), 284, -11, 100, 30, 20);
		lblNext.name = "lblNext";
		lblNext.effectStyle = UILabel.Effect.None;
		lblNext.depth = 2;
	}

	private void setData() {
		for (int i = 0; i < nowPropList.Count; i++) {
			int prop = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("wing_illusion"), "wing_illusion_prop." + propNameList[i] + "." + level);
            // The value is appended to the property name text that initUI put in the label.
            nowPropList[i].text = nowPropList[i].text + prop;

            // Example: at level 3 the attack row reads keys wing_illusion_prop.attack.3 and .4; at
            // level 8 both columns read .8.
            int nextLevel = level < maxLevel ? level + 1 : level;
            prop = JsonUtil.getInt(ConfigManager.getInstance().getMiniJson("wing_illusion"), "wing_illusion_prop." + propNameList[i] + "." + nextLevel);
			nextPropList[i].text = prop.ToString();
		}
	}

	public override void destroy() {
		// The arrow images are released here.
		foreach (var arrow in cleanList) {
			arrow.Clean();
		}
		cleanList.Clear();
		base.destroy();
    }

    #region static function

    public void showWindow(int level)
    {
        this.level = level;
        show();
    }

    /// <summary>
    /// Creates the singleton on a new GameObject the first time; later calls reuse it while
    /// instance is set.
    /// </summary>
    public static wingLevelWindow getInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject();
            instance = obj.AddComponent<wingLevelWindow>();
            obj.name = "wingLevelWindow";
        }

        return instance;
    }

    #endregion
}
