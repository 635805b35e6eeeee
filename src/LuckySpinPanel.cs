/*
 * Main spin wheel. It builds three draw buttons, a checkbox that skips the animation, a rotating
 * needle, and eight item slots placed on a circle. A button click sends sLottery with windowIndex
 * and the button's index. The shared LuckySpinConfig.canClick flag then blocks further clicks
 * until SetLotteryData delivers a result. The last index in the result decides where the needle
 * stops. With animation on, iTween turns the needle holder, each update lights the slot under it,
 * and completion lights every slot in the result. SetData fills slots, description and button
 * costs, and must follow Start.
 */
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class LuckySpinPanel : MonoBehaviour
{
    private GameObject objectMiddle;
    private UIAtlasSimpleBg spriteNeedle;
    private UIAtlasSimpleBg spriteStart;

    private GameObject content;
    private GameObject eachContent;
    private List<LuckSpinPanelItem> itemList;
    private Button luckyOneBtn;
    private Button luckyTenBtn;
    private Button luckyFiveTenBtn;
    private CheckBox buySomething;
    private UILabel lblDetail;
    private List<Button> buttonList;
    /// <summary>
    /// Degrees added by the latest spin, as returned by GetNeedAngle.
    /// </summary>
    float angle;
    /// <summary>
    /// Angular width of one slot; 8 slots times 45 degrees make a full turn.
    /// </summary>
    int eachAngle = 45;
    int each = 8;
    /// <summary>
    /// Slot where the needle currently rests. It starts at 2 because the holder starts at 90
    /// degrees, which is 2 x 45.
    /// </summary>
    int startIndex = 2;
    /// <summary>
    /// 0 for the purchase window and 1 for any other, set by SetWindow and sent as type1.
    /// </summary>
    public int windowIndex = 0;
    /// <summary>
    /// Cleared when the checkbox is ticked, which makes results appear without spinning.
    /// </summary>
    bool isEnableAnimation = true;

    private LuckySpinPanel()
        : base()
    {

    }

    // Use this for initialization
    void Start()
    {
        gameObject.name = "LuckySpinPanel";
        InitUI();
    }

    void InitUI()
    {
        buttonList = new List<Button>();
        buySomething = UICreate.createCheckBox(gameObject, "checkbox", 0, 0);
        buySomething.setLabelEffect(UILabel.Effect.None);
        buySomething.gameObject.name = "autoUseBox";
        buySomething.setLocation(549, -488, 0);
        buySomething.setText("");
        buySomething.onStateChange = OnStateChange;

        lblDetail = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblDetail.gameObject.name = "lblDetail";
        lblDetail.depth = 6;
        lblDetail.effectStyle = UILabel.Effect.None;
        lblDetail.transform.localPosition = new Vector3(65, -497);

        luckyOneBtn = UICreate.createButton(gameObject, "抽1次", 136, -542, 180, 52, 24);
        luckyOneBtn.onClick = ClickBtn;
        luckyOneBtn.gameObject.name = "luckyOneBtn";
        luckyOneBtn.styleName = "Button1";
        luckyOneBtn.FontSize = 20;

        luckyTenBtn = UICreate.createButton(gameObject, "抽10次", 356, -542, 180, 52, 24);
        luckyTenBtn.onClick = ClickBtn;
        luckyTenBtn.gameObject.name = "luckyTenBtn";
        luckyTenBtn.styleName = "Button1";
        luckyTenBtn.FontSize = 20;

        luckyFiveTenBtn = UICreate.createButton(gameObject, "抽50次", 575, -542, 180, 52, 24);
        luckyFiveTenBtn.onClick = ClickBtn;
        luckyFiveTenBtn.gameObject.name = "luckyFiveTenBtn";
        luckyFiveTenBtn.styleName = "Button1";
        luckyFiveTenBtn.FontSize = 20;

        buttonList.Add(luckyOneBtn);
        buttonList.Add(luckyTenBtn);
        buttonList.Add(luckyFiveTenBtn);

        //显示按钮动画
        UIAtlasSimpleBg atlasBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("LuckySpin", "jumpAnimation", "uiatlas"), 609, -488, 1, 1);
        atlasBg.depth = 3;
        SimpleBg simpleBg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("LuckSpin/spin.png"), 356, -327);
        simpleBg.depth = -1;

        itemList = new List<LuckSpinPanelItem>();


        content = UICreate.createGameObject(gameObject, 396, -325);
        content.name = "content";

        // iTween rotates objectMiddle. The needle is its child, so rotating it swings the needle
        // around content's origin.
        objectMiddle = UICreate.createGameObject(content, 0, 0, 0);
        objectMiddle.name = "objectMiddle";

        spriteNeedle = UICreate.createUIAtlasSimpleBg(objectMiddle, UrlManager.ModuleAtlasPath("LuckySpin", "spin","uiatlas"), 14, 0, 1, 1);
        spriteNeedle.transform.localEulerAngles = new Vector3(0, 0, -90);
        // The holder starts at 90 degrees, pointing at slot 2. The needle's -90 cancels this, so
        // the sprite itself appears unrotated.
        objectMiddle.transform.localEulerAngles = new Vector3(0, 0, 90);

        eachContent = UICreate.createGameObject(content, 0, 0);
        eachContent.name = "eachContent";
        // Slots run counterclockwise from the positive x axis, 45 degrees apart on a radius of
        // 150. For example, slot 2 at 90 degrees sits at (0, 150) before its -13 y nudge.
        for (int i = 0; i < 8; i++)
        {
            GameObject eachObj = UICreate.createGameObject(eachContent, 0, 0);
            eachObj.name = string.Format("tool{0}", i);
            float j = Mathf.Deg2Rad * (i * 45);
            eachObj.transform.localPosition = new Vector3(150 * Mathf.Cos(j), 150 * Mathf.Sin(j));
            // The nudges pull the four axis slots 13 units toward the center and the four diagonal
            // slots 2 units vertically toward the horizontal axis.
            switch (i)
            {
                case 0:
                    eachObj.transform.localPosition += new Vector3(-13, 0, 0);
                    break;
                case 1:
                    eachObj.transform.localPosition += new Vector3(0, -2, 0);
                    break;
                case 2:
                    eachObj.transform.localPosition += new Vector3(0, -13, 0);
                    break;
                case 3:
                    eachObj.transform.localPosition += new Vector3(0, -2, 0);
                    break;
                case 4:
                    eachObj.transform.localPosition += new Vector3(13, 0, 0);
                    break;
                case 5:
                    eachObj.transform.localPosition += new Vector3(0, 2, 0);
                    break;
                case 6:
                    eachObj.transform.localPosition += new Vector3(0, 13, 0);
                    break;
                case 7:
                    eachObj.transform.localPosition += new Vector3(0, 2, 0);
                    break;
                default:
                    break;
            }
            LuckSpinPanelItem item = eachObj.AddComponent<LuckSpinPanelItem>();
            // itemList order equals slot index, so result indices address itemList directly.
            itemList.Add(item);
        }
    }

    private void OnStateChange(bool isEnable)
    {
        // A ticked box means no animation.
        isEnableAnimation = !isEnable;
    }

    //默认点击事件
    private void ClickBtn(GameObject go) 
    {
        // canClick is static on LuckySpinConfig, so this lock is shared with anything else that
        // reads it. This class sets it back to true in SpinObject's no-animation path and in
        // AnimationComplete.
        if (!LuckySpinConfig.canClick)
            return;
        LuckySpinConfig.canClick = false;
        int index = 0;
        // The button is identified by its GameObject name. An unknown name keeps index 0.
        switch (go.name)
        {
            case "luckyOneBtn":
                index = 0;
                break;
            case "luckyTenBtn":
                index = 1;
                break;
            case "luckyFiveTenBtn":
                index = 2;
                break;
            default:
                break;
        }
        Proto.Proto10101802 proto;
        proto = new Proto.Proto10101802();
        // type1 carries the window kind, and type2 carries the button index: 0, 1 or 2 for the
        // buttons labeled 1, 10 and 50 draws.
        proto.type1 = windowIndex;
        proto.type2 = index;
        AppFacade.getInstance().SendNotification("sLottery", proto);
    }

    /// <summary>
    /// list needs at least itemList.Count (8) items, which are applied by slot position. cost is
    /// matched to buttons by position. line is shown as the amount that earns one draw, spent in
    /// the purchase window or recharged otherwise.
    /// </summary>
    public void SetData(List<ProtoItem> list,List<int>cost,int line)
    {
        for (int i = 0; i < itemList.Count; i++)
		{
            itemList[i].SetTool(list[i]);
        }
        if(windowIndex == 0)
            lblDetail.text = string.Format("活动期间角色累计消费[00ff00][u]{0}元宝[/u][-]，获得一次抽奖次数", line);
        else
            lblDetail.text = string.Format("活动期间角色累计充值[00ff00][u]{0}元宝[/u][-]，获得一次抽奖次数", line);
        SetBtn(cost);
        // Clears any glow left over from a previous result.
        CleanSelect();
    }

    #region 设置按钮阶段
    /// <summary>
    /// A cost of zero leaves that button's text and icon unchanged. Only the text before the first
    /// space is kept, so a repeated call replaces the old cost instead of appending. For example,
    /// "X 20" with cost 30 becomes "X 30".
    /// </summary>
    void SetBtn(List<int> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if(list[i]==0)
                continue;
            buttonList[i].setText(buttonList[i].getText().Split(' ')[0] + " " + list[i]);
            buttonList[i].FontSize = 20;
            buttonList[i].label.transform.localPosition = new Vector3(-12, 0, 0);
            StartCoroutine(CreateIcon(buttonList[i]));
        }
    }

    #region 创建效果图片
    /// <summary>
    /// Yields once, so placement uses the label's width a frame later. An existing money_3 icon is
    /// only repositioned, so repeated SetBtn calls do not stack icons.
    /// </summary>
    IEnumerator CreateIcon(Button btn)
    {
        yield return 1;
        Transform oldIcon = btn.label.transform.Find("money_3");
        if (oldIcon != null)
        {
            oldIcon.localPosition = new Vector3(btn.label.width/2, 4, 0);
            yield break;
        }
        UISprite imgBg = UICreate.createUISprite(btn.label.gameObject, "money_3", 47, 4);
        imgBg.depth = 5;
        imgBg.SetDimensions(30,23);
        imgBg.gameObject.name = "money_3";
        imgBg.pivot = UIWidget.Pivot.Left;
        imgBg.transform.localPosition = new Vector3(btn.label.width/2, 4, 0);
    }

    #endregion
    #endregion 


    public void SetLotteryData(List<int> list)
    {
        // The list must be non-empty. Its last entry is the needle's stop slot, and the whole list
        // is lit afterwards.
        SpinObject(list[list.Count - 1], list);
    }

    public void SpinObject(int lastIndex,List<int> list)
    {
        if(!isEnableAnimation)
        {
            ShowSelect(list);
            LuckySpinConfig.canClick = true;
            return;
        }
        // Stop indices above 7 are capped at the last slot. Negative values are not adjusted.
        if (lastIndex >= 7)
            lastIndex = 7;
        // GetNeedAngle also moves startIndex to the stop slot. In the no-animation path above it
        // is not called and the needle does not move, so startIndex stays in step with the needle.
        angle = GetNeedAngle(lastIndex);

        // RotateAdd adds angle degrees around z with cubic ease-out at speed 500. It calls
        // AnimationUpdate on every update and AnimationComplete with the result list at the end,
        // both by message name on this GameObject.
        Hashtable args = new Hashtable();
        args.Add("speed", 500f);
        args.Add("easeType", iTween.EaseType.easeOutCubic);
        args.Add("z", angle);//（Number of degrees to tween
        args.Add("onupdate", "AnimationUpdate");
        args.Add("onupdateparams", "z");//来源于Hashtable args的值；来源是字符串，而不是Hashtable键"z"
        args.Add("onupdatetarget", this.gameObject);
        args.Add("oncomplete", "AnimationComplete");
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncompleteparams", list);
        iTween.RotateAdd(objectMiddle, args);
    }

    void AnimationComplete(List<int> list)
    {
        ShowSelect(list);
        LuckySpinConfig.canClick = true;
    }

    void AnimationUpdate()
    {
        // Maps the holder's z angle to the slot it points at: slot i covers i*45 - 22.5 up to i*45
        // + 22.5. For example, z = 100 falls in slot 2 (67.5 to 112.5). Angles from 337.5 to 360
        // match no range and keep index 0, which is slot 0's direction.
        float zValue = objectMiddle.transform.localEulerAngles.z;
        // localEulerAngles returns 0 to 360, so this shift only turns 0 into 360, which then falls
        // to the default slot 0.
        if (zValue <= 0)
            zValue += 360;
        int index = 0;
        for (int i = 0; i < 8; i++)
        {
            if (zValue >= i * eachAngle-eachAngle/2f && zValue < (i + 1) * eachAngle-eachAngle/2f)
            {
                index = i;
            }
        }
        for (int i = 0; i < 8; i++)
        {
            if (i == index)
                itemList[i].SetEnable(true);
            else
                itemList[i].SetEnable(false);
        }
    }

    void CleanSelect()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetEnable(false);
        }
    }

    /// <summary>
    /// Hides every glow, then lights each listed index. A duplicate just lights the same slot
    /// again, and an index outside 0 to 7 throws ArgumentOutOfRangeException.
    /// </summary>
    void ShowSelect(List<int>indexList)
    {
        for (int j = 0; j < itemList.Count; j++)
        {
            itemList[j].SetEnable(false);
        }
        for (int i = 0; i < indexList.Count; i++)
        {
            int index = indexList[i];
            itemList[index].SetEnable(true);
        }
    }

    public void SetWindow(string name)
    {
        // Any name other than PurchaseSpin selects windowIndex 1.
        if (name == LuckySpinConfig.PurchaseSpin)
            windowIndex = 0;
        else
            windowIndex = 1;
    }

    /// <summary>
    /// 计算需要旋转的角度
    /// </summary>
    /// <param name="_endIndex"></param>
    /// <returns></returns>
    int GetNeedAngle(int _endIndex)
    {
        // Counts slot steps forward from startIndex to _endIndex, wrapping past slot 7, then adds
        // 5 to 9 full turns, since the integer Random.Range excludes its maximum. From 2 to 1
        // gives 1+8-1-2+1 = 7 steps; from 2 to 5 gives 3 steps. Steps times 45 is the number of
        // degrees to add.
        int needIndex = 0;
        if(startIndex>_endIndex)
            needIndex = _endIndex + each -1 - startIndex+1 + 8 * UnityEngine.Random.Range(5, 10);
        else
            needIndex = _endIndex - startIndex + 8 * UnityEngine.Random.Range(5, 10);
        startIndex = _endIndex;
        return needIndex * eachAngle;
    }

    void OnDestroy()
    {

    }
}
