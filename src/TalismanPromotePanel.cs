/*
 * Builds a slide-in side panel that shows a talisman's current attribute bonuses and the gain at
 * the next level, a progress bar, ten level stars and the material and copper cost, and sends the
 * promote request. isUpgrade picks the mode: rank mode reads the talisman's rankInfo config and
 * sends sUpgradeTalisman, and the other mode reads qualityInfo, adds a skill description and sends
 * sSoulTalisman. OnStart builds every widget once, setData fills them from a TalismanVo, and
 * UpdateMaterial works out how much gold would cover any shortfall. sendHandleMsg stores the
 * current star in TalismanData, the next setData compares it to play a star animation, and
 * ShowPanel(false) resets it to -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class TalismanPromotePanel : BasePanel
{


	/// <summary>
	/// Parent of every widget; its UIPanel, BoxCollider and UIEventListener let a click on the
	/// collider area hide the panel.
	/// </summary>
	private GameObject content;

	private UIPanel panel;

	/// <summary>
	/// Stays disabled until ShowPanel(true), so the hide-on-click area only reacts while the panel
	/// is shown.
	/// </summary>
	private BoxCollider bc;

	private UIEventListener listener;

	private UIAtlasSimpleBg bg;

	private UIAtlasSimpleBg proTitleBg;

	private UILabel proTitleLabel;

	private UILabel currProLb;

	/// <summary>
	/// Five arrows, one per attribute row; setData turns on arrow i only when row i has a
	/// next-level gain.
	/// </summary>
	private List<UISprite> arrowList;

	private UILabel nextProLb;

	private UIAtlasSimpleBg skillTitleBg;

	private UILabel skillTitleLabel;

	private UILabel skillDes;

	private ProgressBar expBar;

	/// <summary>
	/// Ten star sprites; setData lights level % 10 of them, or all ten at max level.
	/// </summary>
	private List<UISprite> starList;

	private UILabel materialLabel;

	private MoneyLabel moneyLabel;

	private UILabel topLvlLabel;

	private Button handleBtn;

	private CheckBox autoUseBox;

	private MoneyLabel goldLabel;

	/// <summary>
	/// Set active again when the panel hides.
	/// </summary>
	public GameObject proObj;
	/// <summary>
	/// Chooses rank mode (true) or quality mode; OnStart reads it for layout, so it must be set
	/// before OnStart runs.
	/// </summary>
	public bool isUpgrade;

	private TalismanVo data;

	/// <summary>
	/// The rankInfo or qualityInfo dictionary for the current talisman id; setData and
	/// UpdateMaterial read its pro, maxValue, material and copper entries.
	/// </summary>
	private Dictionary<string, object> config;

	/// <summary>
	/// True when the request went through the confirmation popup; sendHandleMsg then sends autoUse
	/// as true even with the box unchecked.
	/// </summary>
	private bool isClickNoMore = false;

	/// <summary>
	/// Gold needed to cover missing material plus missing copper, rebuilt by UpdateMaterial;
	/// OnHandleClick asks for confirmation only when it is above zero.
	/// </summary>
	private int costGold = 0;

    /// <summary>
    /// Rank or quality level of the current talisman, copied in setData and used as the config
    /// index.
    /// </summary>
    private int level;

    private int expValue;

    /// <summary>
    /// The single live GUI_starMove instance; any previous one is destroyed before a new one is
    /// made.
    /// </summary>
    private GameObject starEffect;

    private UILabel lblTip;

    /// <summary>
    /// List cell that shows the same talisman; when set, the star effect moves onto it.
    /// </summary>
    private GameObject cellObj;


    protected override void OnStart()
    {
        base.OnStart();
        this.name = "TalismanPromotePanel";

        // Everything is built under one child so the UIPanel and the collider apply to all widgets
        // together.
        this.content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        this.content.name = "content";

        this.panel = this.content.AddComponent<UIPanel>();
        // Takes a fresh popup depth so the panel draws above what is already open.
        this.panel.depth = PopupUtil.getNewDepth();
        this.bc = this.content.AddComponent<BoxCollider>();
        // With center x -585 and width 900, the collider spans local x -1035 to -135, which places
        // it to the left of the panel's own widgets; a click there runs HidePanel.
        this.bc.center = new Vector3(-585,-260);
        this.bc.size = new Vector3(900,MainWinUtil.fullScreenHeight);
        this.bc.GetComponent<Collider>().enabled = false;
        this.listener = this.content.AddComponent<UIEventListener>();
        this.listener.onClick = HidePanel;

        this.bg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("talisman", "promoteBg", "uiatlas"), -2, -278, 278, 467);
        this.bg.depth = 0;
        
        this.proTitleBg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("talisman", "title", "uiatlas"), 0, 0, 1, 1);
        this.proTitleBg.transform.localPosition = new Vector3(0,-70,0);
        this.proTitleBg.SetDimensions(268,32);
        this.proTitleBg.depth = 1;
        this.proTitleBg.name = "proTitleBg";

        this.proTitleLabel = UICreate.createColorLabel(this.content, LanUtil.getValue("108402"), 0, 0, 100, 30, 20);
        this.proTitleLabel.pivot = UIWidget.Pivot.Center;
        this.proTitleLabel.name = "proTitleLabel";
        this.proTitleLabel.fontSize = 22;
        this.proTitleLabel.effectStyle = UILabel.Effect.Outline;
        this.proTitleLabel.transform.localPosition = new Vector3(0,-70);
        this.proTitleLabel.depth = 2;

        this.currProLb = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
        this.currProLb.name = "currProLb";
        this.currProLb.spacingY = 2;
        this.currProLb.pivot = UIWidget.Pivot.TopLeft;
        this.currProLb.transform.localPosition = new Vector3(-115,-95);
        this.currProLb.depth = 1;

        this.lblTip = UICreate.createLabel(this.content, "长按按钮可连续点击", -84, -495, 100, 30, 20);
        
        this.arrowList = new List<UISprite>();
        // Arrows step 22 px down from y -103: -103, -125, -147, -169, -191, lining up with the
        // label rows.
        for (int i = 0; i < 5; i++)
        {
            UISprite sp = UICreate.createUISprite(this.content, "up_arrow");
            sp.transform.localPosition = new Vector3(35,-103 - i * 22,0);
            sp.SetDimensions(20,22);
            sp.depth = 3;
            sp.name = "arrow_" + (i + 1);
            this.arrowList.Add(sp);
        }

        this.nextProLb = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
        this.nextProLb.name = "nextProLb";
        this.nextProLb.spacingY = 2;
        this.nextProLb.pivot = UIWidget.Pivot.TopLeft;
        this.nextProLb.transform.localPosition = new Vector3(45,-95);
        this.nextProLb.depth = 1;

        this.skillTitleBg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("talisman", "title", "uiatlas"), 0, 0, 1, 1);
        this.skillTitleBg.transform.localPosition = new Vector3(0,-185,0);
        this.skillTitleBg.SetDimensions(268,32);
        this.skillTitleBg.depth = 1;
        this.skillTitleBg.name = "skillTitleBg";

        this.skillTitleLabel = UICreate.createColorLabel(this.content, LanUtil.getValue("108403"), 0, 0, 100, 30, 20);
        this.skillTitleLabel.pivot = UIWidget.Pivot.Center;
        this.skillTitleLabel.name = "skillTitle";
        this.skillTitleLabel.fontSize = 22;
        this.skillTitleLabel.effectStyle = UILabel.Effect.Outline;
        this.skillTitleLabel.transform.localPosition = new Vector3(0,-185);
        this.skillTitleLabel.depth = 2;
        this.skillDes = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
        this.skillDes.pivot = UIWidget.Pivot.TopLeft;
        this.skillDes.transform.localPosition = new Vector3(-115,-204);
        this.skillDes.name = "skillDes";
        this.skillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
        this.skillDes.SetDimensions(235,84);
        this.skillDes.depth = 1;


        this.expBar = UICreate.createProgressBar(this.content);
        this.expBar.name = "expBar";
        this.expBar.setSize(230,28);
        this.expBar.setLocation(-115,-300);
        this.expBar.styleName = "ProgressBarGreen";
        this.expBar.setDepth(2);
        
        this.starList = new List<UISprite>();
        // Stars step 27 px right from x -123, so the ten of them run from -123 to 120.
        for (int i = 0; i < 10; i++)
        {
            UISprite sp = UICreate.createUISprite(this.content, "petSoulStar0");
            sp.transform.localPosition = new Vector3(-123 + i * 27,-330);
            sp.SetDimensions(25,25);
            sp.depth = 3;
            sp.name = "star" + i;
            this.starList.Add(sp);
        }

        this.materialLabel = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
        this.materialLabel.name = "materialText";
        this.materialLabel.transform.localPosition = new Vector3(-110,-360,0);

        this.moneyLabel = UICreate.createMoneyLabel(this.content, 0, -95, -385, -0.01f);
        this.moneyLabel.setDepth(1);
        this.moneyLabel.txtColor = "FFFFFF";

        this.handleBtn = UICreate.createButton(this.content, LanUtil.getValue("108406"), 0, -430, 125, 60, 24);
        this.handleBtn.name = "handleBtn";
        this.handleBtn.setDepth(2);
        this.handleBtn.onClick = OnHandleClick;
        // Lets the button keep firing while held; OnHandleClick stops that whenever it does not
        // send straight away.
        this.handleBtn.isCanContinueClick = true;

        this.topLvlLabel = UICreate.createLabel(this.content, LanUtil.getValue("108415"), -60, -400, 100, 30, 20);
        this.topLvlLabel.name = "topLvlLabel";
        this.topLvlLabel.depth = 1;
        this.topLvlLabel.fontSize = 22;
        this.topLvlLabel.color = Color.red;
        this.topLvlLabel.gameObject.SetActive(false);

        // Its state goes to NoMoreTipsWindow.tipsDic2 through onBoxChange and is sent as autoUse.
        this.autoUseBox = UICreate.createCheckBox(this.content, LanUtil.getValue("100575"), -100,-472);
        this.autoUseBox.name = "autoUseBox";
        this.autoUseBox.setLabelColor(Color.white);
        this.autoUseBox.onStateChange = this.onBoxChange;
        this.goldLabel = UICreate.createMoneyLabel(this.content, 3, -65, -498,-0.01f);
        this.goldLabel.name = "goldLabel";
        this.goldLabel.gameObject.SetActive(false);
        this.goldLabel.setDepth(1);
        this.goldLabel.txtColor = "FFFFFF";

        // Rank mode has no skill section, so it is hidden, the attribute rows get 3 px line
        // spacing with arrows 25 px apart, and the bar, stars and cost labels move up.
        if (this.isUpgrade)
        {
            this.skillTitleBg.gameObject.SetActive(false);
            this.skillTitleLabel.gameObject.SetActive(false);
            this.skillDes.gameObject.SetActive(false);
            this.currProLb.transform.localPosition = new Vector3(-130,-105);
            this.currProLb.spacingY = 3;

            this.nextProLb.transform.localPosition = new Vector3(45,-105);
            this.nextProLb.spacingY = 3;

            
            for (int i = 0; i < this.arrowList.Count; i++)
            {
                this.arrowList[i].transform.localPosition = new Vector3(35,-114 - i * 25,0);
            }

            this.expBar.setLocation(-115,-256);

            for (int i = 0; i < this.starList.Count; i++)
            {
                this.starList[i].transform.localPosition = new Vector3(-123 + i * 27,-304);
            }

            this.materialLabel.transform.localPosition = new Vector3(-110,-350);
            this.moneyLabel.transform.localPosition = new Vector3(-95,-380);
        }
        else
        {
            // Quality mode only changes the button caption and keeps the default layout.
            this.handleBtn.setText(LanUtil.getValue("108401"));
        }
    }

    void HidePanel(GameObject go)
    {
        this.ShowPanel(false);
    }
    
    private void onBoxChange(bool state)
    {
        // Stores the box state under the key OnHandleClick checks, so checking the box also stops
        // the confirmation popup.
        NoMoreTipsWindow.tipsDic2["talismanUpgrade"] = this.autoUseBox.Selected;
        // The gold total only appears while auto-use is on, and the hint label shows in its place
        // otherwise.
        this.goldLabel.gameObject.SetActive(this.autoUseBox.Selected);
        this.lblTip.gameObject.SetActive(!this.autoUseBox.Selected);
    }

    /// <summary>
    /// The request is sent at once when the box is checked or costGold is 0. Otherwise, when
    /// tipsDic2 has no "talismanUpgrade" entry or it is false, a popup shows the gold cost and gets
    /// sendHandleMsg as its confirm callback. On every path that does not send directly,
    /// held-button repeating stops.
    /// </summary>
    void OnHandleClick(GameObject go)
    {
        bool isClient = false;
        if (this.autoUseBox.Selected == false && this.costGold > 0)
        {
            bool isNoMoreTip = true;
            // TryGetValue overwrites isNoMoreTip, so its starting value of true has no effect.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("talismanUpgrade",out isNoMoreTip) == false || isNoMoreTip == false)
            {
                this.isClickNoMore = true;
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("talismanUpgrade", 
                                   string.Format(LanUtil.getValue("100521"),this.costGold,MoneyConfig.MONEY_TYPE_ARR[3]),
                                                                   sendHandleMsg, null,LanUtil.getValue("100522"),LanUtil.getValue(105494));
            }
        }
        else
        {
            this.isClickNoMore = false;
            this.sendHandleMsg();
            // Only a direct send leaves the held-button repeat running.
            isClient = true;
        }

        if (isClient == false)
        {
            this.handleBtn.StopContinueClick();
        }


    }

    /// <summary>
    /// Sends the talisman id and the autoUse flag, which is true when the box is checked or the
    /// request came through the popup. It saves the current star first so a later setData can tell
    /// whether the star changed.
    /// </summary>
    void sendHandleMsg()
    {
        Hashtable ht = new Hashtable();
        ht["id"] = this.data.id;
        ht["autoUse"] = this.autoUseBox.Selected || this.isClickNoMore;
        if (this.isUpgrade)
        {
            TalismanData.lastRankStar = this.data.rankStar;
            AppFacade.getInstance().SendNotification("sUpgradeTalisman",ht);
        }
        else
        {
            TalismanData.lastQualityStar = this.data.qualityStar;
            AppFacade.getInstance().SendNotification("sSoulTalisman",ht);
        }
    }

    /// <summary>
    /// Loads the talisman and its mode config, then fills the attribute rows, the skill text, the
    /// bar, the stars and the cost section. A stored star above 0 that differs from the current one
    /// starts the star animation, with dragList giving the cell to fly to. Any obj that is not a
    /// TalismanVo becomes null through the as-cast.
    /// </summary>
    public void setData(object obj,DragList dragList = null)
    {
        this.data = obj as TalismanVo;
        int max = 0;
        if (this.isUpgrade)
        {
            // The config path is the id followed by ".rankInfo"; for id 12 that is "12.rankInfo".
            this.config = JsonUtil.getMiniObject(TalismanData.getConfig(), "" + this.data.id + ".rankInfo") as Dictionary<string, object>;
            this.level = this.data.rankLvl;

            this.expValue = this.data.rankValue;
            // lastRankStar is -1 after the panel hides, and it is only set in sendHandleMsg, so
            // the effect only plays after a promote request changed the star.
            if (TalismanData.lastRankStar > 0 && TalismanData.lastRankStar != this.data.rankStar)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_starMove","effects/talismanEffect"),
                                              LoadEffectComplete,null,null,null,LoadPriority.YUELI);

                if (dragList != null)
                {
                    // Finds the first list cell whose TalismanVo id matches, so LoadEffectComplete
                    // can send the star to it.
                    for (int i = 0; i < dragList.getTileList.cellList.Count; i ++)
                    {
                        if ((dragList.getTileList.cellList[i].data as TalismanVo).id == this.data.id)
                        {
                            this.cellObj = dragList.getTileList.cellList[i].gameObject;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            this.config = JsonUtil.getMiniObject(TalismanData.getConfig(), "" + this.data.id + ".qualityInfo") as Dictionary<string, object>;
            this.level = this.data.qualityLvl;

            this.expValue = this.data.qualityValue;
            if (TalismanData.lastQualityStar > 0 && TalismanData.lastQualityStar != this.data.qualityStar)
            {
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_starMove","effects/talismanEffect"),
                                              LoadEffectComplete,null,null,null,LoadPriority.YUELI);
                if (dragList != null)
                {
                    for (int i = 0; i < dragList.getTileList.cellList.Count; i ++)
                    {
                        if ((dragList.getTileList.cellList[i].data as TalismanVo).id == this.data.id)
                        {
                            this.cellObj = dragList.getTileList.cellList[i].gameObject;
                            break;
                        }
                    }
                }
            }
            
        }


        this.currProLb.text = "";
        this.nextProLb.text = "";
        //升级属性
        Dictionary<string, object> proDic = JsonUtil.getMiniObject(this.config,"pro") as Dictionary<string, object>;
        // max is the highest level index, taken from the first attribute's value list: 11 values
        // (levels 0 to 10) give max 10.
        max = (JsonUtil.getMiniObject(proDic, proDic.Keys.ToArray()[0]) as List<object>).Count - 1;
        for (int i = 0; i < this.arrowList.Count; i ++)
        {
            this.arrowList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < proDic.Count; i ++)
        {
            // Each attribute key is indexed by level; for level 3 the path is "<key>.3".
            int current = JsonUtil.getInt(proDic,proDic.Keys.ToArray()[i] + "." + this.level);
            this.currProLb.text += LanUtil.StringProfile(new string[] { IntensifyUtil.switchProStringToName(proDic.Keys.ToArray()[i].ToString()) + ":[00ff00]+", current.ToString() }) + "[-]\n";
            // The next-level gain shows only for an activated talisman (activityState 1) below
            // max, as next minus current: 30 now and 45 next gives "+15".
            if (this.data.activityState == 1)
            {
                if (this.level < max)
                {
                    int next = JsonUtil.getInt(proDic,proDic.Keys.ToArray()[i] + "." + (this.level + 1));
                    this.arrowList[i].gameObject.SetActive(true);
                    this.nextProLb.text += HtmlUtil.Color(LanUtil.StringProfile(new string[] { "+", (next - current).ToString() }) + "\n", "00ff00");


                }
            }

        }


        //技能特效
        if (this.isUpgrade == false)
        {
            // reMark is a format string with two slots, filled with the absolute percent and value
            // of effect 0 at the current skill level.
            string skillstr = JsonUtil.getString(TalismanData.SkillConfig(),this.data.skillId + ".reMark");
            int number = 0;
            int number2 = 0;
            if (this.level < max)
            {
                number = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(),this.data.skillId + ".detail." + this.data.skillLvl + ".effect.0.percent"));
                number2 = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(),this.data.skillId + ".detail." + this.data.skillLvl + ".effect.0.value"));
                this.skillDes.text =  LanUtil.getValue("108416") + string.Format(skillstr,"[279A38]" + number + "%[-]","[00FF00]" + number2 +"[-]");
            }
            else
            {
                // At max level the skill level below is read instead, and the text has no prefix.
                number = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(),this.data.skillId + ".detail." + (this.data.skillLvl - 1) + ".effect.0.percent"));
                number2 =  Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(),this.data.skillId + ".detail." + (this.data.skillLvl - 1) + ".effect.0.value"));
                this.skillDes.text = string.Format(skillstr,"[00FF00]" + number + "%[-]","[279A38]" + number2 +"[-]");
            }
        }
        if (this.level >= max)
        {
            // At max level the bar is forced full by showing maxValue out of maxValue.
            this.expValue = JsonUtil.getInt(this.config,"maxValue");
        }

        //经验条
        this.expBar.setValue(this.expValue);
        this.expBar.setText(this.expValue + "/" + JsonUtil.getInt(this.config,"maxValue"));
        this.expBar.setMax(JsonUtil.getInt(this.config,"maxValue"));
        // Level 23 gives 3 lit stars; at or above max all ten light up whatever the remainder.
        int number3 = this.level % 10;
        for (int i = 0; i < this.starList.Count; i ++)
        {
            if (this.level < max)
            {
                if (i < number3)
                {
                    this.starList[i].spriteName = "petSoulStar1";
                }
                else
                {
                    this.starList[i].spriteName = "petSoulStar0";
                }
            }
            else
            {
                this.starList[i].spriteName = "petSoulStar1";
            }
        }

        //材料
        if (this.level < max)
        {
            this.handleBtn.gameObject.SetActive(true);
            this.topLvlLabel.gameObject.SetActive(false);
            if (this.isUpgrade)
                this.currProLb.transform.localPosition = new Vector3(-115,-105);
            else
                this.currProLb.transform.localPosition = new Vector3(-115,-95);
            this.materialLabel.gameObject.SetActive(true);
            this.moneyLabel.gameObject.SetActive(true);
            this.autoUseBox.gameObject.SetActive(true);
            this.UpdateMaterial();
            
        }
        else
        {
            this.handleBtn.gameObject.SetActive(false);
            this.topLvlLabel.gameObject.SetActive(true);
            if (this.isUpgrade)
                this.currProLb.transform.localPosition = new Vector3(-60,-105);
            else
                this.currProLb.transform.localPosition = new Vector3(-60,-95);
            this.materialLabel.gameObject.SetActive(false);
            this.moneyLabel.gameObject.SetActive(false);
            this.autoUseBox.gameObject.SetActive(false);
            this.goldLabel.gameObject.SetActive(false);
        }
        
    }

 
    
    /// <summary>
    /// Runs when the star effect bundle has loaded. It places the effect on the newest lit star,
    /// frees the loaded resource, and when a matching cell exists, moves the effect onto it and
    /// destroys it 0.2 s after the move ends.
    /// </summary>
    void LoadEffectComplete(LoadParam param)
    {
        if (this.starEffect != null)
        {
            UnityEngine.Object.Destroy(this.starEffect.gameObject);
            this.starEffect = null;
        }

        // Index of the newest lit star: level 23 gives 2 (the third star), and level 20 gives -1,
        // which wraps to 9, the tenth.
        int n = this.level % 10 - 1;
        if (n < 0) n = 9;

        this.starEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_starMove", typeof(GameObject))) as GameObject; 
        this.starEffect.transform.parent = this.content.transform;
        this.starEffect.transform.localScale = Vector3.one;

        this.starEffect.transform.localPosition = this.starList[n].transform.localPosition;

        EffectUitl.resetShader(this.starEffect.transform);

        LoadManager.getInstance().removeResource(param.url);
        if (this.cellObj == null) return;

        // Setting transform.parent keeps the world position, so the move starts at the star and
        // ends at local (175,0,0) inside the cell.
        this.starEffect.transform.parent = this.cellObj.transform;

        iTween.MoveTo(this.starEffect.gameObject, iTween.Hash("position", new Vector3(175,0,0),"time",MainWinUtil.flashShowTime,"islocal",true));

        this.Invoke("DestroyStar",MainWinUtil.flashShowTime + 0.2f);
    }

    void DestroyStar()
    {
        // Drops any other pending DestroyStar call before cleaning up.
        this.CancelInvoke("DestroyStar");
        if (this.starEffect != null)
        {
            UnityEngine.Object.Destroy(this.starEffect.gameObject);
            this.starEffect = null;
        }
    }

    /// <summary>
    /// Looks up the material id and count for the current level. When the bag is short, the gold
    /// price of the shortfall is added to costGold: needing 5 with 2 held at price 10 adds 30. The
    /// gold covering any copper shortfall is added too, and the total goes into goldLabel.
    /// </summary>
    public void UpdateMaterial()
    {
        this.costGold = 0;

        // material.<level> holds a pair: index 0 is the item id, index 1 the count needed.
        string thingId = JsonUtil.getInt(this.config,"material."  + this.level + ".0").ToString();
        int count = JsonUtil.getInt(this.config,"material."  + this.level + ".1");

        if (!ToolUtil.isEnoughMaterial(thingId, count))
        {
            int last = count - PackListUtil.getInstance().getVoInBag(thingId).counts;
            this.costGold += PackListUtil.getInstance().getVoInBag(thingId).goldPrice * last;
        }

        this.materialLabel.name = thingId;
        // The 563311 colour code in the built string is swapped for 00ff00.
        this.materialLabel.text = LanUtil.getValue(100505) + ToolUtil.makeMaterialString(thingId, count, this.materialLabel, 2, true).Replace("563311", "00ff00");


        this.costGold += PackListUtil.GetLackCopperGold(JsonUtil.getInt(this.config,"copper." + this.level));
        this.moneyLabel.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(this.config,"copper." + this.level), 4, true, "563311").Replace("563311", "ffffff"));

        this.goldLabel.setText(MoneyConfig.makeMoneyString(this.costGold,3,false,"563311"));
    }

    /// <summary>
    /// Showing activates the panel, enables the hide collider and slides to local x 830. Hiding
    /// disables the collider, shows proObj again, clears both stored stars so the next setData
    /// plays no effect, and slides to x 1275, then SwithOutEnd runs.
    /// </summary>
    public void ShowPanel(bool show)
    {
        if (show)
        {
            this.gameObject.SetActive(true);
            this.bc.GetComponent<Collider>().enabled = true;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(830,0,-100),"time",MainWinUtil.flashShowTime,"islocal",true));
        }
        else
        {
            this.bc.GetComponent<Collider>().enabled = false;
            this.proObj.gameObject.SetActive(true);
            TalismanData.lastRankStar = -1;
            TalismanData.lastQualityStar = -1;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(1275,0,-100),"time",MainWinUtil.flashShowTime,"islocal",true,"oncomplete","SwithOutEnd"));
        }
    }

    /// <summary>
    /// Runs when the slide-out tween completes; it deactivates the panel and unchecks the auto-use
    /// box for the next opening.
    /// </summary>
    void SwithOutEnd()
    {
        if (this.gameObject == null)
        {
            return;
        }
        iTween.Stop(this.gameObject);
        this.gameObject.SetActive(false);
        this.autoUseBox.Selected = false;
    }


    /// <summary>
    /// Destroys a star effect still alive and cleans the background atlas widget.
    /// </summary>
    public override void dispose()
    {
        base.dispose();
        if (this.starEffect != null)
        {
            UnityEngine.Object.Destroy(this.starEffect.gameObject);
            this.starEffect = null;
        }
        if (this.bg)
        {
            this.bg.Clean();
            this.bg = null;
        }

    }
}
