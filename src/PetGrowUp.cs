/*
 * Runs one tab of a pet window where the player spends growth materials to raise a pet's growth
 * level, with a progress bar, a cost readout and a strip of four title cells. init builds the
 * widgets once through createUI and asks for data, and setGrowUpValue then fills the bar, costs
 * and cell list from growData entries keyed by the current level. The button sends
 * "sPromotoPetGrowUp", and rGrowUpHandler shows the result and, on a level up, plays effects
 * before playUpdateEffect redraws the bar. When the new level equals a title threshold, effect()
 * starts a chain of asset loads and timed steps (loadMountsComplete, chengHaoAniComplete,
 * loadlightenEffectDelay, delayShowOther, delayHideImg). isPlayOver blocks further clicks until
 * that chain ends, and init, stopAudioEffectHandler and dispose cancel its pending steps and
 * destroy what it created.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/**
 * 坐骑成长 
 * */
public class PetGrowUp : MonoBehaviour,ITabbed
	{
        /// <summary>
        /// Page table for goToPage, read together with transPostionX at the same index. Entries
        /// step by 290, the same step the arrow handlers use. 144 is the left stop in onLeftMove
        /// and 724 the right stop in onRightMove.
        /// </summary>
        private static float[] baseClipRegionX = { 144, 434, 724, 1014 };
        /// <summary>
        /// List offsets matching baseClipRegionX: as the clip region moves right by about 290 per
        /// page, the list moves left by the same amount.
        /// </summary>
        private static float[] transPostionX = { 1, -(289), -(579), -(869) };

        /// <summary>
        /// "0" means no material is configured for the level. sendGrowUpHandler then shows an alert
        /// and sends nothing, onBoxChange leaves the labels alone, and setGrowUpValue hides the
        /// cost icon.
        /// </summary>
        private string needID = "0"; //灵丹ID
		private int needCount = 0; //灵丹需要的数量
        private Image growTxtImage;
        private GameObject flyEffectGo;
        private List<string> flyEffectName = new List<string>();
        private GameObject growupButtonEffectGo;
        private GameObject growUpEffectGo;
        private GameObject progressLoadingUpGo;
        private GameObject chengzhangEffectGo;
        /// <summary>
        /// Set when a request is sent and cleared by whichever of rGrowUpHandler, playUpdateEffect
        /// or setGrowUpValue first finds chengzhangEffectGo loaded, so the bar effect plays once
        /// per sent request.
        /// </summary>
        private bool isGrowUpButtonClick = false;
        private GameObject lightenEffectGo;
        private PetGrowUpItem currentGrowUpGO; //当前等级的显示UI
        private PetGrowUpItem nextGrowUpGO; //下一等级的显示UI
        private GameObject effectUpAni; //光柱升冒烟特效
        private GameObject effectTxtUpAni; //等级提升文字特效
        private ProgressBar growUpProgress; //成长进度条
		private Button growUpBtn; //提升按钮
        private int growUpValue; //当前成长值
        /// <summary>
        /// Last data given to setGrowUpValue. Its growth_level is compared with new data to detect
        /// a level change and is the key prefix for growData lookups such as
        /// "&lt;level&gt;.needGrowUpValue".
        /// </summary>
        PetGrowUpVO currentVO;
        /// <summary>
        /// init calls createUI only while this is false, so the widgets are built once per
        /// component.
        /// </summary>
        bool isCreate = false;
        GameObject content;
        GameObject imgConteng;
        /// <summary>
        /// Every mount model name loaded by effect(), kept so dispose can release each bundle.
        /// </summary>
        List<string> modelNameList = new List<string>();
        string petModelName;
        GameObject petModel;
        UILabel desLab;
        MoneyLabel copperLab;
        GameObject lightenEffectAniGo;
        /// <summary>
        /// Growth config read once in createUI. Keys used are "&lt;level&gt;.needGrowUpValue",
        /// "&lt;level&gt;.needMoney", "&lt;level&gt;.needDanMedicineID",
        /// "&lt;level&gt;.needDanMedicine" and "title.&lt;0-3&gt;".
        /// </summary>
        Dictionary<string, object> growData;
        CheckBox buySomething;

        MoneyLabel moneylab;
        UILabel moneyCost;
        //货币所需
        Proto.Proto51400152 needMoney;

        //是否允许拖拽
        bool isDragEnable = false;
        /// <summary>
        /// Shown when auto-buy is off and hidden when it is on, opposite to moneyCost and moneylab.
        /// </summary>
        UILabel lblContinueClick;
        UISprite arrow_left;
        UISprite arrow_right;
        /// <summary>
        /// Cell list of the four titles; its content is replaced from tempValueList and its view is
        /// moved by the arrow handlers and goToPage.
        /// </summary>
        DragList2 dragList;
        float barLocation = 0;
        int tempGrowUp = -1;
        /// <summary>
        /// Title effect chosen by effect(). While it equals the matched title's name, effect() does
        /// not restart that title, and loadlightenEffectComplete resets it to "" once the effect is
        /// loaded.
        /// </summary>
        string effectName = "";
        int totalValue = 0;
        /// <summary>
        /// X position shared by the fly and lighten effects: 200, or 495 when the matched title is
        /// index 3.
        /// </summary>
        float effectX = 200;
        /// <summary>
        /// Four PetGrowUpVO entries (index 0-3, all at the current level), rebuilt on each level
        /// change and passed to dragList.
        /// </summary>
        List<object> tempValueList;
        /// <summary>
        /// Indexed by the title index i that effect() matches against "title.i".
        /// </summary>
        List<string> effectNameList = new List<string>
        {"GUI_chongWu_chengHao_green","GUI_chongWu_chengHao_blue","GUI_chongWu_chengHao_purple",
            "GUI_chongWu_chengHao_orange"
        }; //2 3 4

        UISprite bgs3;
        UIAtlasSimpleBg rightfigure;
        UIAtlasSimpleBg leftfigure;
        UISprite bgs4;
        //灵兽进阶描述说明按钮
        PetMaterialPanel clickDescPanel;


        //运行成功
        bool isPlayOver = true;

        /// <summary>
        /// Static handle set by the constructor and cleared in dispose.
        /// </summary>
        public static PetGrowUp instance;

        /// <summary>
        /// Unity runs this constructor when the component is created, so the most recently created
        /// PetGrowUp becomes instance.
        /// </summary>
        public PetGrowUp()
        {
            instance = this;
        }

		void Start()
		{
			// Renames the object and resets scale; isFirstSetData is true again so the next data
			// fills the list at once.
			gameObject.name = "PetGrowUp";
			this.transform.localScale = Vector3.one;
            isFirstSetData = true;
		}
    /**
		 * 创建UI 
		 * 
		 * */
        private void createUI()
        {
        // Builds two panels at the window depth: content holds the interactive widgets, and
        // imgConteng, pushed back 0.1 on z, holds decorative sprites. The four effect loads
        // started at the end finish asynchronously, which is why other methods null-check their
        // fields.
        growData = MountEvolutionConfig.getGrowUpConfig();

        content = UICreate.createGameObject(gameObject, 0, 0, 0);
        UIPanel panel = content.AddComponent<UIPanel>();
        panel.depth = CutePetWindow.depth;
        content.transform.localPosition = new Vector3(0, 10.6f, 0);

        imgConteng = UICreate.createGameObject(gameObject, 0, 0, 0);
        UIPanel imagePanel = imgConteng.AddComponent<UIPanel>();
        imagePanel.depth = CutePetWindow.depth;
        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);

        // isCanContinueClick lets a held press keep calling sendGrowUpHandler; that handler calls
        // StopContinueClick when it opens a dialog.
        growUpBtn = UICreate.createButton(content, LanUtil.getValue("105429"), 620, -280, 125, 60, 24); //提升
        growUpBtn.setSize(104, 52);
        growUpBtn.name = "growUpBtn";
        growUpBtn.onClick = sendGrowUpHandler;
        growUpBtn.isCanContinueClick = true;
 
        desLab = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        desLab.transform.localPosition = new Vector3(45, -260, 0);
        desLab.effectStyle = UILabel.Effect.None;

        copperLab = UICreate.createMoneyLabel(content, 0, 345, -260, -0.01f);
        copperLab.setLabelEffct(UILabel.Effect.None);
        copperLab.setIconVisible(false);
        copperLab.name = "copperLab";

        moneylab = UICreate.createMoneyLabel(content, 3, 415, -296, -0.01f);
        moneylab.setLabelEffct(UILabel.Effect.None);
        moneylab.name = "moneylab";

        moneyCost = UICreate.createYellowLabel(content, LanUtil.getValue("105405"), 0, 0, 100, 30, 20);
        moneyCost.transform.localPosition = new Vector3(355, -297, 0);
        moneyCost.name = "moneyCost";
        //默认放在后面，目前先注释
        moneyCost.gameObject.SetActive(false);
        moneylab.gameObject.SetActive(false);
        lblContinueClick = UICreate.createYellowLabel(content, "", 0, 0, 100, 30, 20);
        lblContinueClick.transform.localPosition = new Vector3(364, -295, 0);
        lblContinueClick.text = "长按按钮可连续点击";

        buySomething = UICreate.createCheckBox(content, "checkbox", 0, 0);
        buySomething.name = "autoUseBox";
        buySomething.setLocation(60, -295, 0);
        buySomething.setLabelEffect(UILabel.Effect.None);
        buySomething.setText(LanUtil.getValue("105407"));
        buySomething.onStateChange = this.onBoxChange;
        //默认放在后面，目前先注释
        buySomething.gameObject.SetActive(false);

        growUpProgress = UICreate.createProgressBar(content);
        growUpProgress.setLocation(48f, -228f);
        growUpProgress.styleName = "ProgressBarGreen";
        growUpProgress.setSize(600, 29);
        // setGrowUpValue replaces this max with the level's needGrowUpValue.
        growUpProgress.setMax(200);
        growUpProgress.setValue(0);
        growUpProgress.setText("");
        growUpProgress.name = "growUpProgress";

        GameObject currentGrowUp = new GameObject();
        // Left item shows the current level and right item the next, both filled by setData in
        // setGrowUpValue.
        currentGrowUpGO = currentGrowUp.AddComponent<PetGrowUpItem>();
        currentGrowUp.transform.parent = content.transform;
        currentGrowUp.transform.localPosition = new Vector3(145, -105, -1);
        currentGrowUp.name = "leftGrowPanel";
        currentGrowUp.transform.localScale = Vector3.one;

        GameObject nextGrowUp = new GameObject();
        nextGrowUpGO = nextGrowUp.AddComponent<PetGrowUpItem>();
        nextGrowUp.transform.parent = content.transform;
        nextGrowUp.transform.localPosition = new Vector3(545, -105, -1);
        nextGrowUp.name = "rightGrowPanel";
        nextGrowUp.transform.localScale = Vector3.one;
        
        // The view is 575 wide with its clip region starting at x 144, the first entry of
        // baseClipRegionX.
        dragList = new DragList2(content, new Vector4(144f, 0, 575, 100f), DragList.Vertical, "dragList2");
        dragList.setCell<PetTitle>(95, 290, 1, 1, 0);
        dragList.setLocation(198, -377, -1);
        dragList.setBarVisible(false);
        dragList.depth = CutePetWindow.depth + 1;

        //下一等级底座
        bgs3 = UICreate.createUISprite(imgConteng, "rightArrow", 345, -100);
        bgs3.SetDimensions(110, 60);
        bgs3.depth = 1;

        //底部展示板
        bgs4 = UICreate.createUISprite(imgConteng, "defaultBaseboard6", 343, -363);
        bgs4.SetDimensions(690, 125);
        bgs4.name = "bgs4";
        bgs4.depth = -1;
        //左人物图标
        leftfigure = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "leftFigure", "uiatlas"), 35, -362, 62, 116);
        leftfigure.name = "leftfigure";
        //右人物图标
        rightfigure = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "rightFigure", "uiatlas"), 651, -362, 62, 116);
        rightfigure.name = "rightfigure";
        // The arrows step the cell list one page by calling onLeftMove or onRightMove with a step
        // of 1.
        arrow_left = UICreate.createUISprite(imgConteng, "left_Arrow", 35, -363,this.onLeftClick);
        arrow_right = UICreate.createUISprite(imgConteng, "right_Arrow", 655, -363, this.onRightClick);
     
        // Description panel, created as a component on this object and released in dispose.
        clickDescPanel = gameObject.AddComponent<PetMaterialPanel>();
        clickDescPanel.setType(2);
        clickDescPanel.setVPositon(new Vector3(303, -170, 0));
        clickDescPanel.name = "clickDescPanel";

        isCreate = true;     

            //飞翔画面效果
            flyEffectName.Add("GUI_greenPointMotion");
            flyEffectName.Add("GUI_bluePointMotion");
            flyEffectName.Add("GUI_purplePointMotion");
            flyEffectName.Add("GUI_orangePointMotion");
            flyEffectName.Add("GUI_redPointMotion");

            // Each callback instantiates the prefab under the button, the bar or content and hides
            // the one-shot effects.
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_CZ_buttom", "effects/petMount"), loadButtonEffectComplete, null, null, null, 2);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_CZ_buttomDown", "effects/petMount"), loadGrowUpEffectComplete, null, null, null, 2);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_CZ_JD", "effects/petMount"), progressLoadingUpComplete, null, null, null, 2);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_CZ", "effects/petMount"), loadChengZhangComplete, null, null, null, 2);

            // During the newbie guide the grow button is the highlighted target.
            if (NewBieUtil.IsGuiding())
            {
                NewBieUtil.ShowGuiding(growUpBtn, NewBieUtil.GuideOver, 1);
            }
        }
        //操作方法
        void onLeftClick(GameObject go)
        {
            this.onLeftMove(1);
        }
        /// <summary>
        /// clipX is the visible left edge, base region plus scroll offset. Example: on page 1 clipX
        /// is 434; 434-290=144 is not below 144, so the view moves to page 0, and from 144 the
        /// check stops it. The limit is tested for one step only.
        /// </summary>
        void onLeftMove(int step)
        {
        int clipX = (int)(dragList.uiPanel.baseClipRegion.x + dragList.uiPanel.clipOffset.x);
        if (clipX - 290 < 144)
        {
            return;
        }    
           dragList.uiPanel.baseClipRegion = new Vector4(dragList.uiPanel.baseClipRegion.x - 290 * step, 0, 575f, 100);
            Transform tran = dragList.myDragScrollList.transform;
            tran.localPosition = new Vector3(tran.localPosition.x + 290 * step, 0, 0);
        }
        void goToPage(int page)
        {
            // Jumps straight to a page using the two tables; page must be 0-3.
            dragList.uiPanel.baseClipRegion = new Vector4(baseClipRegionX[page], 0, 575f, 100);
            Transform tran = dragList.myDragScrollList.transform;
            tran.localPosition = new Vector3(transPostionX[page], 0, 0);
        }
        void onRightClick(GameObject go)
        {   
            this.onRightMove(1);
        }
        /// <summary>
        /// Example: from clipX 434, 434+290=724 is not above 724, so it moves; from 724, 1014
        /// exceeds it and it stops. The right arrow therefore reaches page 2 at most, while
        /// goToPage(3) can reach 1014.
        /// </summary>
        void onRightMove(int step)
        {   
            int clipX = (int)(dragList.uiPanel.baseClipRegion.x + dragList.uiPanel.clipOffset.x);
            if (clipX + 290 > 724)
            {
                return;
            }
            dragList.uiPanel.baseClipRegion = new Vector4(dragList.uiPanel.baseClipRegion.x + 290 * step, 0, 575f, 100);
            
            Transform tran = dragList.myDragScrollList.transform;
            tran.localPosition = new Vector3(tran.localPosition.x - 290 * step, 0, 0);
        }
        /// <summary>
        /// Saves the auto-buy choice for later visits and refreshes the gold figure. Visibility
        /// changes only when a material is configured.
        /// </summary>
        void onBoxChange(bool state)
        {
            setNeedMoneyLabel();
            MountAndPetDataCenter.petGrowAutoBuy = state;
            if (needID != "0")
            {
                    moneyCost.gameObject.SetActive(buySomething.Selected);
                    moneylab.gameObject.SetActive(buySomething.Selected);
                    lblContinueClick.gameObject.SetActive(!buySomething.Selected);
            }            
        }
        /// <summary>
        /// Replaces any earlier model with a hidden instance of petModelName, set to action 0 at
        /// 0.8 speed, releases the bundle, then loads the title animation. That load continues the
        /// sequence started by effect().
        /// </summary>
        void loadMountsComplete(LoadParam param)
        {
            if (petModel != null)//释放preFab
            {
                GameObject.Destroy(petModel);
            }
            
            petModel = GameObject.Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)), this.transform.localPosition, Quaternion.identity) as GameObject;
            petModel.SetActive(false);
            petModel.transform.parent = this.gameObject.transform;
            petModel.transform.localScale = Vector3.one;
            petModel.transform.localPosition = new Vector3(200, -188, -40);
            petModel.transform.eulerAngles = new Vector3(0, 120, 0);
            petModel.SetActive(false);

            if (petModel != null)
            {
                Animator animator = petModel.GetComponent<Animator>();
                animator.SetInteger("action", 0);
                animator.speed = 0.8f;
            }
            LoadManager.getInstance().removeResource(param.url);

            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chengHao_ani", "effects/petMount"), chengHaoAniComplete, null, null, null, 2);
        }
        /// <summary>
        /// The press effect shows for 0.8 s on every press, even when the click is then ignored.
        /// With auto-buy on, or after the gold dialog is confirmed, the request goes with 1; with
        /// no gold needed it goes with 0.
        /// </summary>
        void sendGrowUpHandler(GameObject go)
        {
            bool requestSent = false;
            if (growUpEffectGo != null) growUpEffectGo.SetActive(true);
            this.Invoke("delayStopGrowUpEffect", 0.8f);
            if (!this.isPlayOver)
            {
                return;
            }
            if (needID == "0")
            {
                OperateAlert.getInstance().show(LanUtil.getValue("105430"));
                return;
            }
            // Marks this request so the next bar update plays the growth effect.
            isGrowUpButtonClick = true;
            // Removes objects and sounds left from the last title sequence before a new request.
            stopAudioEffectHandler();
            
            if (this.buySomething.Selected)
            {
                yesHandler();
                requestSent = true;
            }
            else
            {
                //每次点击询问购买所需的货币数量，该货币数量通过协议51400152获得，进阶成长单独询问
                if (needMoney != null && needMoney.need_gold > 0)
                {
                    //如果货币需求大于0，显示需求询问框
                    string message = string.Format(LanUtil.getValue("105495"), needMoney.need_gold);
                    MyAlert.getInstance().showWindow(message, yesHandler, LanUtil.getValue("105494"));
                }
                else            
                {
                    AppFacade.getInstance().SendNotification("sPromotoPetGrowUp", 0);
                    requestSent = true;
                }
            }
            // requestSent is false only when the gold confirmation dialog is shown. Continuous clicking
            // is stopped so held presses do not stack dialogs.
            if (!requestSent) growUpBtn.StopContinueClick();
        }
        /// <summary>
        /// Confirm callback of the gold dialog and auto-buy path; sends the request with 1.
        /// </summary>
        void yesHandler()
        {
            AppFacade.getInstance().SendNotification("sPromotoPetGrowUp", 1);
        }
        /// <summary>
        /// Server reply to a growth attempt. On failure change_value is negated for the message, so
        /// -5 is shown as 5. On a level up, clicks are blocked, pending sequence steps are
        /// cancelled, and the level-up effects play, loaded on first use or restarted by toggling
        /// active.
        /// </summary>
        public void rGrowUpHandler(PetGrowUpVO vo)
        {
            if (vo.success_flag == 1)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105431") + vo.change_value + LanUtil.getValue("105433"));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105432") + (-vo.change_value) + LanUtil.getValue("105433"));
        }
        if (vo.upgrade_flag == 1)
        {
            this.isPlayOver = false;


            if (growTxtImage != null && growTxtImage.gameObject != null)
            {
                growTxtImage.gameObject.SetActive(false);
            }
            if (petModel != null)
            {
                petModel.SetActive(false);
            }
            if (lightenEffectAniGo != null)
            {
                lightenEffectAniGo.SetActive(false);
            }
            this.CancelInvoke("loadlightenEffectDelay");
            this.CancelInvoke("delayHideImg");
            this.CancelInvoke("delayShowOther");
            if (effectUpAni == null)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_CZ_lvlUP", "effects/petMount"), loadUpdataEffectComplete, null, null, null, 2);
            }
            else
            {
                effectUpAni.SetActive(false);
                effectUpAni.SetActive(true);

                AudioManager.play("pet_grow_full",false);
            }
            if (effectTxtUpAni == null)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_chengZhang_tiShengZITI", "effects/petMount"), loadUpdataEffectTxtComplete, null, null, null, 2);
            }
            else
            {
                effectTxtUpAni.SetActive(false);
                effectTxtUpAni.SetActive(true);
            }
            // Both reads use the same key, so the bar shows full for the level held in currentVO,
            // for example 300/300, until playUpdateEffect redraws it.
            int oldMaxValue = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");
            int oldMinValue = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");

            growUpProgress.setMax(oldMaxValue);
            growUpProgress.setValue(oldMinValue);
            growUpProgress.setText(oldMinValue + "/" + oldMaxValue);

            //进度条特效位置
            if (progressLoadingUpGo != null) progressLoadingUpGo.transform.localPosition = new Vector3(3 + (1.0f) * oldMinValue / oldMaxValue * (growUpProgress.bg.width - 7), 0, 0);
                //chengzhang link
                if (chengzhangEffectGo != null && isGrowUpButtonClick == true)
                {
                    isGrowUpButtonClick = false;
                    chengzhangEffectGo.SetActive(true);
                    this.Invoke("delayStoChengZhangEffect", 0.8f);
                }

            //标记
            FrameTimerManager.getInstance().add(60, 1, playUpdateEffect);
        }
    }
        /// <summary>
        /// Hides the level-up effects and redraws the bar from currentVO, which setGrowUpValue may
        /// have moved to the new level by now. effect(true) then decides whether a title sequence
        /// starts or isPlayOver is released.
        /// </summary>
        void playUpdateEffect()
        {
            FrameTimerManager.getInstance().remove(playUpdateEffect);
            if (effectUpAni != null)
            {
                effectUpAni.SetActive(false);
            }
            if (effectTxtUpAni != null)
            {
                effectTxtUpAni.SetActive(false);
            }

            int maxValue = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");
            int grow_Grow = currentVO.growth_value;
            growUpProgress.setMax(maxValue);
            growUpProgress.setValue(grow_Grow);
            growUpProgress.setText(grow_Grow + "/" + maxValue);

            if (progressLoadingUpGo != null) progressLoadingUpGo.transform.localPosition = new Vector3(3 + (1.0f) *grow_Grow / maxValue * (growUpProgress.bg.width - 7), 0, 0);
            //chengzhang link
            if (chengzhangEffectGo != null && isGrowUpButtonClick == true) {
                isGrowUpButtonClick = false;
                chengzhangEffectGo.SetActive(true);
                this.Invoke("delayStoChengZhangEffect", 0.8f);
            }

            effect(true);
        }

        /// <summary>
        /// Attaches the idle button effect, squeezed to 0.75 on x. Its child "plane 1" gets a
        /// MeshRenderer if missing and the custom particle shader.
        /// </summary>
        void loadButtonEffectComplete(LoadParam param)
        {
            growupButtonEffectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_CZ_buttom", typeof(GameObject))) as GameObject;
            growupButtonEffectGo.transform.parent = growUpBtn.transform;
            growupButtonEffectGo.transform.localScale = new Vector3(0.75f, 1, 1);
            growupButtonEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);
            growupButtonEffectGo.transform.localPosition = new Vector3(0, 2, 0);

            Transform tm = growupButtonEffectGo.transform.Find("plane 1");
            if (tm != null)
            {
                GameObject ground = tm.gameObject;
                MeshRenderer meshRender = ground.GetComponent<MeshRenderer>();
                if (meshRender == null)
                {
                    meshRender = ground.AddComponent<MeshRenderer>();
                }
                meshRender.renderer.material.shader = Shader.Find("Custom/Particles/Alpha Blended_4k");
            }
        }

        /// <summary>
        /// Bar effect parented to the progress bar; placed only when the bar background exists.
        /// </summary>
        void progressLoadingUpComplete(LoadParam param)
        {
            progressLoadingUpGo = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_CZ_JD", typeof(GameObject))) as GameObject;
            progressLoadingUpGo.transform.parent = growUpProgress.transform;
            progressLoadingUpGo.transform.localScale = Vector3.one;
            progressLoadingUpGo.transform.eulerAngles = new Vector3(45, 180, 180);
            if (growUpProgress.bg != null) progressLoadingUpGo.transform.localPosition = new Vector3(3 + growUpProgress.value * (growUpProgress.bg.width - 7), 0, 0);
        }
        void delayStopGrowUpEffect()
        {
            if (growUpEffectGo != null) growUpEffectGo.SetActive(false);
        }
        /// <summary>
        /// Press effect, kept hidden until sendGrowUpHandler shows it for 0.8 s.
        /// </summary>
        void loadGrowUpEffectComplete(LoadParam param)
        {
            growUpEffectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_CZ_buttomDown", typeof(GameObject))) as GameObject;
            growUpEffectGo.transform.parent = growUpBtn.transform;
            growUpEffectGo.transform.localScale = Vector3.one;
            growUpEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);
            growUpEffectGo.transform.localPosition = Vector3.zero;
            growUpEffectGo.SetActive(false);
        }

        void delayStoChengZhangEffect()
        {
            if (chengzhangEffectGo != null) chengzhangEffectGo.SetActive(false);
        }

        /// <summary>
        /// Bar growth effect centred over the bar at y -228, shown for 0.8 s per marked update.
        /// </summary>
        void loadChengZhangComplete(LoadParam param)
        {
            //chengzhang
            chengzhangEffectGo = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_CZ", typeof(GameObject))) as GameObject;
            chengzhangEffectGo.transform.parent = content.transform;
            chengzhangEffectGo.transform.localScale = Vector3.one;
            chengzhangEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);
            chengzhangEffectGo.transform.localPosition = new Vector3(344, -228, 0);
            chengzhangEffectGo.SetActive(false);
        }

        /// <summary>
        /// First-use load of the level-up effect. It plays its sound here, and rGrowUpHandler plays
        /// the sound itself on later reuse.
        /// </summary>
        void loadUpdataEffectComplete(LoadParam param)
        {
            if (effectUpAni != null)//释放preFab
            {
                GameObject.Destroy(effectUpAni);
            }

            effectUpAni = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_CZ_lvlUP")) as GameObject;
            effectUpAni.transform.parent = this.transform;
            effectUpAni.transform.localScale = Vector3.one;
            effectUpAni.transform.eulerAngles = new Vector3(315, 0, 180);
            effectUpAni.transform.localPosition = new Vector3(310, -218, -10);

            AudioManager.play("pet_grow_full", false);
            LoadManager.getInstance().removeResource(param.url);
                
        }

        /// <summary>
        /// Level-up text effect; any earlier instance is destroyed before the new one is made.
        /// </summary>
        void loadUpdataEffectTxtComplete(LoadParam param)
        {
            if (effectTxtUpAni != null)//释放preFab
            {
                GameObject.Destroy(effectTxtUpAni);
            }

            effectTxtUpAni = GameObject.Instantiate(param.assetbundle.Load("GUI_chengZhang_tiShengZITI")) as GameObject;
            effectTxtUpAni.transform.parent = this.transform;
            effectTxtUpAni.transform.localScale = Vector3.one;
            effectTxtUpAni.transform.eulerAngles = Vector3.zero;
            effectTxtUpAni.transform.localPosition = new Vector3(160, -180, -10);
            LoadManager.getInstance().removeResource(param.url);
            
        }

        /// <summary>
        /// Fourth step of a title sequence: the hidden title animation plays its sound,
        /// loadlightenEffectDelay is scheduled in 3 s, and the fly and lighten effects start
        /// loading. If either has not loaded by then, loadlightenEffectDelay skips the animation.
        /// </summary>
        void chengHaoAniComplete(LoadParam param)
        {
            if (lightenEffectAniGo != null)//释放preFab
            {
                GameObject.Destroy(lightenEffectAniGo);
            }
            lightenEffectAniGo = GameObject.Instantiate(param.assetbundle.Load("GUI_chengHao_ani", typeof(GameObject))) as GameObject;
            lightenEffectAniGo.transform.parent = this.transform;
            lightenEffectAniGo.transform.localScale = Vector3.one;
            lightenEffectAniGo.transform.eulerAngles = Vector3.zero;
            lightenEffectAniGo.transform.localPosition = new Vector3(200, -180, -10);

            lightenEffectAniGo.SetActive(false);
            AudioManager.play("pet_chenghao", false);

            LoadManager.getInstance().removeResource(param.url);

            this.Invoke("loadlightenEffectDelay", 3f);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(flyEffectName[currEffectIndex], "effects/petMount"), loadFlyEffectComplete, null, null, null, 2);
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName, "effects/petMount"), loadlightenEffectComplete, null, null, null, 2);
        }

        /// <summary>
        /// Reads currEffectIndex when the load completes, so a later effect() call changes which
        /// prefab is taken.
        /// </summary>
        void loadFlyEffectComplete(LoadParam param)
        {
            if (flyEffectGo != null)
            {
                GameObject.Destroy(flyEffectGo);
                flyEffectGo = null;
            }
            flyEffectGo = GameObject.Instantiate(param.assetbundle.Load(flyEffectName[currEffectIndex], typeof(GameObject))) as GameObject;
            flyEffectGo.SetActive(false);
            flyEffectGo.transform.parent = this.transform;
            flyEffectGo.transform.localScale = Vector3.one;
            flyEffectGo.transform.eulerAngles = new Vector3(45, 180, 180);
            flyEffectGo.transform.localPosition = new Vector3(effectX, -338, -10);

            LoadManager.getInstance().removeResource(param.url);
        }

        /// <summary>
        /// Clears effectName after loading so the same title can start a sequence again later.
        /// </summary>
        void loadlightenEffectComplete(LoadParam param)
        {
            if (lightenEffectGo != null)//释放preFab
            {
                GameObject.Destroy(lightenEffectGo);
                lightenEffectGo = null;
            }
            lightenEffectGo = GameObject.Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
            lightenEffectGo.SetActive(false);
            lightenEffectGo.transform.parent = this.transform;
            lightenEffectGo.transform.localScale = Vector3.one;
            lightenEffectGo.transform.eulerAngles = new Vector3(0, 180, 0);
            lightenEffectGo.transform.localPosition = new Vector3(effectX, -338, -10);
            effectName = "";


            LoadManager.getInstance().removeResource(param.url);
        }

        /// <summary>
        /// The sequence runs fly effect, then a 1 s tween to the lighten effect, then
        /// delayShowOther after 1 s, then delayHideImg 2 s later. Only after that is isPlayOver
        /// reset, unless the fly or lighten effect has not loaded, when the list refreshes and it
        /// resets at once.
        /// </summary>
        void loadlightenEffectDelay()
        {
            if (flyEffectGo == null || lightenEffectGo == null)
            {
                dragList.setListData(tempValueList,false);
                dragList.dragable(isDragEnable);
                isPlayOver = true;
                return;
            }
            flyEffectGo.transform.localPosition = new Vector3(200, 0, 0);
            flyEffectGo.SetActive(true);
            // The tween and delayShowOther run only when the model and title animation exist;
            // growTxtImage here is the title image set up by effect().
            if (petModel != null && lightenEffectAniGo != null)
            {
                petModel.SetActive(false);
                lightenEffectAniGo.SetActive(false);
                lightenEffectGo.SetActive(false);
                growTxtImage.gameObject.SetActive(true);

                this.Invoke("delayShowOther", 1f);

                Hashtable hash = new Hashtable();
                hash.Add("time", 1f);
                hash.Add("islocal", true);
                // The fly effect moves over 1 s from (200, 0) to the lighten effect's spot, for
                // example (495, -338) for the fourth title.
                hash.Add("position", lightenEffectGo.transform.localPosition);
                iTween.MoveTo(flyEffectGo, hash);
            }

        }
        /// <summary>
        /// The new title cells appear only now, as the list is refreshed from tempValueList after
        /// the fly animation.
        /// </summary>
        void delayShowOther()
        {
            flyEffectGo.SetActive(false);
            dragList.setListData(tempValueList,false);
            dragList.dragable(isDragEnable);
            if (lightenEffectGo != null)
            {
                lightenEffectGo.SetActive(true);
            }
            if (growTxtImage && growTxtImage.gameObject != null)
            {
                growTxtImage.gameObject.SetActive(false);
            }
            this.Invoke("delayHideImg", 2f);
        }
        /// <summary>
        /// Last step of the sequence; clicks are accepted again.
        /// </summary>
        void delayHideImg()
        {
            if (growTxtImage && growTxtImage.gameObject != null)
            {
                growTxtImage.gameObject.SetActive(false);
            }
            isPlayOver = true;
        }
    /**
		 * 设置进阶所需的厙币数
		 * */
        public void setMoney()
        {
        // Needs currentVO set, because the copper cost is read for its level.
        if (copperLab != null) copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(growData, currentVO.growth_level + ".needMoney"), 4, true));
        setNeedMoneyLabel();
        }
        /**
		 * 设置厙币数，按照协议获得的数据设置 
		 * */
        public void setPanelMoney(Proto.Proto51400152 data)
        {
            // Stores the gold need from protocol 51400152; the click handler reads need_gold from
            // it.
            needMoney = data;
            setNeedMoneyLabel();
        }
        void setNeedMoneyLabel()
        {
            // Does nothing before the gold data arrives or before createUI has made the label.
            if (needMoney != null && moneylab != null)
            {
                moneylab.setText(MoneyConfig.makeMoneyString2(needMoney.need_gold, 3, true));
            }
        }
        /**
     * 切换还原
     * */
        public void Clean()
        {
        // Returns early if the UI was never built; otherwise both level items are reset to empty.
        if (nextGrowUpGO == null) return;
        nextGrowUpGO.resetData("");
        currentGrowUpGO.resetData("");
    }

    /**
		 * 刷新数据
		 * */
    bool isFirstSetData = true;
    /// <summary>
    /// Number of title thresholds the level has reached. It is reset on every call but counted only
    /// when the level changes, so a same-level refresh leaves the list where it is.
    /// </summary>
    int growLvl = 0;
    /// <summary>
    /// Applies server data. A new level rebuilds tempValueList, and the list is filled immediately
    /// only on the first call after init; later fills wait for the title sequence. It then updates
    /// the bar, items, costs, checkbox, page and gold request.
    /// </summary>
    public void setGrowUpValue(PetGrowUpVO vo)
    {
        growLvl = 0;
        //第一次设置的时候，需要初始化，其他的时候只刷新数据
        if (currentVO == null || currentVO.growth_level != vo.growth_level)
        {
            if(tempValueList==null) {
                tempValueList = new List<object>();
            }
            tempValueList.Clear();
                for (int i = 0; i < 4; i++)
            {
                PetGrowUpVO nextGrowVO = new PetGrowUpVO();
                nextGrowVO.growth_level = vo.growth_level;
                nextGrowVO.index = i;
                tempValueList.Add(nextGrowVO);

                // Example: with thresholds 10, 20, 30, 40 and level 25, growLvl ends at 2 and the
                // page later becomes 1.
                if (vo.growth_level >= JsonUtil.getInt(growData, "title." + i))
                {
                    growLvl++;
                }
            }
            //第一次加载，两次调用listone方法
            if(isFirstSetData==true) {
                isFirstSetData = false;
                dragList.setListData(tempValueList, true);
                dragList.dragable(isDragEnable);
            }
            // Shortly after, effect(false) releases isPlayOver when the level matches no title,
            // without starting any animation.
            FrameTimerManager.getInstance().add(5, 1, waitFun);
        }
        // Assigned after the comparison above so that comparison sees the previous level.
        currentVO = vo;
		totalValue = vo.growth_value;
        int maxValue = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");
		int grow_Grow = vo.growth_value;
        growUpProgress.setMax(maxValue);
		growUpProgress.setValue(grow_Grow);
        growUpProgress.setText(grow_Grow + "/" + maxValue);
	    if (progressLoadingUpGo != null && growUpProgress.bg != null)
	    	progressLoadingUpGo.transform.localPosition = new Vector3(3 + (1.0f) * grow_Grow / maxValue * (growUpProgress.bg.width - 7), 0, 0);

        //chengzhang link
        if (chengzhangEffectGo != null && isGrowUpButtonClick == true)
        {
            isGrowUpButtonClick = false;
            chengzhangEffectGo.SetActive(true);
            this.Invoke("delayStoChengZhangEffect", 0.8f);
        }
        currentGrowUpGO.setData(vo, "currentLvl");
		nextGrowUpGO.setData(vo,"nextLvl");

        growUpBtn.enable = true;
		// At the configured maximum level the button is disabled and the bar is drawn full.
		if (JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(), "maxLvl") == vo.growth_level)
		{
			growUpBtn.enable = false;
            int maxValue1 = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");
            int grow_Grow1 = JsonUtil.getInt(growData, currentVO.growth_level + ".needGrowUpValue");
            growUpProgress.setMax(maxValue1);
            growUpProgress.setValue(grow_Grow1);
            growUpProgress.setText(grow_Grow1 + "/" + maxValue1);

            if (progressLoadingUpGo != null) progressLoadingUpGo.transform.localPosition = new Vector3(3 + (1.0f) * grow_Grow1 / maxValue1 * (growUpProgress.bg.width - 7), 0, 0);
            //chengzhang link
            if (chengzhangEffectGo != null && isGrowUpButtonClick == true)
            {
                isGrowUpButtonClick = false;
                chengzhangEffectGo.SetActive(true);
                this.Invoke("delayStoChengZhangEffect", 0.8f);
            }
        }


        // needID and needCount come from the level config and drive the material text, the click
        // checks and requestMoney.
        needID = JsonUtil.getString(growData, currentVO.growth_level + ".needDanMedicineID");
        needCount = JsonUtil.getInt(growData, currentVO.growth_level + ".needDanMedicine");

        desLab.text = "[684025]" + LanUtil.getValue("105434") + "[-]" + ToolUtil.makeMaterialString5(needID, needCount,desLab,2); //材料
        copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(growData, currentVO.growth_level + ".needMoney"), 4, true));
        // Places the copper label 30 units after the material text; text at x 45 with width 200
        // puts it at 275.
        float desLabMaxWidth = desLab.transform.localPosition.x + desLab.width + 30;
        copperLab.transform.localPosition = new Vector3(desLabMaxWidth, -260, 0);
        setNeedMoneyLabel();
            buySomething.gameObject.SetActive(true);
            buySomething.Selected = MountAndPetDataCenter.petGrowAutoBuy;

            // Shows both labels when the bag holds fewer materials than needed and auto-buy is on.
            if (PackListUtil.getInstance().getVoInBag(needID).counts < needCount && buySomething.Selected ) {
                desLab.gameObject.SetActive(true);
                copperLab.gameObject.SetActive(true);
            }
            moneyCost.gameObject.SetActive(buySomething.Selected);
            moneylab.gameObject.SetActive(buySomething.Selected);
            lblContinueClick.gameObject.SetActive(!buySomething.Selected);

        if (needID == "0")
        {
            copperLab.setIconVisible(false);
        }
        else
        {
            copperLab.setIconVisible(true);
        }

        //如果滚轮滚动到非初始化位置，设置进度条显示在相应转轮位置
        if (growLvl == 5)
        {
            goToPage(4);
        }
        else if (growLvl == 4)
        {
            goToPage(3);
        }
        else if (growLvl == 3)
        {
            goToPage(2);
        }
        else if (growLvl == 2)
        {
            goToPage(1);
        }
        else if (growLvl == 1)
        {
            goToPage(0);
        }

        // needID must be a numeric string here; "0" parses to 0.
        petUtils.requestMoney(int.Parse(this.needID), needCount, JsonUtil.getInt(growData, currentVO.growth_level + ".needMoney"));
    }

    /// <summary>
    /// Frame-timer target from setGrowUpValue; checks titles without playing effects.
    /// </summary>
    void waitFun()
    {
        effect(false);
    }

    /**
		 * 初始化
		 * */
    public void init()
    {
        // Cancels pending sequence steps and the waitFun timer and unblocks clicks. isFirstSetData
        // is reset so the next data fills the list. Leftover effect objects are destroyed, the UI
        // is built on first use, and data is requested when a pet is selected.
        this.CancelInvoke("delayHideImg");//增加播放后停止
        this.CancelInvoke("loadlightenEffectDelay");
        this.CancelInvoke("delayShowOther");
        FrameTimerManager.getInstance().remove(waitFun);
        isFirstSetData = true;

        isPlayOver = true;
        if (lightenEffectGo != null)
        {
            GameObject.Destroy(lightenEffectGo);
        }
        if (lightenEffectAniGo != null)
        {
            GameObject.Destroy(lightenEffectAniGo);
        }
        if (petModel != null)
        {
            GameObject.Destroy(petModel);
        }
        if (growTxtImage != null)
        {
            growTxtImage.dispose();
            GameObject.Destroy(growTxtImage);
        }
        //清除滚轮运行到镜头中的特效
        if (flyEffectGo != null)
        {
            GameObject.Destroy(flyEffectGo);
        }
        if (effectUpAni != null)
        {
            GameObject.Destroy(effectUpAni);
        }
        if (effectTxtUpAni != null)
        {
            GameObject.Destroy(effectTxtUpAni);
        }

        if (isCreate == false)
        {
            createUI();
        }

        
            if (growupButtonEffectGo != null)
            {
                growupButtonEffectGo.SetActive(false);
            }
            if (chengzhangEffectGo != null)
            {
                chengzhangEffectGo.SetActive(false);
            }

        if (MountAndPetDataCenter.currentSelectPet != 0)
        {
            ////设置右侧面板数据
            AppFacade.getInstance().SendNotification("sGetPetGrowUp");
        }
    }

    /// <summary>
    /// Same teardown as init without resetting state; in this file it runs only from
    /// sendGrowUpHandler, after the isPlayOver check has passed.
    /// </summary>
    void stopAudioEffectHandler()
    {
        this.CancelInvoke("delayHideImg");//增加播放后停止
        this.CancelInvoke("loadlightenEffectDelay");
        this.CancelInvoke("delayShowOther");
        AudioManager.stop("pet_grow_full");
        AudioManager.stop("pet_chenghao");
            FrameTimerManager.getInstance().remove(waitFun);
        if (lightenEffectGo != null)
        {
            GameObject.Destroy(lightenEffectGo);
        }
        if (lightenEffectAniGo != null)
        {
            GameObject.Destroy(lightenEffectAniGo);
        }
        if (petModel != null)
        {
            GameObject.Destroy(petModel);
        }
        if (growTxtImage != null)
        {
            growTxtImage.dispose();
            GameObject.Destroy(growTxtImage);
        }
        //清除滚轮运行到镜头中的特效
        if (flyEffectGo != null)
        {
            GameObject.Destroy(flyEffectGo);
        }
        if (effectUpAni != null)
        {
            GameObject.Destroy(effectUpAni);
        }
        if (effectTxtUpAni != null)
        {
            GameObject.Destroy(effectTxtUpAni);
        }
    }
    /// <summary>
    /// Title index picked by effect(); -1 until a title matches.
    /// </summary>
    int currEffectIndex = -1;
    /// <summary>
    /// Scans titles from index 3 down and stops at the first whose threshold equals the level
    /// exactly. With isShowEffect and a title not already pending, it records the effect, model and
    /// image petGrow/(i+1).png and loads the model, which starts the sequence. Any match returns
    /// without touching isPlayOver; no match sets it true.
    /// </summary>
    void effect(bool isShowEffect)
    {
        effectX = 200;
        for (int i = 3; i >= 0; i--)
        {
            if (currentVO.growth_level == JsonUtil.getInt(growData, "title." + i))
            {
                if (i == 3)
                {
                    effectX = 495;
                }
                if (effectName != effectNameList[i] && isShowEffect)
                {
                    effectName = effectNameList[i];
                    Dictionary<string, object> petData = MountEvolutionConfig.getPetConfig();
                    petModelName = JsonUtil.getString(petData, currentVO.petTypeID + ".modelID");
                    if (modelNameList.IndexOf(petModelName) == -1)
                    {
                        modelNameList.Add(petModelName);
                    }
                    if (growTxtImage == null)
                    {
                        growTxtImage = UICreate.createImage(content, "", 270, -180, 500, 70);
                        growTxtImage.gameObject.SetActive(false);
                        growTxtImage.name = "txtImage";
                        growTxtImage.setDepth(1);
                    }
                    growTxtImage.Url = UrlManager.GetImagesPath("petGrow/" + (i + 1) + ".png");
                    currEffectIndex = i;
                    //在进阶动画播放完成的时候再修改外观
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null, null, null, 2);
                }
                return;
            }
        }
        isPlayOver = true;
    }
    /// <summary>
    /// Cancels timers and pending steps, disposes the widgets, destroys the effect objects and
    /// releases every bundle this tab may have loaded, including each model in modelNameList.
    /// </summary>
    public void dispose()
    {
        instance = null;
        this.CancelInvoke("delayHideImg");//增加播放后停止
        this.CancelInvoke("loadlightenEffectDelay");
        this.CancelInvoke("delayShowOther");
        FrameTimerManager.getInstance().remove(playUpdateEffect);
        FrameTimerManager.getInstance().remove(waitFun);
        isFirstSetData = true;
        if (leftfigure != null)
        {
            leftfigure.Clean();
            leftfigure = null;
        }
        if (rightfigure != null)
        {
            rightfigure.Clean();
            rightfigure = null;
        }

        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        if (growUpProgress != null)
        {
            growUpProgress.setMax(1);
            growUpProgress.setValue(0);
            growUpProgress.setText("");
            // With the bar emptied, the bar effect returns to x 3, the left end of the formula.
            if (progressLoadingUpGo != null) progressLoadingUpGo.transform.localPosition = new Vector3(3 + (0.0f) * (growUpProgress.bg.width - 7), 0, 0);
        }
        if (lightenEffectGo != null)
        {
            GameObject.Destroy(lightenEffectGo);
        }
        if (growupButtonEffectGo != null)
        {
            GameObject.Destroy(growupButtonEffectGo);
            growupButtonEffectGo = null;
        }
        if (growUpEffectGo != null)
        {
            GameObject.Destroy(growUpEffectGo);
            growUpEffectGo = null;
        }
        if (progressLoadingUpGo != null)
        {
            GameObject.Destroy(progressLoadingUpGo);
            progressLoadingUpGo = null;
        }
        if (chengzhangEffectGo != null)
        {
            GameObject.Destroy(chengzhangEffectGo);
            chengzhangEffectGo = null;
        }
        if (lightenEffectAniGo != null)
        {
            GameObject.Destroy(lightenEffectAniGo);
        }
        if (petModel != null)
        {
            GameObject.Destroy(petModel);
        }
        if (growTxtImage != null)
        {
            growTxtImage.dispose();
        }
        if (currentGrowUpGO != null)
        {
            currentGrowUpGO.dispose();
        }
        GameObject.Destroy(currentGrowUpGO);
		currentGrowUpGO = null;
        if (nextGrowUpGO != null)
        {
            nextGrowUpGO.dispose();
        }
        GameObject.Destroy(nextGrowUpGO);
		nextGrowUpGO = null;
        if (arrow_left != null)
        {
            GameObject.Destroy(arrow_left);
            arrow_left = null;
        }
        if (arrow_right != null)
        {
            GameObject.Destroy(arrow_right);
            arrow_right = null;
        }
        if (clickDescPanel != null)
        {
            clickDescPanel.dispose();
            clickDescPanel = null;
        }

        //清除动画的预加载
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_CZ_lvlUP", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chengZhang_tiShengZITI", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_CZ_buttom", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_CZ_buttomDown", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_CZ_JD", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_CW_CZ", "effects/petMount"));

        // Releases all four title effects, whether loaded or not.
        for (int i = 3; i >= 0; i--)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(effectNameList[i], "effects/petMount"));
        }
        for (int i = 0; i < modelNameList.Count; i++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(modelNameList[i], "mounts"));
        }
        for (int j = 0; j < flyEffectName.Count; j++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(flyEffectName[j], "effects/petMount"));
        }
        flyEffectName.Clear();

        isGrowUpButtonClick = false;
    }
        /// <summary>
        /// Tab interface member; returns true whether or not createUI has run.
        /// </summary>
        public bool isCreated()
        {
            return true;
        }


        /// <summary>
        /// Tab caption from language key 105435.
        /// </summary>
        public string getTitle()
        {
            return LanUtil.getValue("105435");
        }

        /// <summary>
        /// 自定义名称/.
        /// </summary>
        public string getEnglishTitle()
        {

            return "PetGrowUp";
        }
}
