/*
 * Builds and fills an item tooltip panel for a wing look, made of text labels, an icon,
 * separators, backgrounds and a 3D wing model with attached effects that the user can spin. Start
 * calls initComponet, which creates the widgets and then replays any setDatas call that arrived
 * earlier, using tempData, flawin and isWaiting to pass it along. setDatas places widgets from top
 * to bottom by lowering containMAXHeight, loads the model through setWingModel and reports the
 * final height to the ItemDetailWindow. setEffect runs once the model loads and starts loadEffect,
 * while Update picks the model through RayHit and rotates it during a drag.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class WingIllusionItem : BasePanel
{
    /// <summary>
    /// Set true at the end of initComponet; until then setDatas only stores its arguments.
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// True when setDatas ran before initComponet; initComponet then repeats that call with
    /// tempData and flawin.
    /// </summary>
    private bool isWaiting = false;
    #region 全局UI 组件
    private UILabel itemNameText;
    private UILabel itemLvlText;
    private UILabel itemBindText;
    private UILabel itemDesText;
    private UILabel itemPriceText;
    private UILabel itemlistDes;
    private UILabel itemProText;
    private ToolImage itemImage;
    private UISprite Background;
    private UISprite titleBg;
    private UISprite bg;
    private UISprite moneySprite;    //售价金币图标
    private UISprite separatorSprite1; //分割线1
    private UISprite separatorSprite2;  //分割线2
    private UISprite separatorSprite3;  //分割线3

    #endregion

    #region 全局变量
    private int thisID;
    GameObject go;
    GameObject petModel;
    List<object> giftList;
    Camera camera = null;
    /// <summary>
    /// Holds the data of a deferred setDatas call and is cleared once that data is shown.
    /// </summary>
    private ToolVO tempData = null;
    ItemDetailWindow flawin;
    /// <summary>
    /// The loaded wing model. loadEffect attaches effects under it, and RayHit tests presses
    /// against it.
    /// </summary>
    UIEffect WingModel;

    /// <summary>
    /// True while the last press or touch start hit the wing model; Update rotates only while it is
    /// set.
    /// </summary>
    private bool isHitMounter = false;
    #endregion


    /// <summary>
    /// Running y position for the layout, which grows more negative going down. setDatas lowers it
    /// without resetting it first, dispose sets it to -110, and getHeight returns its absolute
    /// value.
    /// </summary>
    public int containMAXHeight = -143;
    /// <summary>
    /// The y of the model slot, saved just before setWingModel places the model there.
    /// </summary>
    private int tempHeight = 0;
    private string modelName = "";
    /// <summary>
    /// Widgets are built when Unity calls Start, so a setDatas call made earlier has to wait.
    /// </summary>
    void Start()
    {
        initComponet();
    }

    public void initComponet()
    {
        // The panel sits at local x -2000, and the camera below is a child offset from that point.
        gameObject.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        // RayHit uses this camera to turn the pointer position into a ray. Depth clear flags keep
        // what earlier cameras drew, depth 1 draws after lower-depth cameras, and culling mask 1
        // limits it to layer 0.
        camera = UICreate.create<Camera>(gameObject, 175f, -287f, -1000f);
        camera.clearFlags = CameraClearFlags.Depth;
        camera.cullingMask = 1;
        camera.orthographic = true;
        camera.depth = 1;
        camera.orthographicSize = 1;

        #region 创建子组件
        /* ****** 道具名字 ****** */
        itemNameText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.name = "itemNameText";
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(176f, -26f, 0f);

        /* ****** 等级 ****** */
        itemLvlText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.name = "itemLvlText";
        itemLvlText.pivot = UIWidget.Pivot.TopLeft;
        itemLvlText.transform.localPosition = new Vector3(111f, -58f, 0f);
        itemLvlText.spacingY = 4;

        /* ****** 绑定类型 ****** */
        itemBindText = UICreate.createLabel(gameObject, "", 111, -95, 100, 30, 20);
        itemBindText.name = "itemBindText";

        /* ****** 道具描述 ****** */
        itemDesText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemDesText.name = "itemDesText";
        itemDesText.pivot = UIWidget.Pivot.TopLeft;
        itemDesText.transform.localPosition = new Vector3(30f, -143f, 0f);
        itemDesText.SetDimensions(300, 100);
        itemDesText.spacingY = 4;
        // Text beyond 300 by 100 is clamped, and setDatas reads printedSize to move the layout
        // cursor down.
        itemDesText.overflowMethod = UILabel.Overflow.ClampContent;


        // Stats label, which setDatas places below the description and fills from equipDetail.
        itemProText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
        itemProText.name = "itemProText";
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.SetDimensions(300, 100);
        itemProText.spacingY = 4;
        itemProText.overflowMethod = UILabel.Overflow.ClampContent;

        // Output description label; setDatas replaces this starting text.
        itemlistDes = UICreate.createBlackLabel(gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
        itemlistDes.pivot = UIWidget.Pivot.TopLeft;
        itemlistDes.name = "itemlistDes";
        itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0f);
        itemlistDes.SetDimensions(180, 100);
        itemlistDes.spacingY = 7;
        itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
        itemlistDes.color = Color.white;


        /* ****** 图标 ****** */
        go = UICreate.createGameObject(gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(61, -93, -1);
        go.name = "items";
        itemImage.showItemCount = false;
        itemImage.enable = false;
        itemImage.setPackImageDepth(2);

        /* ****** 售价 ****** */
        itemPriceText = UICreate.createYellowLabel(gameObject, LanUtil.getValue(105501), 0, 0, 100, 30, 20);
        itemPriceText.name = "itemPriceText";
        itemPriceText.pivot = UIWidget.Pivot.Right;
        itemPriceText.transform.localPosition = new Vector3(0f, 0f, 0f);

        itemImage.showItemCount = false;
        /* ****** 售价指示icon ****** */
        moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f);
        // Stays hidden until setDatas finds a price above zero.
        moneySprite.gameObject.SetActive(false);


        /* ****** 底板背景 ****** */
        Background = UICreate.createUISprite(gameObject, "cellbg1", 0, 0);
        Background.pivot = UIWidget.Pivot.TopLeft;
        // Depth -1 keeps the outer background behind the other widgets.
        Background.depth = -1;
        Background.transform.localPosition = new Vector3(0, 0);

        /* ****** 标题背景 ****** */
        titleBg = UICreate.createUISprite(gameObject, "titleBg8", 176, -26);
        titleBg.SetDimensions(277, 33);

        bg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, 0);
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.transform.localPosition = new Vector3(14, -47);

        /* ****** 分割线1 ****** */
        separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        separatorSprite1.transform.localPosition = new Vector3(175f, -138f, 0f);
        separatorSprite1.SetDimensions(300, 3);
        separatorSprite1.depth = 1;
        separatorSprite1.name = "separatorSprite1";

        /* ****** 分割线2 ****** */
        separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.depth = 1;
        separatorSprite2.name = "separatorSprite2";

        /* ****** 分割线3 ****** */
        separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        separatorSprite3.SetDimensions(300, 3);
        separatorSprite3.depth = 1;
        separatorSprite3.name = "separatorSprite3";

        #endregion

        // The flag is set before replaying a deferred setDatas call, because setDatas checks it.
        isCreate = true;

        if (this.isWaiting)
        {
            this.isWaiting = false;
            this.setDatas(this.tempData, this.flawin);
        }
    }
    /// <summary>
	/// 初始化数据（用于刷新时全部调用)
	/// </summary>
	/// <param name="data"></param>
	/// <param name="fw"></param>
    public void setDatas(ToolVO data, ItemDetailWindow fw)
    {
        // Null data is ignored, which leaves the display and any deferred call unchanged.
        if (data == null)
        {
            return;
        }
        tempData = data;
        flawin = fw;

        // Before initComponet has run, the arguments are stored and initComponet calls this again
        // with them.
        if (!isCreate)
        {
            isWaiting = true; ;
        }
        else
        {

            // Clearing tempData here leaves nothing for initComponet to replay later.
            tempData = null;
            /* ****** 道具名字 ****** */
            this.itemNameText.text = ToolUtil.getPromptWinItemNameColor(data);
            /* ****** 等级 ****** */
            this.itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
            // Levels above 1000 are split for the format text, so use_lvl 2005 passes 2 and 5.
            if (data.use_lvl > 1000)
            {
                this.itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), data.use_lvl / 1000, data.use_lvl % 1000);
            }

            // 绑定类型
            this.itemBindText.text = ToolUtil.BIND_TYPE_ARR[data.bind];

            // 道具描述
            this.itemDesText.text = data.des;

            // A positive sysPrice shows the amount and picks the coin sprite by money type, so
            // sellMoneyType 2 selects money_2. Otherwise another fixed text is shown.
            if (data.sysPrice > 0)
            {
                // 道具价格
                this.itemPriceText.text = LanUtil.getValue(105501) + "   " + data.sysPrice;
                this.moneySprite.spriteName = "money_" + data.sellMoneyType;
            }
            else
            {
                // 道具价格
                this.itemPriceText.text = LanUtil.getValue(105502);
            }


            this.itemImage.Value = data;

            // Layout starts at the description's y of -143. A description 40 high moves the cursor
            // to -183, where the stats label goes.
            float itemDes = this.itemDesText.printedSize.y;
            this.containMAXHeight -= (int)(itemDes);

            //属性标题
            this.itemProText.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);
            this.itemProText.text = equipDetail(data);
            itemDes = this.itemProText.printedSize.y;
            // This subtracts (printed height - 20), so stats 60 high move the cursor down 40, from
            // -183 to -223.
            this.containMAXHeight -= (int)itemDes - 20;

            
            // 分割线3
            this.separatorSprite3.transform.localPosition = new Vector3(175f, this.containMAXHeight + 0.5f, 0f);

            // Reserves 176 below the separator. The model is anchored at the new cursor, and a
            // further 70 is left below it before the output description.
            this.containMAXHeight -= 176;
            // The item's model key in the pack config becomes the key into the wing_illusion
            // config.
            modelName = JsonUtil.getString(PackConfig.getConfig(), data.id + ".model");
            tempHeight = containMAXHeight;
            setWingModel(modelName);
            this.containMAXHeight -= 70;
            // 简易描述
            this.itemlistDes.text = HtmlUtil.Color(LanUtil.getValue(100584) + data.outputDes, HtmlUtil.black);
            this.itemlistDes.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);

            // Adds a HreflLabel component to the output label on each call.
            this.itemlistDes.gameObject.AddComponent<HreflLabel>();
            itemDes = this.itemlistDes.printedSize.y;
            // Moves past the output text plus a gap of 10; the second separator is drawn 5 above
            // the cursor.
            this.containMAXHeight -= (int)itemDes + 10;
            // 分割线2
            this.separatorSprite2.transform.localPosition = new Vector3(175f, this.containMAXHeight + 5, 0f);

            this.containMAXHeight -= 20;

            // The price label is pivoted on its right edge at x 203, 10 above the cursor.
            this.itemPriceText.transform.localPosition = new Vector3(203f, this.containMAXHeight + 10, 0f);
            if (data.sysPrice > 0)
            {
                // Puts the coin left of the price by the label's scaled width, so a label 100 wide
                // gives x 203 - 100 + 63 = 166.
                itemDes = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x * itemPriceText.transform.localScale.x;
                this.moneySprite.transform.localPosition = new Vector3(this.itemPriceText.transform.localPosition.x - itemDes + 63f, this.containMAXHeight + 11, 0f);

                this.moneySprite.gameObject.SetActive(true);
            }
            else
            {
                this.moneySprite.gameObject.SetActive(false);
            }
            this.containMAXHeight -= 15;
            // The final cursor sets all the heights: at -520 the window gets 520, Background 530
            // and bg 465.
            fw.setBGsize(DataUtils.absInt(this.containMAXHeight));

            this.Background.SetDimensions(350, DataUtils.absInt(this.containMAXHeight) + 10);
            this.bg.SetDimensions(322, DataUtils.absInt(this.containMAXHeight) - 55);
            // The window reference is dropped once it has been sized.
            flawin = null;
        }
    }
    /// <summary>
    /// 加载翅膀模型
    /// </summary>
    /// <param name="id"></param>
    public void setWingModel(string id)
    {
        string modelPath;
        // id is the model name from the item config, and its srcId in wing_illusion chooses the
        // model under roles.
        Dictionary<string, object> config = ConfigManager.getInstance().getMiniJson("wing_illusion");
        string srcid = JsonUtil.getString(config, id + ".srcId");

        modelPath = UrlManager.ModelPath(srcid, "roles");

        // Stored for setEffect, which runs later as the load callback and needs the same config
        // key.
        currShowId = id;

        // setEffect is passed as the callback, so effects load after the model is created. The
        // model is placed at the slot y saved in tempHeight, at z -150, and turned 180 degrees
        // about y.
        WingModel = UICreate.createEffect(gameObject, modelPath, 0, 0, 0, setEffect);
        WingModel.transform.localPosition = new Vector3(165.0f, tempHeight, -150.0f);
        WingModel.transform.eulerAngles = new Vector3(5.0f, 180, 0);

    }

    void setEffect()
    {
        // Each effectAndPoint entry is a two-item list: the effect name, then the name of the
        // transform to attach it to.
        List<object> effectList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("wing_illusion"), currShowId + ".effectAndPoint") as List<object>;
        StartCoroutine(loadEffect(effectList));
    }

    IEnumerator loadEffect(List<object> effectList)
    {
        // Waits for a frame end before the loop and before each entry, so effects are added one
        // per frame.
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < effectList.Count; i++)
        {
            yield return new WaitForEndOfFrame();
            List<object> temp = effectList[i] as List<object>;
            string pointName = temp[1].ToString();
            // An effect named wingA loads GUI_wingA under effects/wingEffect.
            string effectModelUrl = UrlManager.ModelPath("GUI_" + temp[0], "effects/wingEffect");
            // Stops without error if the model was destroyed or has no content.
            if (this.WingModel == null || this.WingModel.content == null)
            {
                yield break;
            }
            // Transform.Find with a plain name checks only the direct children of the model
            // content.
            Transform point = this.WingModel.content.transform.Find(pointName);
            if (point == null)
            {
                // A missing attach point logs an error and skips every remaining entry, not only
                // this one.
                DebugManager.LogError(temp[1] + " effect point is not found");
                yield break;
            }
            UIEffect skillEffect = UICreate.createEffect(point.gameObject, effectModelUrl, 0, 0, 0);
            skillEffect.transform.localEulerAngles = Vector3.zero;
        }

    }


    private void RayHit()
    {
        if (null == WingModel)
        {
            return;
        }

        // Adds a 200-unit box collider once so that presses can hit the model.
        if (WingModel.gameObject.GetComponent<BoxCollider>() == null)//add Collider component
        {
            BoxCollider tempCollider = WingModel.gameObject.AddComponent<BoxCollider>();
            tempCollider.size = new Vector3(200.0f, 200.0f, 200.0f);
        }

        RaycastHit hit;
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        // A hit counts only within 100 units and only when the hit object has the model's name;
        // any other result clears isHitMounter.
        if (Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject.name == WingModel.name)
        {
            isHitMounter = true;
            // The hit object becomes the one Update rotates.
            rotationObj = hit.collider.gameObject;
        }
        else
        {
            isHitMounter = false;
        }
    }
    private GameObject rotationObj;
    void Update()
    {
        // A new press tests the hit again, and rotation follows only while the button is held.
        if (Input.GetMouseButtonDown(0))
        {
            RayHit();
        }
        if (isHitMounter && Input.GetMouseButton(0))
        {
            // Turns 5 degrees per frame about local up: moving the mouse left turns +5 and moving
            // it right turns -5.
            if (Input.GetAxis("Mouse X") < 0)
            {
                rotationObj.transform.Rotate(Vector3.up, 5, Space.Self);
            }
            if (Input.GetAxis("Mouse X") > 0)
            {
                
                rotationObj.transform.Rotate(Vector3.up, -5, Space.Self);//-5是旋转的速度，Space.Self是参考坐标系；
            }
        }
        // Only the first touch is read. Moving left turns -5 and moving right turns +5, the
        // opposite signs to the mouse branch.
        if (Input.touchCount > 0)
        {
            tTouch = Input.GetTouch(0);
            if (tTouch.phase == TouchPhase.Began)
            {
                RayHit();
            }
            else if (isHitMounter && tTouch.phase == TouchPhase.Moved)
            {

                newx = tTouch.deltaPosition.x;
                if (newx < 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, -5, Space.Self);
                }
                else if (newx > 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, 5, Space.Self);//5是旋转的速度，Space.Self是参考坐标系；
                }
            }
        }
    }
    private Touch tTouch;
    private float newx;
    /// <summary>
    /// 角色动作
    /// </summary>
    private void setClothAction1()
    {
    }
    private void setWeaponAction1()
    {
        // Calls setWeaponActionDelay by name 0.2 seconds later through Unity's Invoke.
        Invoke("setWeaponActionDelay", 0.2f);

    }

    /// 角色动作
    public void setWeaponActionDelay()
    {
    }

    private string currShowId;


    /// <summary>
    /// Returns an empty string for anything that is not an EquipVO. Otherwise each stat above zero
    /// goes on its own line as name, full-width colon and value, in a fixed order, so attack 120
    /// and crit 15 give two lines.
    /// </summary>
    private string equipDetail(ToolVO tempVO)
    {
        EquipVO vo = tempVO as EquipVO;
        string equipDetail = "";
        if (vo == null)
        {
            return "";
        }
        if (vo.attack > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("attack") + "：" + vo.attack + "\n";
        }
        if (vo.defence > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("defence") + "：" + vo.defence + "\n";
        }
        if (vo.hp > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("health") + "：" + vo.hp + "\n";
        }
        if (vo.hit > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("hit") + "：" + vo.hit + "\n";
        }

        if (vo.dodge > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("dodge") + "：" + vo.dodge + "\n";
        }
        if (vo.crit > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("crit") + "：" + vo.crit + "\n";
        }
        if (vo.toughness > 0)
        {
            equipDetail += IntensifyUtil.switchProStringToName("toughness") + "：" + vo.toughness + "\n";
        }
        return equipDetail;
    }

    /// <summary>
    /// Absolute value of the layout cursor, so -520 gives 520.
    /// </summary>
    public override int getHeight()
    {
        return DataUtils.absInt(this.containMAXHeight);
    }

    /// <summary>
    /// Resets the layout cursor, drops the held data references and destroys the panel's
    /// GameObject.
    /// </summary>
    public void dispose()
    {
        CancelInvoke("setWeaponAction1");
        containMAXHeight = -110;
        tempData = null;
        petModel = null;
        giftList = null;
        GameObject.Destroy(gameObject);

    }

	/// <summary>
	/// Always returns null.
	/// </summary>
	public GameObject itemModel 
	{
		get{ return null;}
	}
}
