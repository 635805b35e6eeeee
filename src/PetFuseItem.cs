/*
 * One selectable pet slot that shows a head icon, a name coloured by aptitude tier, growth,
 * aptitude and three soul values. It also shows two buttons that open the aptitude-item and egg
 * windows for the pet. Start builds the widgets and ends in resetData, so the slot begins empty.
 * setData fills it and reports id through setCall. Clicking the head icon empties it again through
 * resetData, which reports id through removeCall and sends "rRemoveFusePet". setData must not be
 * called before Start has created the widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 培养单个界面
/// </summary>
public class PetFuseItem : MonoBehaviour
{
    /// <summary>
    /// Passed to setCall and removeCall so the owner can tell which slot changed.
    /// </summary>
    public int id = 0;

    /// <summary>
    /// True from setData until the next resetData.
    /// </summary>
    public bool isHaveValue = false;
    private Transform mTrans;
    private Transform mParent;
    //名字
    private UILabel petNameLabel;

    private UILabel chengzhangLabel;                    //成长率
    private UILabel zizhiLabel;                         //资质
    private UILabel attackLabel;                        //攻击魂晶
    private UILabel critLabel;                          //暴击魂晶
    private UILabel targetLabel;                        //命中魂晶
    private Button updateBtn;
    private Button petEggBtn;
    private UIAtlasSimpleBg line1;
    private UIAtlasSimpleBg line2;
    private UISprite itemBg;

    //宠物信息
    private UIAtlasImage headImage;
    private UISprite headGrid;                          //头像背景
    //clicked mouse button down position
    private Vector3 drapPosition;

    //记录长按效果
    private bool _isLongPress;

    public PetDetailInfoVO currentVO;


    //天之灵数组
    private List<UISprite> skyStarList;
    //地之灵数组
    private List<UISprite> landStarList;
    //命之灵数组
    private List<UISprite> lifeStarList;
    private UILabel skySoulText;
    private UILabel landSoulText;
    private UILabel lifeSoulText;

    private UISprite cut1;
    private UISprite cut2;
    /// <summary>
    /// setCall fires when a pet is set, and removeCall on every reset, including the one Start
    /// runs.
    /// </summary>
    public delegate void setCallBack(int id);
    public setCallBack setCall;
    public delegate void removeCallBack(int id);
    public removeCallBack removeCall;

    private void Awake()
    {
        mTrans = transform;
    }

    /// <summary>
    /// Five text strips; Start places index 0 to 4 behind the growth, aptitude, attack, crit and
    /// target rows.
    /// </summary>
    private UISprite[] textBg = new UISprite[5];

    /// <summary>
    /// Has to run before Start positions the strips and before HavaPet toggles them.
    /// </summary>
    public void createTextbg()
    {
        for (int i = 0; i < 5; i++)
        {
            textBg[i] = UICreate.createUISprite(gameObject, "defaultBaseboard13", 0, 0);
            textBg[i].depth = 0;
            textBg[i].SetDimensions(228, 20);
        }
    }

    /// <summary>
    /// Shows or hides the strips and both divider lines together; cut1 and cut2 must already exist.
    /// </summary>
    public void HavaPet(bool a)
    {
        for (int i = 0; i < 5; i++)
        {
            textBg[i].gameObject.SetActive(a);
        }
        cut1.gameObject.SetActive(a);
        cut2.gameObject.SetActive(a);

    }


    private void Start()
    {


        skyStarList = new List<UISprite>();
        landStarList = new List<UISprite>();
        lifeStarList = new List<UISprite>();

        // Depth -1 keeps the panel background behind every other widget in the slot.
        itemBg = UICreate.createUISprite(gameObject, "defaultBaseboard3", 85, -145);
        itemBg.SetDimensions(250, 325);
        itemBg.depth = -1;
        //头像背景
        headGrid = UICreate.createUISprite(gameObject, "single_grid", 15, -75);
        headGrid.SetDimensions(70, 70);
        headGrid.depth = 5;
        //设置透明背景
        createTextbg();
        //头像
        headImage = UICreate.createUIAtlasImage(gameObject, "", 15, -75, 65, 65);
        headImage.setDepth(6);
        // Clicking the head icon clears the slot through removeThis.
        headImage.onClick = removeThis;
        //名字
        petNameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        petNameLabel.depth = 1;
        petNameLabel.name = "petNameLabel";
        petNameLabel.text = "";
        petNameLabel.pivot = UIWidget.Pivot.Center;
        petNameLabel.transform.localPosition = new Vector3(85, -10f);

        cut1 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        cut2 = UICreate.createUISprite(gameObject, "cutoffRule", 0, 0);
        cut1.SetDimensions(220, 2);
        cut2.SetDimensions(220, 2);
        cut1.transform.localPosition = new Vector2(84, -149);
        cut2.transform.localPosition = new Vector2(84, -227);


        //成长率
        chengzhangLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        chengzhangLabel.depth = 1;
        chengzhangLabel.name = "chengzhangLabel";
        chengzhangLabel.transform.localPosition = new Vector3(-10f, -165, -1);
        // Until a pet is set, each row shows only its caption; setData rewrites it as caption plus
        // value.
        chengzhangLabel.text = LanUtil.getValue("105425");
        chengzhangLabel.effectStyle = UILabel.Effect.None;
        textBg[0].transform.localPosition = new Vector2(84, -165);
        chengzhangLabel.fontSize = 18;

        //资质
        zizhiLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        zizhiLabel.depth = 1;
        zizhiLabel.name = "zizhiLabel";
        zizhiLabel.transform.localPosition = new Vector3(-10f, -189, -1);
        zizhiLabel.text = LanUtil.getValue("105424");
        zizhiLabel.effectStyle = UILabel.Effect.None;
        textBg[1].transform.localPosition = new Vector2(84, -189);
        zizhiLabel.fontSize = 18;


        //攻击魂晶
        attackLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        attackLabel.depth = 1;
        attackLabel.name = "attackLabel";
        attackLabel.transform.localPosition = new Vector3(-10f, -242, -1);
        attackLabel.text = LanUtil.getValue(110808);
        attackLabel.effectStyle = UILabel.Effect.None;
        textBg[2].transform.localPosition = new Vector2(84, -242);
        attackLabel.fontSize = 18;

        //暴击魂晶
        critLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        critLabel.depth = 1;
        critLabel.name = "critLabel";
        critLabel.transform.localPosition = new Vector3(-10f, -264, -1);
        critLabel.text = LanUtil.getValue(110809);
        critLabel.effectStyle = UILabel.Effect.None;
        textBg[3].transform.localPosition = new Vector2(84, -264);
        critLabel.fontSize = 18;

        //命中魂晶
        targetLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        targetLabel.depth = 1;
        targetLabel.name = "targetLabel";
        targetLabel.transform.localPosition = new Vector3(-10f, -284, -1);
        targetLabel.text = LanUtil.getValue(110810);
        targetLabel.effectStyle = UILabel.Effect.None;
        textBg[4].transform.localPosition = new Vector2(84, -284);
        targetLabel.fontSize = 18;

        //更新
        updateBtn = UICreate.createButton(gameObject, "Button_defaultImage", 115, -53, 116, 44);
        // These buttons are visible only between setData and resetData, so currentVO is set
        // whenever they can be clicked.
        updateBtn.onClick = (GameObject go) =>
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("UpdateFuse", 0, ModuleParam.ACTION_AUTO, null));
            PetFuseAddWindow.petId = currentVO.petID;
            AppFacade.getInstance().SendNotification("sClickTipIcon", 1040);
        };
        updateBtn.setText("使用资质丹");
        updateBtn.setDepth(3);

        petEggBtn = UICreate.createButton(gameObject, "Button_defaultImage", 115, -97, 116, 44);
        petEggBtn.onClick = (GameObject go) =>
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("UseEggFuse", 0, ModuleParam.ACTION_AUTO, null));
            PetFuseEggWindow.petId = currentVO.petID;
            AppFacade.getInstance().SendNotification("sClickTipIcon", 1040);
        };
        petEggBtn.setText("使用宠物蛋");
        petEggBtn.setDepth(3);
        //ProPerty
        lblProperty = UICreate.createYellowLabel(gameObject, "label", 0, 0, 100, 30);
        lblProperty.text = LanUtil.getValue(110812);
        lblProperty.pivot = UIWidget.Pivot.Center;
        lblProperty.transform.localPosition = new Vector3(79, -133);
        lblProperty.effectStyle = UILabel.Effect.None;

        lblProperty1 = UICreate.createYellowLabel(gameObject, "label", 0, 0, 100, 30);
        lblProperty1.text = LanUtil.getValue(110813);
        lblProperty1.pivot = UIWidget.Pivot.Center;
        lblProperty1.transform.localPosition = new Vector3(79, -212);
        lblProperty1.effectStyle = UILabel.Effect.None;
        //属性底
        UISprite titleBg1 = UICreate.createUISprite(gameObject, "titleBg1", 85, -10);
        titleBg1.SetDimensions(176, 34);
        titleBg1.type = UISprite.Type.Sliced;
        titleBg1.depth = 1;
        
        // Placed last because resetData touches lblProperty, lblProperty1 and both buttons, which
        // are created just above.
        resetData();
    }


    public void OnClick(GameObject go)
    {
    }

    /// <summary>
    /// Rewrites only the aptitude row, leaving currentVO unchanged.
    /// </summary>
    public void setAbility(int beastAbility)
    {
        zizhiLabel.text = LanUtil.getValue("105424") + beastAbility;
    }

    public void setData(PetDetailInfoVO vo)
    {
        // A null pet leaves the slot as it was, and setCall is not fired.
        if (vo == null)
            return;
        currentVO = vo;
        headImage.gameObject.SetActive(true);
        // Fires before the widgets are filled, so the handler sees currentVO set but old label
        // texts.
        if(setCall!=null)
        setCall(id);
        // The icon id comes from the pet config key "<petTypeID>.headPortrait".
        int headPortraitId = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), vo.petTypeID.ToString() + ".headPortrait");
        headImage.Url = UrlManager.ModuleAtlasPath("petIcon", headPortraitId.ToString(), "uiatlas");
        // The colour tag comes from nameColorValue and is closed by "[-]" after the name.
        petNameLabel.text = nameColor[nameColorValue(vo.beastAbility)] + vo.petName + "[-]";
        chengzhangLabel.text = LanUtil.getValue("105425") + vo.beastGrowth;
        zizhiLabel.text = LanUtil.getValue("105424") + vo.beastAbility;
        // These rows use captions 104903, 104905 and 104907, replacing the 110808 to 110810
        // captions set in Start.
        attackLabel.text = LanUtil.getValue(104903) + vo.skySoulValue;
        critLabel.text = LanUtil.getValue(104905) + vo.earthSoulValue;
        targetLabel.text = LanUtil.getValue(104907) + vo.lifeSoulValue; ;
        HavaPet(true);
        lblProperty.gameObject.SetActive(true);
        lblProperty1.gameObject.SetActive(true);
        updateBtn.gameObject.SetActive(true);
        petEggBtn.gameObject.SetActive(true);

        isHaveValue = true;
        string star = "petSoulStar";
        // The red point follows PetsPanel.isFuse each time a pet is set.
        ShowRedTip(PetsPanel.isFuse);
    }


    //清除宠物
    void removeThis(object bc)
    {
        // The slot is emptied before the notification goes out.
        resetData();
        AppFacade.getInstance().SendNotification("rRemoveFusePet");
    }

    //颜色对应值
    string[] nameColor = new string[] { "[ffffff]", "[07ff01]", "[00deff]", "[ff45e7]", "[ffb400]", "[ff0000]" };

    //返回名字对应的颜色值
    private int nameColorValue(int lvl)
    {
        // Scans from tier 5 down, so the highest met threshold wins. With thresholds 0, 100, 200,
        // 300, 400 and 500, aptitude 150 fails tiers 5 to 2 and returns 1, giving "[07ff01]".
        for (int i = 5; i >= 0; i--)
        {
            //当资质值大于配置中的值，则命中
            if (lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(), "aptitude." + (i)))
            {
                return i;
            }
        }
        return -1;
    }


    /// <summary>
    /// removeCall fires first. ShowRedTip(false) must run before currentVO is cleared, because
    /// ShowRedTip returns early on a null currentVO and the red point would stay visible.
    /// </summary>
    public void resetData()
    {
        if (removeCall != null)
            removeCall(id);
        ShowRedTip(false);
        currentVO = null;
        isHaveValue = false;
        petNameLabel.text = "";
        zizhiLabel.text = "";
        chengzhangLabel.text = "";
        attackLabel.text = "";
        targetLabel.text = "";
        critLabel.text = "";
        HavaPet(false);
        lblProperty.gameObject.SetActive(false);
        lblProperty1.gameObject.SetActive(false);
        updateBtn.gameObject.SetActive(false);
        petEggBtn.gameObject.SetActive(false);
        // Only the head image is null-checked; the other widgets are assumed to exist from Start.
        if (headImage != null)
        {
            headImage.gameObject.SetActive(false);
        }

    }



    // 回收掉
    public void dispose()
    {
        // Releases the head image; the slot's labels and buttons are left as they are.
        if (headImage != null)
        {
            headImage.Clean();
        }
        if (line1 != null)
        {
            line1.Clean();
            line1 = null;
        }
        if (line2 != null)
        {
            line2.Clean();
            line2 = null;
        }
    }

    //显示提示需求给玩家看
    UILabel lblProperty;
    /// <summary>
    /// lblProperty and lblProperty1 are created in Start and shown only while a pet is set.
    /// </summary>
    UISprite labelProBg;
    UILabel lblProperty1;
    UISprite labelProBg1;
    //红点提示
    private UISprite pointForgeSoul;
    /// <summary>
    /// Creates the red point on the first show and later only toggles it; hiding before it exists
    /// does nothing, and with no pet the call is ignored.
    /// </summary>
    public void ShowRedTip(bool isShow)
    {
        if (currentVO == null)
            return;
        if (isShow)
        {
            if (pointForgeSoul == null)
            {
                pointForgeSoul = UICreate.createUISprite(gameObject, "tipsIcon", 172, -36);
                pointForgeSoul.depth = 5;
                pointForgeSoul.SetDimensions(15, 15);
                pointForgeSoul.gameObject.name = "redPoint";
            }
            else
            {
                pointForgeSoul.gameObject.SetActive(true);
            }
        }
        else
        {
            if (pointForgeSoul != null)
                pointForgeSoul.gameObject.SetActive(false);
        }
    }



}
