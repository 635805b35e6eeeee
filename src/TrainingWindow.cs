/*
 * Builds and drives the training window. initUI creates ten cloud slots, the lingqi and xianqi
 * totals, and two button groups (yungong and shougong), of which one is shown at a time. Every
 * button routes through onBtnClick, which sends an AppFacade notification. It may also play a
 * flying-effect animation and flip the visible group. The public methods take Proto messages and
 * refresh labels, clouds and button state. lingqiNum, xianqiNum and their last values are shared
 * between shougong and the frame-timer animation that counts the totals up.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using System.Collections;

public class TrainingWindow : Window

{
    //动画最好在FrameEnterFrame里做，用StartCoroutine的话受FPS影响比较大，Phone上面比较卡


    private bool isPress = false;

    
    private UILabel lblLingqi;

    private int lingqiNum;//灵气值
    
    private int xianqiNum;//仙气值
    
    private UILabel lblXianqi, lblRule, lblGotoFeisheng, lblCopperCost1, lblGoldCost1, lblCopperCost2, lblGoldCost2, lblTimesLimit1, lblTimesLimit2;
    
    private Button btnXianqiExchange, btnCopperYungong, btnGoldYungong, btnShougong, btnTalentDirect, btnImmortalDirect;
    private UIAtlasSimpleBg man, bgMountain, stone;

    private GameObject yungongGroup, shougongGroup, cloudGroup;

    /// <summary>
    /// Holds one Cloud per row of cloudPoints. Its index matches the index into cloud_vc and
    /// cloud_type_vc in yungong and setData.
    /// </summary>
    private List<Cloud> cloudList;

    /// <summary>
    /// These are ten local x/y positions inside cloudGroup. They place the clouds, and they are
    /// also the destinations of the effect copies in both load callbacks.
    /// </summary>
    private float[,] cloudPoints = { {346, -16}, {488, -16}, {270, -98}, {564, -98}, {174, -181}, {642, -181}, {236, -248}, {598, -246}, {326, -311}, {512, -311} };

    private int[] index = { 1, 1 };
    //after run
    protected override void OnStart()
    {
        // Builds every widget first, because the public update methods write to the labels and
        // groups without null checks.
        initUI();
        AppFacade.getInstance().RegisterMediator(new TrainingMediator(this));
    }
    
    /// <summary>
    /// This is the frame counter for cloudCollectAnim, reset by cloudCollect. Loops in this class
    /// declare their own local i, which hides it.
    /// </summary>
    int  i=0;
    int j=0;
    bool hasSetEffect = false;
	//创建窗口界面
    private void initUI()
    {
        setSize(978, 510);
        
        //-------------------------背景云-------------//
        
        cloudList = new List<Cloud>();

        // Cloud positions and effect targets are local to this group, so moving it shifts them all
        // together.
        cloudGroup = UICreate.createGameObject(content, 0, 0, 0);
        cloudGroup.name = "cloudGroup";
        cloudGroup.transform.localPosition = new Vector3(92, -65);

        // Ten clouds, one per row of cloudPoints. The update methods read exactly ten entries, so
        // this count must stay in step with them.
        for (int i = 0; i < 10; i++)
        {
            Cloud cloud = UICreate.createGameObject(cloudGroup).AddComponent<Cloud>();
            cloud.transform.localPosition = new Vector3(cloudPoints[i,0], cloudPoints[i,1]);
            cloudList.Add(cloud);
        }
        
        //--------------------灵气值文本---------------//
        lblLingqi = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblLingqi.name = "lblLingqi";
        lblLingqi.effectStyle = UILabel.Effect.None;
        lblLingqi.transform.localPosition = new Vector3(108, -381);
        
        lblXianqi = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblXianqi.name = "lblXianqi";
        lblXianqi.effectStyle = UILabel.Effect.None;
        lblXianqi.transform.localPosition = new Vector3(108, -409);

        //--------------------灵气值文本背景---------------//

        UIAtlasSimpleBg lingqiBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("flyUp", "ling", "uiatlas"), 91, -379);
        lingqiBg.depth = 2;
        UIAtlasSimpleBg xianqiBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("flyUp", "xian", "uiatlas"), 91, -409);
        xianqiBg.depth = 2;
        //----------------------说明文本-------------------//
        lblRule = UICreate.createLabel(content, LanUtil.getValue(108001), 0, 0, 100, 30, 20);
        lblRule.name = "lblRule";
        lblRule.effectStyle = UILabel.Effect.None;
        lblRule.transform.localPosition = new Vector3(52, -512);

        // Makes the rule label clickable. The centre is offset by half the width so the box spans
        // a label that extends to the right of its origin.
        BoxCollider boxCollider = lblRule.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(lblRule.width, lblRule.height);
        boxCollider.center = new Vector3(lblRule.width / 2, 0);
        boxCollider.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go)
        {
            TipsPanel.getInstance().ShowWindow(LanUtil.getValue(108000), LanUtil.getValue(108001), 550, 450, 18, 0, 0,true);
        };
        //----------------------飞升查看-------------------//

        lblGotoFeisheng = UICreate.createLabel(content, LanUtil.getValue(108002), 0, 0, 100, 30, 20);
        lblGotoFeisheng.name = "lblGotoFeisheng";
        lblGotoFeisheng.effectStyle = UILabel.Effect.None;
        lblGotoFeisheng.transform.localPosition = new Vector3(870, -513);
        BoxCollider boxCollider1 = lblGotoFeisheng.gameObject.AddComponent<BoxCollider>();
        boxCollider1.size = new Vector3(lblRule.width, lblRule.height);
        boxCollider1.center = new Vector3(lblGotoFeisheng.width / 2, 0);
        boxCollider1.gameObject.AddComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            // Closes this window before asking for the flyUpWindow menu to open.
            destroy();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("flyUpWindow"));
        };

        //----------------------仙气兑换按钮-------------------//

        btnXianqiExchange = UICreate.createButton(content, LanUtil.getValue(108003), 0, 0, 125, 60, 24);
        btnXianqiExchange.name = "btnXianqiExchange";
        btnXianqiExchange.FontSize = 22;
        btnXianqiExchange.setDepth(2);
        btnXianqiExchange.setSize(110, 50);
        btnXianqiExchange.transform.localPosition = new Vector3(145, -449);
        // All buttons share onBtnClick, which switches on the GameObject name. The name
        // assignments must match its case labels.
        btnXianqiExchange.onClick = onBtnClick;

        yungongGroup = UICreate.createGameObject(content, 0, 0, 0);
        yungongGroup.name = "yungongGroup";
        yungongGroup.transform.parent = content.transform;


        UISprite copperIcon = UICreate.createMoneyIcon(yungongGroup, 0);
        copperIcon.transform.localPosition = new Vector3(327, -481);

        UISprite goldIcon = UICreate.createMoneyIcon(yungongGroup, 3);
        goldIcon.transform.localPosition = new Vector3(614, -481);


        //----------------------铜钱消耗-------------------//

        lblCopperCost1 = UICreate.createYellowLabel(yungongGroup, "", 0, 0, 100, 30, 20);
        lblCopperCost1.name = "lblCopperCost1";
        lblCopperCost1.transform.localPosition = new Vector3(348, -483);

        //----------------------元宝消耗-------------------//

        lblGoldCost1 = UICreate.createYellowLabel(yungongGroup, "", 0, 0, 100, 30, 20);
        lblGoldCost1.name = "lblGoldCost1";
        lblGoldCost1.transform.localPosition = new Vector3(638, -483);

        //----------------------铜钱次数-------------------//

        lblTimesLimit1 = UICreate.createLabel(yungongGroup, "", 0, 0, 100, 30, 20);
        lblTimesLimit1.name = "lblTimesLimit1";
        lblTimesLimit1.effectStyle = UILabel.Effect.None;
        lblTimesLimit1.transform.localPosition = new Vector3(310, -505);

        lblTimesLimit2 = UICreate.createLabel(yungongGroup, LanUtil.getValue(108004), 0, 0, 100, 30, 20);
        lblTimesLimit2.name = "lblTimesLimit2";
        lblTimesLimit2.effectStyle = UILabel.Effect.None;
        lblTimesLimit2.transform.localPosition = new Vector3(598, -505);

        //----------------------铜钱修炼按钮-------------------//

        btnCopperYungong = UICreate.createButton(yungongGroup, LanUtil.getValue(108005), 0, 0, 125, 60, 24);
        btnCopperYungong.name = "btnCopperYungong";
        btnCopperYungong.FontSize = 22;
        btnCopperYungong.setSize(110, 50);
        btnCopperYungong.transform.localPosition = new Vector3(359, -440);
        btnCopperYungong.onClick = onBtnClick;

        //----------------------元宝修炼按钮-------------------//

        btnGoldYungong = UICreate.createButton(yungongGroup, LanUtil.getValue(108006), 0, 0, 125, 60, 24);
        btnGoldYungong.name = "btnGoldYungong";
        btnGoldYungong.FontSize = 22;
        btnGoldYungong.setSize(110, 50);
        btnGoldYungong.transform.localPosition = new Vector3(638, -439);
        btnGoldYungong.onClick = onBtnClick;

        // Both groups start hidden. setData shows one of them according to whether the message
        // carries cloud types.
        yungongGroup.SetActive(false);


        shougongGroup = UICreate.createGameObject(content, 0, 0, 0);
        shougongGroup.name = "shougongGroup";
        

        UISprite goldIcon1 = UICreate.createMoneyIcon(shougongGroup, 0);
        goldIcon1.transform.localPosition = new Vector3(862, -355);

        UISprite goldIcon2 = UICreate.createMoneyIcon(shougongGroup, 3);
        goldIcon2.transform.localPosition = new Vector3(865, -456);

        //----------------------铜钱消耗-------------------//

        lblCopperCost2 = UICreate.createLabel(shougongGroup, "", 0, 0, 100, 30, 20);
        lblCopperCost2.name = "lblCopperCost2";
        lblCopperCost2.color = new Color(36 / 255f, 48 / 255f, 36 / 255f);
        lblCopperCost2.effectStyle = UILabel.Effect.None;
        lblCopperCost2.transform.localPosition = new Vector3(882, -354);

        //----------------------元宝消耗-------------------//

        lblGoldCost2 = UICreate.createLabel(shougongGroup, "", 0, 0, 100, 30, 20);
        lblGoldCost2.name = "lblGoldCost2";
        lblGoldCost2.color = new Color(36 / 255f, 48 / 255f, 36 / 255f);
        lblGoldCost2.effectStyle = UILabel.Effect.None;
        lblGoldCost2.transform.localPosition = new Vector3(885, -456);


        //----------------------收功按钮-------------------//

        btnShougong = UICreate.createButton(shougongGroup, LanUtil.getValue(108007), 0, 0, 125, 60, 24);
        btnShougong.name = "btnShougong";
        btnShougong.FontSize = 22;
        btnShougong.setSize(110, 50);
        btnShougong.transform.localPosition = new Vector3(501, -459);
        btnShougong.onClick = onBtnClick;

        //----------------------天赋直升按钮-------------------//

        btnTalentDirect = UICreate.createButton(shougongGroup, LanUtil.getValue(108008), 0, 0, 125, 60, 24);
        btnTalentDirect.name = "btnTalentDirect";
        btnTalentDirect.FontSize = 22;
        btnTalentDirect.setSize(110, 50);
        btnTalentDirect.transform.localPosition = new Vector3(892, -315);
        btnTalentDirect.onClick = onBtnClick;
        //----------------------道（仙）直升按钮-------------------//

        btnImmortalDirect = UICreate.createButton(shougongGroup, LanUtil.getValue(108009), 0, 0, 125, 60, 24);
        btnImmortalDirect.name = "btnImmortalDirect";
        btnImmortalDirect.FontSize = 22;
        btnImmortalDirect.setSize(110, 50);
        btnImmortalDirect.transform.localPosition = new Vector3(891, -416);
        btnImmortalDirect.onClick = onBtnClick;

        shougongGroup.SetActive(false);

        man = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("flyUp", "man", "uiatlas"));
        man.depth = 2;
        man.transform.localPosition = new Vector3(505, -207);

        // The mountain background goes under imageContain rather than content, unlike the other
        // images.
        bgMountain = UICreate.createUIAtlasSimpleBg(imageContain.gameObject, UrlManager.ModuleAtlasPath("flyUp", "bgMountain", "uiatlas"));
        bgMountain.transform.localPosition = new Vector3(502, -266);

        stone = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("flyUp", "stone", "uiatlas"));
        stone.transform.localPosition = new Vector3(505, -327);
        stone.depth = 1;

        //------------------value panel-----------------

        UISprite lingqiPanel = UICreate.createUISprite(content, "defaultBaseboard1", 0, 0, null, null);
        lingqiPanel.SetDimensions(218, 148);
        lingqiPanel.transform.localPosition = new Vector3(141, -415);
        lingqiPanel.alpha = 0.7f;


        // Requests the initial training data once every widget exists.
        AppFacade.getInstance().SendNotification("sTrainingInfo");
    }
    
    /// <summary>
    /// The copper cost comes from setData and is compared against bound plus unbound copper before
    /// the effect plays.
    /// </summary>
    int  nCopperCost;
    /// <summary>
    /// The number of copper trainings already used. The effect plays only while it is below 10, and
    /// the label shows 10 minus this.
    /// </summary>
    int nCopperTimes = 0;
    int lastLingqi = 0;
    int lastXianqi = 0;
    bool hasImmortal = false;//是否是仙体
    /// <summary>
    /// Each action first sets isPress and clears it by a named Invoke. Clicks arriving during that
    /// 0.2 or 0.5 s window are ignored.
    /// </summary>
    private void onBtnClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnCopperYungong":
                if (isPress) return;
                isPress = true;
                this.Invoke("setIspressFalse", 0.2F);
               // The notification is sent regardless of the local money check, which only decides
               // whether to play the effect and switch groups. For example, with 500 bound and 300
               // unbound copper against a cost of 1000, the notification still goes out but
               // nothing animates.
               AppFacade.getInstance().SendNotification("sYungong", 0);
                long coppper = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
                if (nCopperTimes < 10 && coppper >= nCopperCost)
                {
                    // The customParam "GUI_xiuXingMove" is later used as the asset name inside the
                    // loaded bundle in the effect callbacks; 2 is the load priority.
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xiuXingMove", "effects/trainingEffect"), loadYungongEffect, "GUI_xiuXingMove",
            priority: 2);

                    StartCoroutine(onChange());
                }
                break;
            case "btnGoldYungong":
                if (isPress) return;
                isPress = true;
                this.Invoke("setIspressFalse", 0.2F);
                AppFacade.getInstance().SendNotification("sYungong", 1);
                // This reads the gold cost from the label text, so it requires setData or shougong
                // to have written a number there.
                if (PlayerData.getInstance().data.moneyData.gold >= int.Parse(lblGoldCost1.text))
                {
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xiuXingMove", "effects/trainingEffect"), loadYungongEffect, "GUI_xiuXingMove", priority: 2);
                    StartCoroutine(onChange());
                }

                break;
            case "btnShougong":
                if (isPress) return;
                isPress = true;
                this.Invoke("setIspressFalse", 0.2F);
                // Re-enables the two direct buttons before collecting, since yungong or setData
                // may have disabled them.
                setBtnEnable(true);
                AppFacade.getInstance().SendNotification("sShougong");
                StartCoroutine(onChange());

                break;
            case "btnTalentDirect":
                if (isPress) return;
                isPress = true;
                this.Invoke("setIspressFalse", 0.5F);
                AppFacade.getInstance().SendNotification("sDirect", 0);

                long coppper2 = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
                // If copper falls short, this returns after the notification has been sent, so no
                // effect plays.
                if (int.Parse(lblCopperCost2.text) > coppper2) return;
                
                // Uses loadEffectComplete, which only sends effects to clouds whose cloudCount is
                // nonzero.
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xiuXingMove", "effects/trainingEffect"), loadEffectComplete, "GUI_xiuXingMove", priority: 2);
                break;
            case "btnImmortalDirect":
                if (isPress) return;
                isPress = true;
                this.Invoke("setIspressFalse", 0.5F);
                AppFacade.getInstance().SendNotification("sDirect", 1);
                int gold = PlayerData.getInstance().data.moneyData.gold;
                if (int.Parse(lblGoldCost2.text) > gold) return;

                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xiuXingMove", "effects/trainingEffect"), loadEffectComplete, "GUI_xiuXingMove", priority: 2);
                break;
            case "btnXianqiExchange":
                ExchangeWindow.getInstance().showWindow(lingqiNum, xianqiNum);
                break;
        }
    }

    /// <summary>
    /// The branch is chosen from yungongGroup's state when the coroutine starts. The visible group
    /// hides after 0.2 s and the other appears 0.3 s later, leaving a 0.5 s transition.
    /// </summary>
    IEnumerator onChange()
    {
        if(yungongGroup.activeSelf)
        {
            yield return new WaitForSeconds(0.2f);
            yungongGroup.SetActive(false);
            yield return new WaitForSeconds(0.3f);
           
            shougongGroup.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            shougongGroup.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            yungongGroup.SetActive(true);
        }
        
    }

    /// <summary>
    /// The load request's customParam is the asset name to load. Ten copies start at (416, -200)
    /// and tween to each cloud point over 0.5 s. They are destroyed at 0.6 s, so each tween
    /// finishes before its copy is removed.
    /// </summary>
    private void loadYungongEffect(LoadParam param)
    {
        for (int i = 0; i < 10; i++)
        {
            
            GameObject tran = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
            tran.transform.parent = cloudGroup.transform;
            tran.transform.localPosition = new Vector3(416, -200);
            iTween.MoveTo(tran.gameObject, iTween.Hash("position", new Vector3(cloudPoints[i, 0], cloudPoints[i, 1]), "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeInSine));
            Destroy(tran, 0.6f);
        }
    }

    private void loadEffectComplete(LoadParam param)
    {
        for (int i = 0; i < 10; i++)
        {
            // Empty clouds get no effect copy. Otherwise this works the same as loadYungongEffect.
            if (cloudList[i].cloudCount == 0) continue;
            GameObject tran = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
            tran.transform.parent = cloudGroup.transform;
            tran.transform.localPosition = new Vector3(416, -200);
            iTween.MoveTo(tran.gameObject, iTween.Hash("position", new Vector3(cloudPoints[i, 0], cloudPoints[i, 1]), "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeInSine));
            Destroy(tran, 0.6f);
        }
    }
    
   
    /// <summary>
    /// Called only through Invoke by name string, so renaming it would leave isPress stuck at true.
    /// </summary>
    void setIspressFalse()
    {
        isPress = false;
    }

    /// <summary>
    /// This parameterless overload exists so that Invoke, which calls by name without arguments,
    /// can disable the direct buttons after a delay.
    /// </summary>
    void setBtnEnable()
    {
        setBtnEnable(false);
    }

    void setBtnEnable(bool enable)
    {
        btnTalentDirect.enable = enable;
        btnImmortalDirect.enable = enable;
    }
    
    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // Resets the parent's scale to one after the base startup.
        transform.parent.transform.localScale = Vector3.one;
    }
    
    //////////////////外部接口///////////////////////

    // 弹出动作一阶段结束
    public void yungong(Proto.Proto51402201 msg)
    {
        // An empty cloud_type_vc changes nothing. Otherwise cloud_vc and cloud_type_vc must each
        // hold at least ten entries.
        if (msg.cloud_type_vc.Count == 0)
        { 
        }
        else
        {
            // haxCloud becomes true if any value is nonzero. hasImmortal stays true only when
            // every nonzero value equals 21. For example, values 0, 21, 0 keep it true, while 0,
            // 21, 5 make it false. All zeros also leave it true.
            bool haxCloud = false;
            hasImmortal = true;
            for (int i = 0; i < 10; i++)
            {
                if(msg.cloud_vc[i] != 0) haxCloud = true;
                if (msg.cloud_vc[i] != 0 && msg.cloud_vc[i] != 21) hasImmortal = false;
                cloudList[i].Refresh(msg.cloud_vc[i], msg.cloud_type_vc[i]);
            }
            if (haxCloud == false)
            {
                // With no clouds at all, the direct buttons are disabled after 0.2 s through the
                // parameterless overload.
                this.Invoke("setBtnEnable", 0.2F);
            }
            if (hasImmortal)
            {
                setBtnEnable(false);
            }
            
        }
    }

    public void shougong(Proto.Proto51402203 msg)
    {

        // Saves the old totals before overwriting them so the gain can be shown and animated.
        lastLingqi = lingqiNum;
        lastXianqi = xianqiNum;
        lingqiNum = msg.nimbus_num;
        xianqiNum = msg.god_num;
        lblLingqi.text = string.Format(LanUtil.getValue(108010), msg.nimbus_num);
        lblXianqi.text = string.Format(LanUtil.getValue(108011), msg.god_num);
        // Only the gold cost is refreshed here. The copper cost keeps the value from setData.
        lblGoldCost1.text = msg.next_gold_cost.ToString();
        nCopperTimes = msg.copper_times;
        // The label shows remaining uses: with 3 used it shows 10 - 3 = 7.
        lblTimesLimit1.text = string.Format(LanUtil.getValue(108012), 10 - msg.copper_times);


        // When either total changed, the labels are formatted with the old value and the gain, and
        // the count-up starts after one second.
        if (lingqiNum - lastLingqi != 0 || xianqiNum - lastXianqi != 0)
        {
            lblLingqi.text = string.Format(LanUtil.getValue(108010), lastLingqi, lingqiNum - lastLingqi);
            lblXianqi.text = string.Format(LanUtil.getValue(108011), lastXianqi, xianqiNum - lastXianqi);
            Invoke("cloudCollect", 1.0F);
        }

        foreach (Cloud list in cloudList)
        {
            // Every cloud absorbs, whether or not the totals changed.
            list.absorb();
        }
    }

    private void cloudCollect()
    {
        i = 0;
        hasSetEffect = false;
        // Restarts the counter and registers cloudCollectAnim with the default frame timer, which
        // calls it repeatedly until it removes itself.
        FrameTimerManager.getInstance("default").add(1, 0, cloudCollectAnim);

    }
    float  rate;
    /// <summary>
    /// rate is i / DEFAULT_FRAME_RATE, so the shown total climbs from the old value toward the new
    /// one while the green gain shrinks. For example, from 100 to 160 at rate 0.5 it shows 130 and
    /// +30.
    /// </summary>
    private void cloudCollectAnim()
    {
        if (i < FrameTimer.DEFAULT_FRAME_RATE)
        {
            // The post-increment makes the first tick use rate 0, so the animation starts exactly
            // at the old totals.
            rate = i++ / (float)FrameTimer.DEFAULT_FRAME_RATE;
            lblLingqi.text = string.Format(LanUtil.getValue(108010) + "[279A38]+{1}[-]", lastLingqi + (int)(rate * (lingqiNum - lastLingqi)), (int)((1 - rate) * (lingqiNum - lastLingqi)));
            lblXianqi.text = string.Format(LanUtil.getValue(108011) + "[279A38]+{1}[-]", lastXianqi + (int)(rate * (xianqiNum - lastXianqi)), (int)((1 - rate) * (xianqiNum - lastXianqi)));
        }
        else
        {
            // Once i reaches the frame rate, the timer entry is removed and the labels show only
            // the final totals, without gain markup.
            FrameTimerManager.getInstance("default").remove(cloudCollectAnim);
            lblLingqi.text = string.Format(LanUtil.getValue(108010), lingqiNum);
            lblXianqi.text = string.Format(LanUtil.getValue(108011), xianqiNum);
        }

    }
    

    /// <summary>
    /// Overwrites the totals directly, with no animation, and leaves lastLingqi and lastXianqi
    /// unchanged.
    /// </summary>
    public void rXianqiExchange(Proto.Proto51402204 msg)
    {
        lingqiNum = msg.nimbus_num;
        xianqiNum = msg.god_num;

        lblLingqi.text = string.Format(LanUtil.getValue(108010), lingqiNum);
        lblXianqi.text = string.Format(LanUtil.getValue(108011), xianqiNum);
    }
   
    /// <summary>
    /// This handles the full state message: totals, all four costs, the copper count and the
    /// clouds.
    /// </summary>
    public void setData(Proto.Proto51402205 msg)
    {
        lingqiNum = msg.nimbus_num;
        xianqiNum = msg.god_num;
        lblLingqi.text = string.Format(LanUtil.getValue(108010),lingqiNum);
        lblXianqi.text = string.Format(LanUtil.getValue(108011),xianqiNum);

        nCopperCost = msg.copper_cost;
        lblCopperCost1.text = msg.copper_cost.ToString();
        lblGoldCost1.text = msg.gold_cost.ToString();
        lblCopperCost2.text = msg.high_direct_cost.ToString();
        lblGoldCost2.text = msg.god_direct_cost.ToString();
        nCopperTimes = msg.copper_times;
        lblTimesLimit1.text = string.Format(LanUtil.getValue(108012), 10 - msg.copper_times);

        

        // No cloud types means nothing is gathered, so the yungong group shows. Otherwise the
        // shougong group shows and all ten clouds are refreshed.
        if (msg.cloud_type_vc.Count == 0)
        {
            yungongGroup.SetActive(true);
        }
        else
        {
            hasImmortal = true;
            shougongGroup.SetActive(true);
            for (int i = 0; i < 10; i++)
            {
                // Uses the same rule as in yungong: hasImmortal survives only if every nonzero
                // cloud value is 21, and then the direct buttons are disabled.
                if (msg.cloud_vc[i] != 0 && msg.cloud_vc[i] != 21) hasImmortal = false;
                cloudList[i].Refresh(msg.cloud_vc[i], msg.cloud_type_vc[i]);
            }

            if (hasImmortal)
            {
                setBtnEnable(false);
            }
        }


    }

    public override void destroy()
    {
        // Removes the mediator by name so no update method is called on a destroyed window.
        AppFacade.getInstance().RemoveMediator("TrainingMediator");
        man.Clean();
        stone.Clean();
        bgMountain.Clean();
        base.destroy();
        //清除云特效
        for (int i = 1; i < 6; i++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_lingQi" + i, "effects/trainingEffect"));
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_xianQi" + i, "effects/trainingEffect"));
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_lingQi_boom", "effects/trainingEffect"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_xianQi_boom", "effects/trainingEffect"));

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_xiuXingMove", "effects/trainingEffect"));


    }

}
