/*
 * Runs the pet skill-book copying dialog, in which the player uses skill-book pages (item
 * 200001019) or gold to copy one or ten books and then picks one result, which is sent to the
 * server. The click handlers first check that no request is pending and whether an unchosen rare
 * result needs an overwrite confirmation. They then check the page count, show gold prompts when
 * needed, and end in SendToServer, which posts the copy request and clears canSend. Server replies
 * reach SetData, which rebuilds a one-slot or ten-slot grid of GetSkillWindowItem and fills it.
 * Each item's choose button calls back through the static instance into SetDisableBtn, which sends
 * the pick. Luck maps through config thresholds onto a nine-star row, and a newbie-guide step
 * counter advances through the same flow.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetSkillWindow : Window
{
    /// <summary>
    /// Set in the constructor and cleared in destroy; GetSkillWindowItem reaches the window only
    /// through this field, so it is null while no window is open.
    /// </summary>
    public static GetSkillWindow instance;
    private GameObject myContent;

    private int w = 574;
    private int h = 558;
    private GameObject moneyGroup;//元宝相关
    private GameObject starObj;//星星容器
    private GameObject manyGroup;//抄写出来的东西
    private GameObject singleGroup;
    private ProgressBar luckProgress;//幸运值

    private UISprite spriteName;
    private UISprite spriteBg1;
    private UISprite spriteBg2;
    private UISprite spriteMoneyIcon;

    private Button btnCopy;
    private Button btnManyCopy;
    private UILabel lblCopy;//普通抄写文本
    private UILabel lblManyCopy;//多抄写

    public UILabel lblMoneyText;
    private UILabel lblContent;
    private UILabel lblTips;

    private UIAtlasSimpleBg spriteCopy;
    private UIAtlasSimpleBg spriteManyCopy;

    private Button btnMany;
    private Button btnSingle;

    /// <summary>
    /// Gold price of one page, used for both the single-page prompt and the ten-page shortfall
    /// prompt.
    /// </summary>
    private int singlePrice = 10;
    /// <summary>
    /// Item whose count decides whether a copy needs gold; InitUI and SetData read the same item
    /// through the literal string.
    /// </summary>
    private int needID = 200001019;
    /// <summary>
    /// False from OnStart until the first SendToServer, so a reply arriving before any request from
    /// this window is shown without the load effect.
    /// </summary>
    private bool isEffect = true;
    /// <summary>
    /// Cleared by SendToServer; while false both click handlers return at once, which keeps a
    /// long-press from firing repeated requests.
    /// </summary>
    public bool canSend = true;
    /// <summary>
    /// Once a result has been picked, GetLevel stops asking for overwrite confirmation.
    /// </summary>
    public bool isChoose = false;//是否选择过

    private List<GetSkillWindowItem> itemList;
    private List<UISlicedSprite> starList;
    private CheckBox autoBuyLab;
    private UILabel lblTip;

    /// <summary>
    /// NGUI colour codes indexed by a book's color value, so that value must lie between 0 and 6.
    /// </summary>
    private string[] QuasInt = new string[] { "000000", "ffffff", "169a25", "0066ff", "cc00ff", "ff7e00", "FF0000" };
    public int luckNum = 0;

    /// <summary>
    /// -1 means no guide is running; 0 to 3 are the pending guide steps, and 4 or more ends the
    /// guide.
    /// </summary>
    private int newBieStep = -1;

    /// <summary>
    /// Set only when a copy request is actually sent, so the long-press repeat on the button
    /// continues only after a successful send.
    /// </summary>
    private bool needContinueManyClick = false;
    private bool singleContinueClick = false;

    public GetSkillWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        base.OnStart();
        setSize(w, h);
        setBGStyle("defaultBaseboard0");

        myContent = UICreate.createGameObject(this.gameObject, 0, 0);
        // Anchors the content at the horizontal centre of the window; every child below is
        // positioned relative to this point.
        myContent.transform.localPosition = new Vector3(w / 2, -242);
        myContent.name = "myContent";
        itemList = new List<GetSkillWindowItem>();
        if (PetSkillPanel.instance != null)
            PetSkillPanel.instance.SetEffect(false);
        isEffect = false;
        InitUI();
    }

    void InitUI()
    {
        starList = new List<UISlicedSprite>();

        lblTip = UICreate.createYellowLabel(myContent, "长按按钮可连续点击", 46, -284, 100, 30, 20);

        autoBuyLab = UICreate.createCheckBox(myContent, "checkbox", 0, 0);
        autoBuyLab.setText("材料不足时使用元宝");
        autoBuyLab.transform.localPosition = new Vector3(-250, -284);
        autoBuyLab.onStateChange = onBoxChange;
        autoBuyLab.name = "autoBuyLab";
        autoBuyLab.setLabelEffect(UILabel.Effect.None);

        lblCopy = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
        lblCopy.name = "lblCopy";
        lblCopy.transform.localPosition = new Vector3(96, -256);
        lblCopy.effectStyle = UILabel.Effect.None;

        lblManyCopy = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
        lblManyCopy.name = "lblManyCopy";
        lblManyCopy.transform.localPosition = new Vector3(-103, -256);
        lblManyCopy.effectStyle = UILabel.Effect.None;

        spriteCopy = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "petSkillBook", "uiatlas"), -129, -256, 34, 30);
        spriteCopy.name = "spriteCopy";

        spriteManyCopy = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "petSkillSeries", "uiatlas"), 71, -256, 34, 30);
        spriteManyCopy.name = "spriteManyCopy";

        lblContent = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
        lblContent.pivot = UIWidget.Pivot.Center;
        lblContent.text = "请选择抄写方式";
        lblContent.transform.localPosition = Vector3.zero;
        lblContent.depth = 5;

        starObj = UICreate.createGameObject(myContent, 13, -156);
        // Nine stars are spaced 50 apart, from x -225 to x 175; SetStar and GetStarNum both assume
        // exactly nine.
        for (int i = 0; i < 9; i++)
        {
            UISlicedSprite skin = NGUITools.AddWidget<UISlicedSprite>(starObj);
            skin.depth = 1;
            skin.pivot = UIWidget.Pivot.TopLeft;
            skin.name = "Tempfeather" + i;
            skin.atlas = MyUISettings.atlas;
            skin.spriteName = "petSoulStar0";
            skin.transform.localScale = new UnityEngine.Vector3(28, 28, -0.01f);
            skin.transform.localPosition = new Vector3(-225 + 50 * i, 0, -0.01f);
            starList.Add(skin);
        }

        btnMany = UICreate.createButton(myContent, "批量抄写", -100, -213, 106, 52, 20);
        btnMany.onClick = ClickMany;

        btnSingle = UICreate.createButton(myContent, "抄写", 100, -213, 106, 52, 20);
        btnSingle.onClick = ClickSingle;

        // Holding either button repeats its click, and the click handlers stop the repeat whenever
        // no request was sent.
        btnMany.isCanContinueClick = true;
        btnSingle.isCanContinueClick = true;

        //背景
        spriteBg2 = UICreate.createUISprite(myContent, "defaultBaseboard6", 0, 12);
        spriteBg2.SetDimensions(500, 306);
        spriteBg2.depth = 2;

        spriteBg1 = UICreate.createUISprite(myContent, "defaultBaseboard10", 0, 32);
        spriteBg1.SetDimensions(522, 374);
        spriteBg1.depth = 1;

        spriteName = UICreate.createUISprite(myContent, "titleBg7", 0, 192);
        spriteName.SetDimensions(393, 30);
        spriteName.name = "labelProBg1";
        spriteName.depth = 3;

        lblTips = UICreate.createLabel(myContent, "获得技能书", 0, 0, 100, 30, 20);
        lblTips.pivot = UIWidget.Pivot.Center;
        lblTips.transform.localPosition = new Vector3(0, 192f);
        lblTips.depth = 4;
        lblTips.effectStyle = UILabel.Effect.None;

        // The gold readout sits on the window root, not on myContent, and is shown only while the
        // auto-buy checkbox is ticked.
        moneyGroup = UICreate.createGameObject(this.gameObject, 486, -526);
        spriteMoneyIcon = UICreate.createUISprite(moneyGroup, "money_3", -48, 0);
        lblMoneyText = UICreate.createYellowLabel1(moneyGroup, "");
        lblMoneyText.name = "bindGoldText";
        lblMoneyText.pivot = UIWidget.Pivot.Left;
        lblMoneyText.transform.localPosition = new Vector3(-24f, -2, 0);
        lblMoneyText.effectStyle = UILabel.Effect.None;
        lblMoneyText.text += PlayerData.getInstance().data.moneyData.gold.ToString();
        moneyGroup.gameObject.SetActive(false);

        int counta = PackListUtil.getInstance().getVoInBag("200001019").counts;
        // Shows the cost against the owned count, for example "1/7" and "10/7" when seven pages
        // are held.
        lblCopy.text = "[000000]" + string.Format("1/{0}", counta) + "[-]";
        lblManyCopy.text = "[000000]" + string.Format("10/{0}", counta) + "[-]";

        // Asks for the current luck value; the stars stay unlit until SetLuckData receives it.
        AppFacade.getInstance().SendNotification("sGetLuck");

        if (NewBieUtil.IsGuiding("PetSkillPanel"))
        {
            newBieStep = 0;
            checkNewBie();
        }
    }

    /// <summary>
    /// Server reply carrying the current luck value; it is stored in luckNum and lights the star row.
    /// </summary>
    public void SetLuckData(Proto51400513 vo)
    {
        luckNum = (int)vo.lucky;
        SetStar(GetStarNum((int)vo.lucky));
    }

    public void SetData(Proto51400510 vo)
    {
        // A single id gets the one-slot layout, and any other count gets the ten-slot grid, so
        // only up to ten ids have a slot to fill.
        if (vo.skill_book_id.Count == 1)//单个
            GetSingle();
        else//多个
            GetMany();

        int counts = PackListUtil.getInstance().getVoInBag("200001019").counts;

        lblCopy.text = "[000000]" + string.Format("1/{0}", counts) + "[-]";
        lblManyCopy.text = "[000000]" + string.Format("10/{0}", counts) + "[-]";

        List<int> skillBookIds = vo.skill_book_id;
        // Each item's index is its slot position, which SendChooseToServer later sends back as
        // skill_index.
        for (int i = 0; i < skillBookIds.Count; i++)
        {
            GetSkillWindowVO getVO = new GetSkillWindowVO();
            getVO.id = skillBookIds[i].ToString();
            getVO.index = i;
            getVO.isEffect = isEffect;
            itemList[i].SetData(getVO);
        }

        luckNum = (int)vo.lucky;
        SetStar(GetStarNum((int)vo.lucky));
    }

    /// <summary>
    /// Stars below starCount use the lit sprite and the rest use the unlit one. starCount must be between 0 and
    /// 9, or starList is indexed out of range.
    /// </summary>
    public void SetStar(int starCount)
    {
        for (int i = 0; i < starCount; i++)
        {
            UISlicedSprite skin = starList[i];
            skin.spriteName = "petSoulStar" + 5;
        }

        for (int i = starCount; i < 9; i++)
        {
            UISlicedSprite skin = starList[i];
            skin.spriteName = "petSoulStar" + 0;
        }
    }

    /// <summary>
    /// Returns the index of the first "star.each" threshold in the pet config that exceeds lucky,
    /// or 9 when lucky reaches every threshold. For example, thresholds 10, 20 and 30 with lucky 15
    /// give 1, because 15 is not below 10 but is below 20.
    /// </summary>
    public int GetStarNum(int lucky)
    {
        Dictionary<string, object> petConfig = ConfigManager.getInstance().getMiniJson("pet");
        List<object> thresholds = JsonUtil.getMiniObject(petConfig, "star.each") as List<object>;

        for (int i = 0; i < thresholds.Count; i++)
        {
            if ((lucky < Convert.ToInt32(thresholds[i].ToString())))
            {
                return i;
            }
        }

        return 9;
    }

    /// <summary>
    /// Advances the guide one step per call. Steps 0 and 2 pass this method as the guide's
    /// callback, so finishing a guide starts the next step, and SetDisableBtn also calls it when a
    /// book is picked. Step 1 waits for the copied items: while the list is empty it reschedules
    /// itself every 0.3 s instead of advancing.
    /// </summary>
    void checkNewBie()
    {
        if (newBieStep == 0)
        {
            //第二步，引导抄写按钮
            NewBieUtil.ShowGuiding(btnSingle, checkNewBie);
            newBieStep++;
        }
        else if (newBieStep == 1)
        {
            //第三步，引导选中第一本技能书
            if (itemList.Count == 0)
            {
                // 收到服务器通知还未刷新列表，继续等待
                this.Invoke("checkNewBie", 0.3f);
            }
            else
            {
                itemList[0].showGuide();
                newBieStep++;
            }
        }
        else if (newBieStep == 2)
        {
            // 第四步，引导充注技能书按钮
            NewBieUtil.ShowGuiding(base.closeBtn, checkNewBie);
            newBieStep++;
        }
        else if (newBieStep == 3)
        {
            // 第五步，进去技能栏界面
            PetSkillPanel.instance.showGuide();
            newBieStep++;
        }
    }

    /// <summary>
    /// Clears the continue flag first, so the repeat stops unless BuyMany runs synchronously during
    /// this call.
    /// </summary>
    void ClickMany(GameObject go)
    {
        needContinueManyClick = false;
        if (!canSend)
            return;

        int ownedCount = PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;

        // When a rare result is still unchosen, the player must confirm the overwrite first, and
        // the copy then continues in ManyNeedDelay.
        if (!GetLevel())
        {
            ManyNoDelay();
        }
        else
        {
            MyAlert.getInstance().showWindow("抄写出稀有的技能书\n确定要覆盖？", ManyNeedDelay, "");
        }

        // When the confirmation alert was shown, no send has happened yet, so the long-press
        // repeat stops here as well.
        if (!needContinueManyClick)
            btnMany.StopContinueClick();
    }

    void ManyNeedDelay()
    {
        JudgeMany(true);
    }

    void ManyNoDelay()
    {
        JudgeMany(false);
    }

    /// <summary>
    /// isDelay is true when an overwrite alert is still open from ClickMany. That alert is closed,
    /// and the gold prompt opens 0.5 s later instead of at once.
    /// </summary>
    void JudgeMany(bool isDelay)
    {
        int ownedCount = PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;

        // Ten pages copy without gold; with fewer, either auto-buy sends directly or the player is
        // asked to pay for the shortfall.
        if (PackListUtil.getInstance().getDragInfoVO(needID.ToString()).counts < 10)
        {
            if (autoBuyLab.Selected)
            {
                BuyMany();
            }
            else
            {
                if (isDelay)
                {
                    MyAlert.getInstance().destroy();
                    this.Invoke("ManyDelay", 0.5f);
                }
                else
                {
                    ManyDelay();
                }
            }
        }
        else
        {
            BuyMany();
        }
    }

    void ManyDelay()
    {
        int ownedCount = PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;
        // Prices only the missing pages; for example, with 3 owned the prompt offers 7 pages for
        // 10 × 7 = 70 gold.
        MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(101226), singlePrice * (10 - ownedCount), "技能书页*" + (10 - ownedCount)), BuyMany, "");
    }

    /// <summary>
    /// The request itself carries no gold amount, only the action, so the gold is not sent from
    /// this side.
    /// </summary>
    void BuyMany()
    {
        needContinueManyClick = true;
        SendToServer(1);
    }

    /// <summary>
    /// Mirrors ClickMany for a single copy, with its own continue flag.
    /// </summary>
    void ClickSingle(GameObject go)
    {
        singleContinueClick = false;
        if (!canSend)
            return;

        if (!GetLevel())
        {
            SingleNoDelay();
        }
        else
        {
            MyAlert.getInstance().showWindow("抄写出稀有的技能书\n确定要覆盖？", SingleNeedDelay, "");
        }

        if (!singleContinueClick)
        {
            btnSingle.StopContinueClick();
        }
    }

    void SingleNeedDelay()
    {
        JugdgeSingle(true);
    }

    void SingleNoDelay()
    {
        JugdgeSingle(false);
    }

    void JugdgeSingle(bool isDelay)
    {
        // One page is enough for a single copy, so gold is needed only when none are held.
        if (PackListUtil.getInstance().getDragInfoVO(needID.ToString()).counts == 0)
        {
            if (autoBuyLab.Selected)
            {
                BuySingle();
            }
            else
            {
                // Closes the open overwrite alert and delays the gold prompt by 0.5 s, as in
                // JudgeMany.
                if (isDelay) {
                    MyAlert.getInstance().destroy();
                    this.Invoke("SingleUseMoney", 0.5f);
                } else {
                    SingleUseMoney();
                }
            }
        }
        else
        {
            BuySingle();
        }
    }

    void SingleUseMoney()
    {
        MyAlert.getInstance().showWindow(string.Format("是否花费{0}元宝购买{1}", singlePrice, "技能书页"), BuySingle, "");
    }

    void BuySingle()
    {
        singleContinueClick = true;
        SendToServer(0);
    }

    /// <summary>
    /// Action 1 requests ten copies and 0 requests one. isEffect is raised so that the reply's
    /// items play the load effect.
    /// </summary>
    void SendToServer(int single)
    {
        canSend = false;

        Proto11400510 vo = new Proto11400510();
        vo.acton = single;
        AppFacade.getInstance().SendNotification("sCreateSkill", vo);
        isEffect = true;
    }

    /// <summary>
    /// Destroys any previous result grid and rebuilds a single slot, so itemList always matches the
    /// displayed items.
    /// </summary>
    void GetSingle()
    {
        lblContent.gameObject.SetActive(false);
        if (manyGroup != null)
            GameObject.Destroy(manyGroup);

        manyGroup = UICreate.createGameObject(myContent, 0, 54);
        itemList.Clear();
        int count = 0;
        for (int i = 0; i < 1; i++)
        {
            GameObject bg = UICreate.createGameObject(manyGroup, 0 + 0 * 100, 0 + (-i * 144));
            GetSkillWindowItem item = bg.AddComponent<GetSkillWindowItem>();
            itemList.Add(item);
            item.Init();
            bg.name = "item_" + count;
            count++;
        }
    }

    /// <summary>
    /// Builds two rows of five slots, with x from -200 in steps of 100 and rows 144 apart; for
    /// example, item 7 has i = 1 and j = 2, giving x 0 and y -144.
    /// </summary>
    void GetMany()
    {
        lblContent.gameObject.SetActive(false);
        if (manyGroup != null)
            GameObject.Destroy(manyGroup);

        manyGroup = UICreate.createGameObject(myContent, 0, 110);
        itemList.Clear();
        int count = 0;
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                GameObject bg = UICreate.createGameObject(manyGroup, -200 + j * 100, 0 + (-i * 144));
                GetSkillWindowItem item = bg.AddComponent<GetSkillWindowItem>();
                itemList.Add(item);
                item.Init();
                bg.name = "item_" + count;
                count++;
            }
        }
    }

    /// <summary>
    /// True when some displayed book has color 4 or higher and nothing has been picked yet.
    /// ClickMany and ClickSingle use it to ask before overwriting a rare result.
    /// </summary>
    public bool GetLevel()
    {
        bool hasRareItem = false;

        if (itemList == null)
            return false;

        for (int i = 0; i < itemList.Count; i++)
        {
            // The scan stops at the first slot without a book, so books after an empty slot are
            // not counted.
            if(itemList[i] == null || itemList[i].toolVO == null)
            {
                break;
            }

            if (itemList[i].toolVO.color >= 4)
                hasRareItem = true;
        }

        if (isChoose)
            return false;

        return hasRareItem;
    }

    /// <summary>
    /// While auto-buy is ticked, the gold amount replaces the long-press hint in the same area.
    /// </summary>
    void onBoxChange(bool isCheck)
    {
        moneyGroup.SetActive(isCheck);
        lblTip.gameObject.SetActive(!isCheck);
    }

    public void RefreshMoney()
    {
        FontConfig.changeNumLabel(lblMoneyText);
        lblMoneyText.text += PlayerData.getInstance().data.moneyData.gold.ToString();
    }

    /// <summary>
    /// Called by an item's choose button. With five or more stars, picking a book below color 4
    /// asks for confirmation, and the book name is shown in its colour. Otherwise the pick is
    /// applied and sent at once.
    /// </summary>
    public void SetDisableBtn(int index, string id)
    {
        checkNewBie();
        if (GetStarNum(luckNum) >= 5 && MoreUtil.getVoById(id).color < 4)
        {
            MyAlert.getInstance().showWindow(string.Format("{0}确定选择{1}技能书吗？{2}", "[000000]", "[" + QuasInt[MoreUtil.getVoById(id).color] + "]" + MoreUtil.getVoById(id).name + "[-]", "[-]"), delegate ()
            {
                SetBtn(index);
                SendChooseToServer(index);
            }, "", null, 0, true);
        }
        else
        {
            SetBtn(index);
            SendChooseToServer(index);
        }
    }

    /// <summary>
    /// Locks every choose button and marks the picked one; setting isChoose also turns off later
    /// overwrite confirmations.
    /// </summary>
    public void SetBtn(int index)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i != index)
                itemList[i].SetBtnDisable();
            else
                itemList[i].SetChoose();
        }
        isChoose = true;
    }

    public void SendChooseToServer(int index)
    {
        Proto11400511 vo = new Proto11400511();
        vo.skill_index = index;
        AppFacade.getInstance().SendNotification("sChoosePetSkill", vo);
    }

    /// <summary>
    /// instance is cleared before base.destroy, so items stop reaching this window. The panel
    /// refreshes its data and then gets back the effect that OnStart disabled.
    /// </summary>
    public override void destroy()
    {
        instance = null;
        if (PetSkillPanel.instance != null)
            PetSkillPanel.instance.setData();

        base.destroy();

        if (PetSkillPanel.instance != null)
            PetSkillPanel.instance.SetEffect(true);
    }
}


/// <summary>
/// One slot in the result grid. Init must run before SetData, because SetData writes to the image
/// and label that Init creates.
/// </summary>
public class GetSkillWindowItem : MonoBehaviour
{
    public ToolVO toolVO;
    private GameObject effectObj;
    private ToolImage thingImage;
    private Button btnChoose;
    private Button buyBtn;
    private GetSkillWindowVO myVO;
    private UILabel lblExp;
    private UILabel lblName;

    private int posId;//抄写出来的东西ID

    public void Init()
    {
        thingImage = UICreate.create<ToolImage>(this.gameObject, 0f, 0f);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = true;
        thingImage.cellType = CellType.Cell_Prop;
        thingImage.setPackImageDepth(5);

        btnChoose = UICreate.createButton(this.gameObject, "选择", 0, -78, 75, 35, 24);
        btnChoose.styleName = "Button2";
        btnChoose.setSize(75, 35);
        btnChoose.FontSize = 20;
        btnChoose.onClick = OnClickBtn;
        btnChoose.setDepth(5);

        lblName = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, -51f);
        lblName.text = "初级命中";
        lblName.effectStyle = UILabel.Effect.None;
        lblName.depth = 5;
    }

    public void SetData(GetSkillWindowVO vo)
    {
        myVO = vo;

        // The effect bundle loads asynchronously, and loadCompelete attaches it under this slot
        // when the load finishes.
        if (vo.isEffect)
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_getSkill", @"effects/pet"), loadCompelete, null, null, null, 2);

        string id = vo.id;
        toolVO = MoreUtil.PackVo(id);
        thingImage.Value = toolVO;
        lblName.text = toolVO.name;
    }

    private void loadCompelete(LoadParam param)
    {
        // The load can finish after this slot's group has been destroyed, for example by the next
        // reply rebuilding the grid.
        if (this.transform == null)
            return;

        effectObj = Instantiate(param.assetbundle.Load("GUI_CW_getSkill", typeof(GameObject))) as GameObject;
        effectObj.transform.parent = this.transform;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.eulerAngles = Vector3.zero;
        effectObj.transform.localPosition = new Vector3(0, 0, 0);
        // The bundle resource is released right after instancing; the instance stays parented
        // under this slot.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_getSkill", @"effects/pet"));
    }

    void OnClickBtn(GameObject go)
    {
        // A slot is clickable before any reply has filled it, so a click without data is ignored.
        if (myVO == null)
            return;

        GetSkillWindow.instance.SetDisableBtn(myVO.index, myVO.id);
    }

    public void SetBtnDisable()
    {
        btnChoose.enable = false;
    }

    public void SetChoose()
    {
        btnChoose.enable = false;
        btnChoose.setText("已选择");
        btnChoose.setUnableColor();
    }

    public void showGuide()
    {
        NewBieUtil.ShowGuiding(btnChoose);
    }
}

/// <summary>
/// Data passed from GetSkillWindow.SetData to one slot; index is the slot position sent back when
/// the book is chosen.
/// </summary>
public class GetSkillWindowVO
{
    public string id;
    public int index;
    public bool isEffect = true;
}
