/*
 * Shows the marriage-keepsake tab. It has one view for married players and an instruction view for
 * everyone else. init starts a coroutine that loads the wedding atlas, and LoadAtlasSuccess then
 * builds one of the two views, depending on MarryUtil.isMarried. CreateUI builds each widget once,
 * asks for marriage info, and only then sets IsCreated. SetData always stores the reply and its
 * keepsake id. It fills the widgets only when IsCreated is set, so data that arrives early is
 * applied at the end of CreateUI. The fill combines the reply with the "marryconsumetool" and
 * "keepsakeproperties" config tables and the player's money and bag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MarriageKeepsakePanel : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Last marriage reply received, kept so click handlers and a late CreateUI can use it; click
    /// handlers return early while it is null.
    /// </summary>
    private Proto.Proto50101407 data = null;
    /// <summary>
    /// Set only at the end of CreateUI; SetData skips all widget updates until then.
    /// </summary>
    private bool IsCreated = false;

    /// <summary>
    /// Wedding atlas delivered by LoadAtlasSuccess; the widgets created with it need it assigned
    /// before CreateUI runs.
    /// </summary>
    private UIAtlas uiAtlas = null;

    //婚姻信息部分
    private UISprite bg1 = null;
    private UISprite bg2 = null;
    private UILabel xijielianliLabel = null;
    private UISprite leftSprite = null;
    private UISprite rightSprite = null;
    private UISprite intimacyImage = null;
    private UILabel intimacyLabel = null;
    private UIAtlasSimpleBg currentNameSprite = null;
    private UISprite currentSprite = null;
    private UISprite nextSprite = null;
    private UILabel nonLabel = null;
    private UILabel currentNameLabel = null;
    private UIAtlasSimpleBg canObtainNameSprite = null;
    private UILabel canObtainNameLabel = null;
    private Button divorceButton = null;
    private Button mendMarriageButton = null;
    private Button upgradeMarriageKeepsakeButton = null;
    private Button obtainIngredientButton = null;
    /// <summary>
    /// Only used for the button's first label; SetData replaces that text with left_script_times.
    /// </summary>
    private int obtainIngredientTimes = 1;

    private UISprite sweetHeartBigBg = null;
    private ToolImage keepsakeSprite = null;
    private UILabel keepsakeNameLabel = null;
    private List<UISprite> sweetHeartList = null;
    /// <summary>
    /// Ten heart positions; index i here matches sweetHeartList[i] and the heart filled for
    /// keepsake level i+1.
    /// </summary>
    private List<Vector2> sweetHeartPositionList = null;//每橙色心的顺序是从上按顺时针
    private ProgressBar progressBar = null;
    private UILabel consumeProp = null;
    private MoneyLabel moneyLabel = null;
    private int moneyType = 0;
    /// <summary>
    /// Item record for the upgrade-cost prop, set in SetData and opened by OnConsumePropTextClick.
    /// </summary>
    private ToolVO toolVo = null;
    private UILabel keepsakelevellbl = null;

    void Start()
    {
        this.gameObject.name = "MarriageKeepsakePanel";
        this.transform.localScale = new Vector3(1f, 1f, 1f);
    }

#region CreateUI

    protected void CreateUI()
    {
        // Every widget field is guarded by a null check, so a repeated CreateUI reuses the
        // existing field widgets.
        if (bg1 == null)
        {
            bg1 = UICreate.createUISprite(gameObject, "defaultBaseboard9", 225f, -219f);
            bg1.SetDimensions(447, 406);
            bg1.name = "bg1";
            bg1.depth = 1;
        }
        if (bg2 == null)
        {
            bg2 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 685f, -186f);
            bg2.name = "bg2";
            bg2.SetDimensions(450, 340);
            bg2.depth = -1;
        }
        if (xijielianliLabel == null)
        {
            xijielianliLabel = UICreate.createLabel(gameObject, "*", 0, -40);
            xijielianliLabel.name = "xijielianliLabel";
            xijielianliLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            xijielianliLabel.alignment = NGUIText.Alignment.Center;
            xijielianliLabel.SetDimensions(450, 24);
        }
        if (leftSprite == null)
        {
            // Built by hand on atlas3 rather than through UICreate; the 80x80 BoxCollider is what
            // lets the click listener receive clicks.
            GameObject go = new GameObject();
            leftSprite = go.AddComponent<UISprite>();
            go.layer = this.gameObject.gameObject.layer;
            go.transform.parent = this.gameObject.transform;
            leftSprite.transform.localScale = Vector3.one;
            leftSprite.atlas = MyUISettings.atlas3;
            leftSprite.transform.localPosition = new Vector3(80+2f, -101f);
            leftSprite.gameObject.name = "leftSprite";
            leftSprite.SetDimensions(80, 80);

            BoxCollider bc = go.AddComponent<BoxCollider>();
            bc.size = new Vector3(80, 80, 0);
            UIEventListener.Get(go).onClick = delegate(GameObject g)
            {
                // Opens the player-info view for the local player's own roleId, with lookType 2.
                OtherPlayerData.currentWantLookRoleID = PlayerData.getInstance().data.roleId;
                OtherPlayerData.lookType = 2;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, ModuleParam.ACTION_AUTO, null));
            };
        }
        if (rightSprite == null)
        {
            GameObject go = new GameObject();
            rightSprite = go.AddComponent<UISprite>();
            go.layer = this.gameObject.gameObject.layer;
            go.transform.parent = this.gameObject.transform;
            rightSprite.transform.localScale = Vector3.one;
            rightSprite.atlas = MyUISettings.atlas3;
            rightSprite.transform.localPosition = new Vector3(359f, -101f);
            rightSprite.gameObject.name = "rightSprite";
            rightSprite.SetDimensions(80, 80);

            BoxCollider bc = go.AddComponent<BoxCollider>();
            bc.size = new Vector3(80, 80, 0);
            UIEventListener.Get(go).onClick = delegate(GameObject g)
            {
                // Clicks before any reply has arrived are ignored, since partner_id is not yet
                // known.
                if (data == null) return;
                OtherPlayerData.currentWantLookRoleID = data.partner_id;
                OtherPlayerData.lookType = 2;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, ModuleParam.ACTION_AUTO, null));
            };          
        }
        if (intimacyImage == null)
        {
            // Uses the loaded wedding atlas, which is why CreateUI waits for LoadAtlasSuccess.
            intimacyImage = UICreate.createUISprite(gameObject, "red", 215f, -101f,null,uiAtlas);
            intimacyImage.name = "intimacyImage";

            BoxCollider bc = intimacyImage.gameObject.AddComponent<BoxCollider>();
            bc.size = new Vector3(80, 80, 0);

            UIEventListener.Get(intimacyImage.gameObject).onClick = delegate(GameObject g)
            {
                if (data == null) return;
                // The partner's id is stored in MarryUtil before the flower window opens, so the
                // choice targets the partner.
                MarryUtil.selectedUserId = data.partner_id; // 对方角色id    
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow", 0, ModuleParam.ACTION_AUTO, null));
            };
        }
        if (intimacyLabel == null)
        {
            intimacyLabel = UICreate.createLabel(gameObject, "0", 182, -101);
            intimacyLabel.fontSize = 22;
            intimacyLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            intimacyLabel.alignment = NGUIText.Alignment.Center;
            intimacyLabel.SetDimensions(60, 25);
            intimacyLabel.name = "intimacyLabel";
        }
        #region 当前称号
        // The backboard is created outside the null guards, unlike the widgets held in fields.
        UISprite currentSprite1 = UICreate.createUISprite(gameObject, "defaultBaseboard3", 223f, -197f);
        currentSprite1.SetDimensions(375, 101);
        if (currentSprite == null)
        {
            currentSprite = UICreate.createUISprite(gameObject, "1000050", 222f, -210f);
            currentSprite.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            currentSprite.depth = 1;
        }
        #endregion

        #region 下一称号
        UISprite nextSprite1 = UICreate.createUISprite(gameObject, "defaultBaseboard3", 223f, -303f);
        nextSprite1.SetDimensions(375, 101);

        if (nextSprite == null)
        {
            nextSprite = UICreate.createUISprite(gameObject, "1000050", 222f, -316f);
            nextSprite.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            nextSprite.depth = 1;
        }
        if (nonLabel == null)
        {
            // Shown instead of currentSprite when the couple has no title; SetData switches
            // between the two.
            nonLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110384), 213, -210);
            nonLabel.fontSize = 24;
            nonLabel.name = "nonLabel";
            nonLabel.gameObject.SetActive(false);
        }
        if (currentNameLabel == null)
        {
            currentNameLabel = UICreate.createYellowLabel(gameObject, LanUtil.getValue(110385), 91, -172);
            currentNameLabel.SetDimensions(265, 25);
            currentNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            currentNameLabel.alignment = NGUIText.Alignment.Center;
            currentNameLabel.name = "currentName";
        }
        #endregion

        #region 无可获得称号
        if (canObtainNameLabel == null)
        {
            // Text is left empty here; SetData fills in either the next-title requirement or the
            // message for the last title.
            canObtainNameLabel = UICreate.createYellowLabel(gameObject, "",94, -279);
            canObtainNameLabel.SetDimensions(270, 25);
            canObtainNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            canObtainNameLabel.alignment = NGUIText.Alignment.Center;
            canObtainNameLabel.name = "ObtainName";
        }
        #endregion

        #region 离婚按钮
        if (divorceButton == null)
        {
            divorceButton = UICreate.createButton(gameObject,LanUtil.getValue(110386), 120, -386,125,60);
            divorceButton.name = "divorceButton";
            divorceButton.onClick = this.OnDivorceButton;
        }
        #endregion

        #region 修复婚姻按钮
        if (mendMarriageButton == null)
        {
            mendMarriageButton = UICreate.createButton(gameObject, LanUtil.getValue(110387), 322, -386, 125, 60);
            mendMarriageButton.onClick = this.OnMendMarriageButton;
        }
        #endregion

        #region 升级婚戒按钮
        if (upgradeMarriageKeepsakeButton == null)
        {
            upgradeMarriageKeepsakeButton = UICreate.createButton(gameObject, LanUtil.getValue(110388), 561, -394, 125, 60);
            upgradeMarriageKeepsakeButton.name = "upgradeMarriageKeepsakeButton";
            upgradeMarriageKeepsakeButton.onClick = this.OnUpgradeKeepsakeButton;
        }
        #endregion

        #region 获取剧本按钮
        if (obtainIngredientButton == null)
        {
            // The label is the localized text followed by a count, e.g. text+"1" at first, later
            // text+left_script_times.
            obtainIngredientButton = UICreate.createButton(gameObject, LanUtil.getValue(110389) + obtainIngredientTimes.ToString(), 799,-394, 125, 60);
            obtainIngredientButton.FontSize = 20;
            obtainIngredientButton.name = "obtainIngredientButton";
            obtainIngredientButton.onClick = this.OnObtainIngredientButton;
        }
        #endregion

        #region 甜蜜心
        if (sweetHeartBigBg == null)
        {
            sweetHeartBigBg = UICreate.createUISprite(gameObject, "foreground", 687f, -170f, null, uiAtlas);
            sweetHeartBigBg.name = "sweetHeartBig";
        }
        #endregion

        #region 婚戒
        if (keepsakeSprite == null)
        {
            // A prop cell that shows the bind marker but hides the stack count, drawn at depth 3
            // above the heart background.
            keepsakeSprite = UICreate.create<ToolImage>(gameObject, 0, 0, 0);
            keepsakeSprite.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            keepsakeSprite.name = "keepsakeSprite";
            keepsakeSprite.showBind = true;
            keepsakeSprite.showItemCount = false;
            keepsakeSprite.cellType = CellType.Cell_Prop;
            keepsakeSprite.setLocation(691, -185, 0);
            keepsakeSprite.setPackImageDepth(3);
        }
        if (keepsakelevellbl == null)
        {
            keepsakelevellbl = UICreate.createLabel(this.gameObject, "", 671, -235,100,30);
            keepsakelevellbl.SetDimensions(30, 18);
            keepsakelevellbl.depth = 3;
            keepsakelevellbl.overflowMethod = UILabel.Overflow.ShrinkContent;
            keepsakelevellbl.alignment = NGUIText.Alignment.Center;
            keepsakelevellbl.name = "keepsakelevellbl";
        }
        #endregion

        #region 信物名字
        if (keepsakeNameLabel == null)
        {
            keepsakeNameLabel = UICreate.createLabel(gameObject, LanUtil.getValue(110390), 641, -134);
            keepsakeNameLabel.SetDimensions(100, 24);
            keepsakeNameLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            keepsakeNameLabel.alignment = NGUIText.Alignment.Center;
            keepsakeNameLabel.name = "keepsakeNameLabel";
        }
        #endregion

        #region 心的背景
        if (sweetHeartPositionList == null)
        {
            sweetHeartPositionList = new List<Vector2>();
            // Each x is 145 plus a base value, so changing 145 moves the whole heart ring
            // sideways.
            Vector3 pos = new Vector3(145+541f, -95f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 626f, -67f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 687f, -117f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 653f, -199f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 598f, -250f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 540f, -278f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 471f, -246f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 416f, -197f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 396f, -128f);
            sweetHeartPositionList.Add(pos);

            pos = new Vector3(145 + 449f, -69f);
            sweetHeartPositionList.Add(pos);
        }
        //由粉红色sprite的Image type = filled,Fill direction = vertical/2f,血量改过来的话fillAmount为百分之几来确定初始值
        if (sweetHeartList == null)
        {
            sweetHeartList = new List<UISprite>();
            // Builds ten hearts, each a background sprite with a pink Filled sprite over it. Only
            // the pink one is kept, because SetData drives fillAmount from 0 (empty) to 1 (full).
            for (int i = 0; i < 10; i++)
            {
                GameObject go = UICreate.createGameObject(gameObject, sweetHeartPositionList[i].x,sweetHeartPositionList[i].y);
                go.name = "sweetheart" + i;
                UISprite sp = UICreate.createUISprite(go, "background", 0f, 0f,null,uiAtlas);
                UISprite sp1 = UICreate.createUISprite(go, "pink", 0f, 0f, null, uiAtlas);

                sp1.type = UISprite.Type.Filled;
                sp1.fillDirection = UISprite.FillDirection.Vertical;
                sp1.fillAmount = 0f;

                sweetHeartList.Add(sp1);
            }
        }
        #endregion

        #region 进度条
        if (progressBar == null)
        {
            progressBar = UICreate.createProgressBar(gameObject);
            progressBar.name = "progressbar";
            progressBar.setSize(432, 29);
            progressBar.setLocation(470, -312);
            progressBar.styleName = "ProgressBarGreen";
            // Max 100 matches keepsake_progress, which SetData shows directly as "n/100".
            progressBar.setMax(100);
            progressBar.setValue(0);
            progressBar.setText("0/100");
        }
        #endregion

        #region 消耗道具
        if (consumeProp == null)
        {
            consumeProp = UICreate.createLabel(gameObject, LanUtil.getValue(110391), 492, -341);
            consumeProp.SetDimensions(180, 24);

            // The 90x18 collider is centered 90 units right of the label's origin. It covers the
            // right half of the 180-wide, left-aligned label, where the prop name and counts
            // appear.
            BoxCollider bc = consumeProp.gameObject.AddComponent<BoxCollider>();
            bc.size = new Vector3(90f, 18f, 0f);
            bc.center = new Vector3(90f, 0, 0);
            consumeProp.gameObject.AddComponent<UIEventListener>().onClick = this.OnConsumePropTextClick;
            consumeProp.overflowMethod = UILabel.Overflow.ShrinkContent;
            consumeProp.alignment = NGUIText.Alignment.Left;
            consumeProp.name = "consumeProp";
        }
        #endregion

        #region 货币
        if (moneyLabel == null)
        {
            moneyLabel = UICreate.createMoneyLabel(gameObject, moneyType, 705, -341, -0.01f);
            moneyLabel.name = "moneylabel";
        }
        #endregion

        // Requests marriage info through the facade. IsCreated is set right after, so SetData
        // calls from then on update widgets.
        AppFacade.getInstance().SendNotification("sJieYuanInfo");
        IsCreated = true;
        /*只有数据创建后再走更新，已经数据创建的采取赋值方式，如果创建了数据在CREATE-ACTION之后赋值
         * 会导致处理数值变化的时候缺少某些值类似waitTime-leftTime*/
        if (this.data != null) this.SetData(this.data);   
    }

    private void initAnotherUI()
    {
        // The unmarried view: one wide backboard and a long instruction label; it never sets
        // IsCreated.
        UISprite sprite = UICreate.createUISprite(gameObject, "defaultBaseboard9", 456f, -219f);
        sprite.SetDimensions(902, 406);
        sprite.depth = 1;
        UILabel label = UICreate.createLabel(gameObject,LanUtil.getValue(107918),73, -149);
        label.effectStyle = UILabel.Effect.None;
        label.spacingY = 10;
        label.fontSize = 24;
        label.name = "instruction";

        BoxCollider botton_Collider = label.gameObject.AddComponent<BoxCollider>();
        // The collider is sized to the label and moved right by half its width, so it spans the
        // text starting from the label's origin.
        botton_Collider.size = new Vector3(label.width, label.height);
        botton_Collider.center = new Vector3(label.width / 2f, 0);
        label.gameObject.AddComponent<HreflLabel>();
    }
#endregion

#region 处理命令
    private IEnumerator LoadAtlas()
    {
        // Loads the wedding module atlas with any "?" stripped from the URL; the widgets are built
        // only in the LoadAtlasSuccess callback.
        LoadManager.getInstance().LoadModuleResource(
            UrlManager.ModuleAtlasPath("wedding", "", "uiatlas").Replace("?", ""),
            LoadAtlasSuccess,
            null,
            null,
            null,
            2
            );

        yield return 0;
    }

    private void LoadAtlasSuccess(LoadParam param)
    {
        // Stored before either builder runs, because both CreateUI and the sprites it makes read
        // uiAtlas.
        uiAtlas = param.uiatlas;

        // The choice of view rests only on the shared MarryUtil flag as it stands when the atlas
        // finishes loading.
        if (MarryUtil.isMarried)
        {
            CreateUI();
        }else
        {
            initAnotherUI();
        }    
    }

    private void OnUpgradeKeepsakeButton(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sUpgradeKeepsake");
    }

    private void OnObtainIngredientButton(GameObject go)
    {
        //先检测剧本副本的访问次数，如果足够则进入有NPC的剧本佳人副本，副本id=21201
        if (data == null) return;
        // With no script runs left, only an alert is shown; otherwise a dungeon request is sent
        // with the list {21201, 0, 1}.
        if (data.left_script_times == 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(108207));
        }
        else
        {
            AppFacade.getInstance().SendNotification("sExchallengeFuben", new List<int>() { 21201, 0, 1 });
        }
    }

    private void OnDivorceButton(GameObject go)
    {
        // MyAlert's settings are static, so they are set before showWindow to shape this dialog;
        // ConfirmDivorce runs only on confirm.
        MyAlert.align = NGUIText.Alignment.Left;
        MyAlert.cancelEnable = true;
        MyAlert.spaceY = 15;
        MyAlert.cancelEnable = true;
        MyAlert.getInstance().showWindow(LanUtil.getValue(107912), ConfirmDivorce);
    }

    private void ConfirmDivorce()
    {
        long npot = PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper;
        // The divorce request is sent first, then GodsentMarriageWindow is closed.
        AppFacade.getInstance().SendNotification("sDivorce");
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, ModuleParam.ACTION_CLOSE, null));
    }

    private void OnMendMarriageButton(GameObject go)
    {
        // The static flag is set before the open notification for the same window.
        GodsentMarriageWindow.isMendMarry = true;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodsentMarriageWindow", 0, ModuleParam.ACTION_OPEN, null));
    }

    private void OnConsumePropTextClick(GameObject go)
    {
        // Does nothing until SetData has resolved the consume-tool item.
        if (toolVo == null) return;
        AudioUtil.playClickBtnSound();
        AssemblyCSharp.ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVo);
    }
#endregion
    
    public void SetData(object d)
    {
        // The argument is cast with "as" and keepsake_id is read at once, so d must be a
        // Proto50101407.
        data = d as Proto.Proto50101407;
        MarryUtil.keepsakeId = data.keepsake_id;           // 信物id
        
        if (!IsCreated) return;
        Dictionary<string, System.Object> jsonData = ConfigManager.getInstance().getMiniJson("marryconsumetool");
        // Picks the config row for the next upgrade: level 3 reads row "4", level 9 reads "10",
        // and level 10 stays on "10".
        string key = (data.keepsake_level == 10) ? "10" : ((data.keepsake_level + 1).ToString());
        string consumeToolId = JsonUtil.getString(jsonData, key + ".id");       //根据等级，获取id
        int consumeToolNum = JsonUtil.getInt(jsonData, key + ".num");           //根据等级，获取消耗数
        int requireCopper = JsonUtil.getInt(jsonData, key + ".copper");         //获取要求的铜钱
        long haveCopper = PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper;
        long keepsakeProgress = data.keepsake_progress;

        Dictionary<string, System.Object> keepsakeJson = ConfigManager.getInstance().getMiniJson("keepsakeproperties");
        // Stats come from the row for this keepsake_id, under the same level key: e.g. key "4"
        // reads "4.defence", "4.tenacity" and "4.dodge".
        Dictionary<string, System.Object> jValue = JsonUtil.getMiniObject(keepsakeJson, data.keepsake_id.ToString()) as Dictionary<string, System.Object>;
        string defenceConst = JsonUtil.getString(jValue, key + ".defence");
        string tenacityConst = JsonUtil.getString(jValue, key + ".tenacity");
        string dodgeConst = JsonUtil.getString(jValue, key + ".dodge");
        ToolVO keepsakeVo = MoreUtil.PackVo(data.keepsake_id.ToString());

        // The bag entry for the cost item; its counts value is the owned amount in the cost text
        // below.
        PackInfoVO packInfo = PackListUtil.getInstance().getDragInfoVO(consumeToolId);
        toolVo = MoreUtil.PackVo(consumeToolId);

        KeepsakeVO keepsakevo = new KeepsakeVO(defenceConst,tenacityConst,dodgeConst, keepsakeVo);
        keepsakeSprite.Value = keepsakevo;

        //信物 
        keepsakeNameLabel.text = keepsakeVo.name;
        keepsakelevellbl.text = "+" + data.keepsake_level.ToString();

        intimacyLabel.text = data.intimacy.ToString();
        obtainIngredientButton.setText(LanUtil.getValue(110389) + data.left_script_times);

        #region 称号和未有称号       
        // A label_id above zero is also the name of the title sprite; otherwise nonLabel is shown
        // instead.
        if (data.label_id > 0)
        {
            currentSprite.gameObject.SetActive(true);
            nonLabel.gameObject.SetActive(false);

            currentSprite.spriteName = data.label_id.ToString();
            currentSprite.MakePixelPerfect();
            currentSprite.transform.localScale = new Vector3(1.2f, 1.2f, 0f);
        }
        else
        {
            currentSprite.gameObject.SetActive(false);
            nonLabel.gameObject.SetActive(true);
        }
        #endregion

        #region 下一个头衔
        Dictionary<string, object> jsonConfig = ConfigManager.getInstance().getMiniJson("marryconsumetool");        
        List<object> labelIds = JsonUtil.getMiniObject(jsonConfig, "titles") as List<object>;
        // Finds the current title's index in the "titles" list. At the last index, a final message
        // replaces the next-title sprite. Otherwise the next entry and its "intimacy.(index+1)"
        // need are shown. An id not in the list gives -1, which shows titles[0] and "intimacy.0".
        int index = labelIds.IndexOf(data.label_id.ToString());
        if (index == labelIds.Count - 1)
        {
            canObtainNameLabel.text = LanUtil.getValue(110392);
            canObtainNameLabel.fontSize = 24;
            canObtainNameLabel.transform.localPosition = new Vector3(50, -300, 0);
            nextSprite.gameObject.SetActive(false);
        }
        else
        {
            nextSprite.spriteName = labelIds[index + 1] + "";
            canObtainNameLabel.text = string.Format(LanUtil.getValue(110393), JsonUtil.getMiniObject(jsonConfig, "intimacy." + (index + 1)));
        }
        #endregion

        #region 心的背景
        // Clamped to 10 so the index stays within the ten hearts. E.g. level 3 fills hearts 0 to 2
        // fully, and hearts from lv on keep their earlier fill.
        int lv = (data.keepsake_level > 10) ? (10) : (data.keepsake_level);
        
        for (int i = 0; i < lv; i++)
        {     
            if (i < lv)
            {
                sweetHeartList[i].fillAmount = 1;
            }
            else
            {
                sweetHeartList[i].fillAmount = data.keepsake_progress / 100f;
            }
        }
        #endregion

        #region 夫妻点赞

        // Zero or positive intimacy shows the red sprite, negative shows green.
        if (data.intimacy >= 0)
        {
            intimacyImage.spriteName = "red";
        }
        else
        {
            intimacyImage.spriteName = "green";
        }
        #endregion

        #region 夫妻头像
        // Portrait names come from career: career 2 gives "u1_f".
        leftSprite.spriteName = "u" + (PlayerData.getInstance().data.career - 1) + "_f";
        rightSprite.spriteName = "u" + (data.partner_career - 1) + "_f";
        leftSprite.gameObject.SetActive(true);
        rightSprite.gameObject.SetActive(true);
        #endregion

        xijielianliLabel.text = string.Format(LanUtil.getValue(107905), TimeTransform.transSeconds9(data.wedding_tick), data.partner_name);

        #region 离婚和修复婚姻
        // Mending stays enabled only while the server reports days remaining.
        if(data.left_day_times > 0)        
            mendMarriageButton.enable = true;
        else
            mendMarriageButton.enable = false;          //修复次数为0，不能进行修复
        #endregion

        //满级不显示消耗道具和货币进度
        if (lv < 10)
        {
            // Text reads needed/owned. Needing 5 with 3 owned gives " [FF0000]5/3[-]", which is
            // red NGUI markup.
            if (consumeToolNum > packInfo.counts)
            {
                consumeProp.text = string.Format(LanUtil.getValue(107914), toolVo.name) + string.Format(" [FF0000]{0}/{1}[-]", consumeToolNum, packInfo.counts);
            }
            else
            {
                consumeProp.text = string.Format(LanUtil.getValue(107914), toolVo.name) + string.Format(" {0}/{1}", consumeToolNum, packInfo.counts);
            }

            // Both branches show required/owned copper; only the color changes, red when copper
            // plus bound copper falls short.
            if (requireCopper > haveCopper)
            {
                moneyLabel.setLabelColor(Color.red);
                moneyLabel.setText(requireCopper.ToString() + "/" + haveCopper.ToString());
            }
            else
            {
                moneyLabel.setLabelColor(Color.white);
                moneyLabel.setText(requireCopper.ToString() + "/" + haveCopper.ToString());
            }

            progressBar.setValue(keepsakeProgress);
            progressBar.setText(keepsakeProgress.ToString() + "/100");
        }
        else
        {
            consumeProp.text = LanUtil.getValue(110393);
            consumeProp.SetDimensions(460,-300);
            moneyLabel.gameObject.SetActive(false);
            progressBar.gameObject.SetActive(false);
        }
    }

    public void init()
    {
        // Once CreateUI has run, further init calls load nothing.
        if (!IsCreated) StartCoroutine(LoadAtlas());
    }

    public void dispose()
    {
        // Frees the texture of the atlas the intimacy sprite uses, then drops the wedding resource
        // from the load manager. OnDestroy also calls this.
        if (intimacyImage != null && intimacyImage.atlas != null) Resources.UnloadAsset(intimacyImage.atlas.texture);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("wedding", "uiatlas"));
    }
    void OnDestroy()
    {
        dispose();
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        // These strings are the tab's localized and fixed English titles.
        return LanUtil.getValue(107904);
    }

    public string getEnglishTitle()
    {
        return "GoodMarriageKeepsake";
    }
}
