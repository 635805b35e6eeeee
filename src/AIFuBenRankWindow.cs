/*
 * Builds the ranking window for the current AI dungeon stage and keeps its player row up to date.
 * OnStart loads the "seven_script_rank" config and registers a mediator. It then starts a
 * coroutine that lays out backgrounds, labels, a rank list, a claim button and reward icons. The
 * config entry keyed by AIFuBenData's index supplies both the stage description and the reward
 * tiers. setListData and setRewardTxt are the public entry points for pushing rank data in and
 * disabling the claim button. destroy unregisters the mediator, frees children, resets the
 * selection state held in AIFuBenData and sends a menuOpen notification for the aiFuBen module.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Object = UnityEngine.Object;

public class AIFuBenRankWindow : Window
{
    private DragList dragList;
    private UISprite bgSprite;
    private UISprite dragBgSprite;
    private UILabel todayFuBenLabel;
    private UILabel titleLabel;
    private static string TXT_REWARD = LanUtil.getValue("105322");
    private UILabel descLabel;
    private const string descKey = "aiFubenRankDesc";
    private const string descNo = "102301";
    private UILabel scoreLabel;
    private UILabel rankLabel;
    private Button rewardButton;
    private SimpleBg centerBg;
    private UILabel indexLabel;
    private UILabel nameLabel;
    private UILabel modelLabel;
    private UILabel timeLabel;

    /// <summary>
    /// Parsed "seven_script_rank" config, keyed by the stage index as a string; each entry holds a
    /// "desc" text and separate award lists for single and team mode.
    /// </summary>
    private Dictionary<string,object> configDic;
    /// <summary>
    /// Every LockImage built by initRewardInfo, both the tier icons and the player's own reward
    /// icons, kept so destroy can clean each one.
    /// </summary>
    private List<LockImage> rewardList;

    protected override void OnStart()
    {

        // Loaded before initUI starts because the coroutine indexes it by AIFuBenData.index right
        // away; a key missing from the dictionary makes that indexer throw.
        configDic = ConfigManager.getInstance().getMiniJson("seven_script_rank");

        
        // destroy removes this mediator by the literal name "AIFuBenRankMediator".
        AppFacade.getInstance().RegisterMediator(new AIFuBenRankMediator(this));

        isScale = false;
        setSize(886, 640);

        // initUI runs as a coroutine so that the window scaling and the player-row fill happen one
        // frame after the widgets exist.
        StartCoroutine(initUI());
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();

        base.closeBtn.setLocation(881, - 30, - 10);
        setBGStyle("defaultBaseboard0");
    }

    private System.Collections.IEnumerator initUI()
    {
        //背景图
        UICreate.createUISprite(content, "defaultBaseboard2", 308, -208, null, null).SetDimensions(601, 492);
        UICreate.createUISprite(content, "defaultBaseboard6", 308, -215, null, null).SetDimensions(586, 410);
        UICreate.createUISprite(content, "titleBg7", 301, 14, null, null).SetDimensions(360, 33);
        UICreate.createUISprite(content, "defaultBaseboard6", 750, -270 , null, null).SetDimensions(265, 619);
        UICreate.createUISprite(content, "defaultBaseboard6", 308, -521, null, null).SetDimensions(601, 117);
        UICreate.createUISprite(content, "cutoffRule2", 307, -44, null, null).SetDimensions(576, 3);
        UICreate.createUISprite(content, "cutoffRule2", 746, 3, null, null).SetDimensions(241, 3);
        
        descLabel = UICreate.createLabel(content, LanUtil.getValue(110224), 712, 16, 100, 30, 20);
        descLabel.applyGradient = true;
        // Colour channels are given as 0–255 values divided by 255 to fit Unity's 0–1 range,
        // giving (1, 0.557, 0).
        descLabel.gradientBottom = new Color(255 / 255f, 142 / 255f, 0 / 255f);

        // This reassigns descLabel, so the field ends up holding the clickable link label rather
        // than the gradient label created above.
        descLabel = UICreate.createHyLabel(content, LanUtil.getValue(descNo), 825, -564, descClickHandler);
        descLabel.fontSize = 22;
        descLabel.effectStyle = UILabel.Effect.None;

        // StringProfile joins three texts: a fixed prefix, the current stage's "desc" from the
        // config, and one of two texts chosen by whether chargeSingle is 0.
        todayFuBenLabel = UICreate.createLabel(content, LanUtil.StringProfile(new[]{LanUtil.getValue("105318"), JsonUtil.getString(configDic[AIFuBenData.getInstance().index.ToString()], "desc"),(AIFuBenData.getInstance().chargeSingle == 0) ? LanUtil.getValue("105319") : LanUtil.getValue("105320")}), 0, 0, 100, 30, 20);
        todayFuBenLabel.transform.localPosition = new Vector3(196, 12, 0);
        todayFuBenLabel.name = "todayFuBenLabel";

        titleLabel = UICreate.createLabel(content, LanUtil.getValue("105321"), 0, 0, 100, 30, 20);
        titleLabel.transform.localPosition = new Vector3(30 , - 30, 0);
        titleLabel.name = "TitleLabel";
        LanUtil.ChangeToLabel(titleLabel, content);

        // The model value is stored 1-based but passed to getSocreTxt 0-based; for example,
        // last_model 2 is passed as 1.
        scoreLabel = UICreate.createLabel(content, AIFuBenUtil.getSocreTxt(AIFuBenData.getInstance().last_pass_time, AIFuBenData.getInstance().last_model  - 1), 0, 0, 100, 30, 20);
        scoreLabel.transform.localPosition = new Vector3(30 , - 505, 0);
        scoreLabel.name = "scoreLabel";
        scoreLabel.fontSize = 22;
        scoreLabel.effectStyle = UILabel.Effect.None;

        rankLabel = UICreate.createLabel(content, AIFuBenUtil.getCurrRankTxt(AIFuBenData.getInstance().last_rank), 0, 0, 100, 30, 20);
        rankLabel.transform.localPosition = new Vector3(30, -548, 0);
        rankLabel.name = "rankLabel";
        rankLabel.fontSize = 22;
        rankLabel.effectStyle = UILabel.Effect.None;

        dragList = new DragList(content, new Vector4(58 , -166 , 600, 370),  DragList.Horizontal, "dragList");
        // The 9 here matches the row-count threshold in setListData that turns dragging on.
        dragList.setCell<AIFuBenListCell>(43 , 580 , 1 , 9 , 60 , 0);
        dragList.setLocation(249, - 67, - 1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.isNeedToLoadNextData=false;

        // List and title are placed one depth step above the parent so they draw over the window
        // background.
        var parentDepth = this.getParentDepth() + 1;
        dragList.depth = parentDepth;
        this.titleLabel.depth = parentDepth;
        

        rewardButton = UICreate.createButton(content, TXT_REWARD, 535, -524, 120, 60, 24);
        rewardButton.name = "rewardButton";
        rewardButton.onClick = getRewardHandler;
        rewardButton.setDepth(1);

        // The button starts disabled when there is no pending reward, and getRewardHandler checks
        // isHasReward again before sending.
        if (!AIFuBenData.getInstance().isHasReward)
        {
            rewardButton.enable = false;
        }

        // If the config entry is not a dictionary, the 'as' cast passes null here.
        initRewardInfo(configDic[AIFuBenData.getInstance().index.ToString()] as Dictionary<string, object>);

        // The player's own row is parented to gameObject, not content, at depth 3 and y -488, and
        // starts empty until setMyRankData fills it.
        indexLabel = UICreate.createLabel(gameObject, "", 0,0,100,30,20);
        indexLabel.pivot = UIWidget.Pivot.Left;
        indexLabel.transform.localPosition = new Vector3(40,-488,0);
        indexLabel.name = "myIndex";
        indexLabel.depth = 3;

        nameLabel = UICreate.createLabel(gameObject, "", 0,0,100,30,20);
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.name = "myName";
        nameLabel.depth = 3;
        nameLabel.transform.localPosition = new Vector3(169,-488,0);

        modelLabel = UICreate.createLabel(gameObject, "", 0,0,100,30,20);
        modelLabel.pivot = UIWidget.Pivot.Center;
        modelLabel.depth = 3;
        modelLabel.name = "myModel";
        modelLabel.transform.localPosition = new Vector3(402,-488,0);

        timeLabel = UICreate.createLabel(gameObject, "", 0,0,100,30,20);
        timeLabel.pivot = UIWidget.Pivot.Center;
        timeLabel.depth = 3;
        timeLabel.name = "myTime";
        timeLabel.transform.localPosition = new Vector3(513,-488,0);

        // Waits one frame before scaling and filling the player row.
        yield return 0;

        // Scales against a 1136×640 reference layout; a 2272×1280 screen gives a scale of (2, 2,
        // 1).
        gameObject.transform.localScale = new Vector3(GlobalVar.fullScreenWidth/1136f,GlobalVar.fullScreenHeight/640f,1);

        setMyRankData();
    }

    public void setMyRankData()
    {

        // timeLabel is created last in initUI, so null means the coroutine has not built the row
        // yet; the call at the end of initUI fills it later.
        if (timeLabel == null)
        {
            return;
        }

        AIFuBenData  aiFuBenData = AIFuBenData.getInstance();
        indexLabel.text = aiFuBenData.current_rank_pos.ToString();
        nameLabel.text = PlayerData.getInstance().data.nickname;
        // current_model is shifted from 1-based to 0-based, as with last_model above.
        modelLabel.text = AIFuBenUtil.getModelStr(aiFuBenData.current_model - 1);

        timeLabel.text = AIFuBenUtil.formateTime(aiFuBenData.current_pass_time);

        // For stage index 7 the time column shows the raw pass value instead of a formatted time,
        // and one word in the title is swapped for another.
        if (aiFuBenData.index == 7)
        {
            timeLabel.text = aiFuBenData.current_pass_time.ToString();
            titleLabel.text = titleLabel.text.Replace(LanUtil.getValue(102316), LanUtil.getValue(107465));
        }
        

    }

    /// <summary>
    /// Picks the single or team award list by teamFlag and draws at most five tiers of at most
    /// three items each. Each tier has a title and a row of icons, and rows are spaced 106 units
    /// apart. A tier whose inclusive rank..rank_max range contains last_rank also has its items
    /// drawn in the player's reward strip at the bottom; for example, last_rank 4 matches a tier
    /// with rank 1 and rank_max 5.
    /// </summary>
    private void initRewardInfo(Dictionary<string, object> obj)
    {
        rewardList = new List<LockImage>();
        string awardsKey = AIFuBenData.getInstance().teamFlag == 0? "single_script_awards" :"team_script_awards";
        ToolVO vo = null;
        List<object> list = obj[awardsKey] as List<object>;
        Dictionary<string,object> dic;
        int i=0,j;
        bool isShow = false;
        int len = list.Count;
        for (i = 0; i < len; i++)
        {
            // Returning ends the method; nothing follows the loop, so this acts the same as a
            // break.
            if (i >= 5) return;
            isShow = false;
            dic = list[i] as Dictionary<string, object>;
            if (JsonUtil.getInt(dic,"rank") <= AIFuBenData.getInstance().last_rank && JsonUtil.getInt(dic,"rank_max") >= AIFuBenData.getInstance().last_rank)
            {
                 isShow = true;
            }
            //奖品
            UILabel label = UICreate.createNormalLabel(content, JsonUtil.getString(dic, "title_txt"), 0, 0, 100,
                                                       30, 20);
            // Title y is -((i+1)*106 - 90): tier 0 sits at -16 and tier 1 at -122.
            label.transform.localPosition = new Vector3(630, - ((i + 1) * 106 - 90), 0);
            label.name = "rewardTitleLabel"+i;
            label.SetDimensions(200, 30);


            List<object> items = dic["awards"] as List<object>;
            int itemLen = items.Count;
            for (j = 0; j < itemLen; j++)
            {
                if (j >= 3) break;
                // Each award entry is an array read by path: ".0" is the item id, ".1" the count
                // and ".2" the bind flag.
                vo = MoreUtil.getVoById(JsonUtil.getString(items, j+".0"));
                vo.counts = JsonUtil.getInt(items, j + ".1");
                vo.bind = JsonUtil.getInt(items, j + ".2");
                // Icon x is 670 + j*82 and y is -((i+1)*106)+30, so tier 0's first icon sits at
                // (670, -76).
                var uiAtlasSimpleBg = UICreate.createImageGrid(content, 670 + j * 82, -((i + 1) * 106) + 30);
                uiAtlasSimpleBg.depth = 1;
                var gameObject = new GameObject();
                LockImage image = gameObject.AddComponent<LockImage>();
                gameObject.name = "iconImage" + i + "_" + j;
                gameObject.layer = content.layer;
                gameObject.transform.parent = content.transform;
                image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
                image.setLocation(670 + j * 82, -((i + 1)*106) + 30,-0.1f);
                image.cellType = CellType.Cell_Prop;
                this.rewardList.Add(image);
                image.Value = vo;
                image.setPackImageDepth(2);

                // The same vo object backs both the tier icon and this strip icon at (400 + j*106,
                // -530).
                if (isShow)
                {
                    uiAtlasSimpleBg = UICreate.createImageGrid(content, 400 + j * 106, -530);
                    uiAtlasSimpleBg.depth = 1;
                    gameObject = new GameObject();
                    image = gameObject.AddComponent<LockImage>();
                    gameObject.name = "myReward"+ i + "_" + j;
                    gameObject.layer = content.layer;
                    gameObject.transform.parent = content.transform;
                    image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                    image.setLocation(400 + j * 106, -530, -0.1f);
                    image.cellType = CellType.Cell_Prop;
                    this.rewardList.Add(image);
                    image.Value = vo;
                    image.setPackImageDepth(2);
                }

            }


        }
    }

    private void descClickHandler(GameObject go)
    {
        // Opens the introduction window with the text stored in FactionUtil.config under
        // "aiFubenRankDesc".
        IntroduceWindow.getInstance(FactionUtil.config[descKey].ToString()).show();
    }

    /// <summary>
    /// Refreshes the player row first and then the list. More than nine entries enables the clip
    /// panel and dragging; nine or fewer disables both.
    /// </summary>
    public void setListData()
    {
        setMyRankData();
        dragList.setListData(AIFuBenData.getInstance().rankData);

        //当有可滚动内容时
        if (AIFuBenData.getInstance().rankData.Count > 9)
        {
            dragList.uiDPanel.enabled = true;
            this.dragList.SetDragIfFit(true);
        }
        else
        {
            this.dragList.SetDragIfFit(false);//滚动范围小于实际范围时禁止拖动
            dragList.uiDPanel.enabled = false;
        }
    }

    /// <summary>
    /// Only disables the claim button; no text is changed.
    /// </summary>
    public void setRewardTxt()
    {
        rewardButton.enable = false;
    }

    private void getRewardHandler(GameObject go)
    {
        if (AIFuBenData.getInstance().isHasReward)
        {
            // teamFlag goes as the notification body so the reward request carries the single or
            // team mode.
            AppFacade.getInstance().SendNotification("S_AIFUBEN_REWARD", AIFuBenData.getInstance().teamFlag);
        }
    }

    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator("AIFuBenRankMediator");
        

         if (centerBg!=null)
            {
               centerBg.Unload();
               centerBg = null;
         }
         if (dragList !=null)
         {
             dragList.dispose();
             dragList = null;
         }
        if (titleLabel != null)
        {
            Destroy(titleLabel);
            titleLabel = null;
        }
        if (bgSprite != null)
        {
            Destroy(bgSprite);
            bgSprite = null;
        }
        if (dragBgSprite != null)
        {
            Destroy(dragBgSprite);
            dragBgSprite = null;
        }

        // Clears the selection state held in the AIFuBenData singleton, so the next opening starts
        // with nothing selected.
        AIFuBenData.getInstance().currentSelectedIndexCell = null;
        AIFuBenData.getInstance().currentSelectedImageCell = null;
        AIFuBenData.getInstance().currentSelectedImage = -1;
        AIFuBenData.getInstance().currentSelectedIndex = -1;

        int i = 0;
        int len = rewardList.Count;
        for (i = 0; i < len;i++)
        {
            var image = rewardList[i];
            if (image != null)
            {
                // Each image is cleaned before its component is destroyed.
                image.Clean();
                Destroy(image);
                image = null;
            }
        }

        if (rewardList != null)
        {
            rewardList.Clear();
            rewardList = null;
        }

        // The base window is torn down before menuOpen asks for the aiFuBen module with
        // ACTION_AUTO.
        base.destroy();
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("aiFuBen",0,ModuleParam.ACTION_AUTO));
    }
}
