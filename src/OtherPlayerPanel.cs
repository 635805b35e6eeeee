/*
 * Shows another player's profile in a tab: name, fight power, VIP mark, stats, elemental attack
 * and defence ranges, skills and a child OtherPlayerInfoPanel. Start builds the fixed layout, and
 * the scroll container's onComplete callback, addDetail, builds the stat labels inside its
 * content. init requests the data with the sGetOtherInfo notification, but only once
 * createChildren has finished; an earlier request is parked in isWaiting and sent at the end of
 * createChildren. setPlayerData fills the labels from a Proto50100156 and creates one SkillPreview
 * per skill, and destroy releases the previews, the child panel and two atlas resources.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using Proto;
using AssemblyCSharp;
using System;
using PureMVC.Patterns;
/**
 * 查看队员信息
 */
public  class OtherPlayerPanel : MonoBehaviour,ITabbed {

    /// <summary>
    /// Child panel for mount and pet details. It is created in createChildren and is handed the
    /// same reply at the end of setPlayerData.
    /// </summary>
    public OtherPlayerInfoPanel infoPanel;//坐骑宠物信息

    /// <summary>
    /// One preview per skill in the received data; the previews are destroyed and the list cleared
    /// in destroy.
    /// </summary>
    private List<SkillPreview> skillList = new List<SkillPreview>();        //技能列表
    /// <summary>
    /// Scroll area whose content holds every stat label; those labels exist only after its
    /// onComplete callback has run.
    /// </summary>
    private ScrollContainer scontainer;
    private UILabel lvlText;                    //等级
    private UILabel liftText;                       //生命
    private UILabel nameText;                       //名字
    private UILabel attackText;                     //攻击
    private UILabel defenceText;                    //防御
    private UILabel criticalText;                   //暴击
    private UILabel hitText;                        //命中
    private UILabel toughnessText;                  //韧性
    private UILabel dodgeText;                      //闪避
    private UILabel factionNameText;                //帮会名
    private UILabel forceText;                      //战力
    private UILabel luckyText;						//幸运
    private UILabel hpText;							//血量

    /// <summary>
    /// Each list gets five labels, created in addDetail and indexed 0 to 4 by setPlayerData in
    /// wind, fire, water, ray, ice order.
    /// </summary>
    private List<UILabel> instrumentAttackList;		//器械攻击列表 
    private List<UILabel> instrumentDefenceList;	//器械防御列表

    private int[,] btnPos = new int[,] { { 422, -233 }, { 606, -233 }, { 422, -305 }, { 606, -305 }, { 422, -373 } };

    private VIPSprite vipSprite;                    //VIP显示

    /// <summary>
    /// True once createChildren has run to its end; init checks this flag before sending the
    /// request.
    /// </summary>
    private bool iscreatedOver;						//是否创建完成
    /// <summary>
    /// Set when init arrives before the layout exists, so that createChildren sends the request
    /// itself.
    /// </summary>
    private bool isWaiting;                         //等待发送接口

    private GameObject content;
    private GameObject imageContain;
    private UIAtlasSimpleBg skillIcon;
    private UILabel skillName;
    private UISprite skillNameBg;
    private GameObject bgEffect;
    private UIAtlasSimpleBg nameBg;
    private UISprite attackBg;
    private UISprite rightBg;
    private UIAtlasSimpleBg propertyBg;
    private UISprite textBg;
    private UISprite skillBg;
    private Dictionary<string, object> skillData;
    private UILabel slaughter;
    private UILabel profession;

    /// <summary>
    /// Loads the skill config, builds the layout, then places the panel at a fixed offset inside
    /// its parent.
    /// </summary>
    void Start () {

        skillData = SkillConfig.getConfig();
        this.gameObject.name = "OtherPlayerPanel";
        createChildren();
        this.gameObject.transform.localPosition = new Vector3(91, -35, 0);
    }

	/// <summary>
	/// Builds three sibling containers under this object. content is a UIPanel at a fresh depth
	/// that holds the labels and the child panel. imageContain is pushed slightly back on z and
	/// holds the background sprites. propertyGroup holds the skill backdrop and the scroll area.
	/// The last step releases any init call that arrived while the layout was being built.
	/// </summary>
	protected void createChildren(){

        content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        content.AddComponent<UIPanel>();
        content.transform.localPosition = new Vector3(0, -40, 0);
        content.GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
        imageContain = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        imageContain.name = "imgConteng";
        imageContain.transform.localPosition = new Vector3(0, 0, 0.1f);
        GameObject propertyGroup = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        propertyGroup.name = "propertyGroup";
        propertyGroup.transform.localPosition = new Vector3(-100, 172);
        // A sliced sprite, so SetDimensions stretches it to 974 by 50 without scaling its borders.
        UISprite titleBgsprite = NGUITools.AddWidget<UISprite>(imageContain);
        titleBgsprite.type = UIBasicSprite.Type.Sliced;
        titleBgsprite.name = "titleSprite";
        titleBgsprite.depth = 0;
        titleBgsprite.atlas = MyUISettings.atlas;
        titleBgsprite.spriteName = "window_title";
        titleBgsprite.transform.localScale = new Vector3(1, 1, 1);
        titleBgsprite.transform.localPosition = new Vector3(406, -8, 0);
        titleBgsprite.SetDimensions(974, 50);
        UILabel titleLabel = UICreate.createYellowLabel(content, "label", 0, 0, 100, 30, 20);
        titleLabel.fontSize = 30;
        titleLabel.text = LanUtil.getValue(110331);
        titleLabel.effectStyle = UILabel.Effect.None;
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.transform.localPosition = new Vector3(403, 30);

        //defaultArtNum/cutoffRule3.png
        attackBg = UICreate.createUISprite(imageContain.gameObject, "cutoffRule3", 404, -276);
        attackBg.SetDimensions(2, 439);
        attackBg.name = "attackBg";
        attackBg.depth = 1;
        //defaultArtNum/defaultBaseboard1.png
        rightBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 648, -274);
        rightBg.SetDimensions(460, 462);
        rightBg.name = "rightBg";
        rightBg.depth = 0;
        skillBg = UICreate.createUISprite(propertyGroup, "defaultBaseboard12", 748, -366);
        skillBg.SetDimensions(440, 284);
        skillBg.name = "skillBg";
        skillBg.depth = 1;

        // The scroll container lives in propertyGroup, whose offset of (-100, 172) shifts every
        // position given inside it.
        scontainer = UICreate.createScrollContainer(propertyGroup);
        scontainer.dragable = true;
        scontainer.setLocation(0, 0);
        scontainer.setSize(460, 272);
        // addDetail runs when the container reports completion and creates the stat and element
        // labels that setPlayerData writes to.
        scontainer.onComplete = addDetail;
        scontainer.setDepth(PopupUtil.getNewDepth() + 2);
        scontainer.showBar(false);

        instrumentAttackList = new List<UILabel>();
        instrumentDefenceList = new List<UILabel>();

        liftText = UICreate.createYellowLabel1(propertyGroup, "0", 656, -87, 100, 30);
        liftText.name = "liftText";
        liftText.pivot = UIWidget.Pivot.TopLeft;
        liftText.transform.localPosition = new Vector3(670, -66);

        // setPlayerData overwrites this text rather than appending, with the role name wrapped in
        // a white colour tag.
        nameText = UICreate.createLabel(content, "", 175, -16, 100, 30);
        nameText.name = "nameText";
        nameText.pivot = UIWidget.Pivot.Center;
        nameText.depth = 3;
        nameText.effectStyle = UILabel.Effect.None;
        nameText.fontSize = 20;

        forceText = UICreate.createLabel(content, "0", 173, -52, 100, 30);
        forceText.name = "forceText";
        forceText.pivot = UIWidget.Pivot.TopLeft;
        forceText.effectStyle = UILabel.Effect.None;
        forceText.fontSize = 22;
        forceText.effectColor = new Color(1, 0.5f, 0);
        forceText.transform.localPosition = new Vector3(160, -51, 0);

        // Static caption beside forceText; the value label sits 50 units to its right, at x 160
        // against 110.
        UILabel forceText1 = UICreate.createLabel(content, "战力:", 173, -52, 100, 30);
        forceText1.name = "forceAce";
        forceText1.pivot = UIWidget.Pivot.TopLeft;
        forceText1.effectStyle = UILabel.Effect.None;
        forceText1.fontSize = 22;
        forceText1.effectColor = new Color(1, 0.5f, 0);
        forceText1.transform.localPosition = new Vector3(110, -51, 0);

        // The info panel gets its own GameObject, parented under content and put on content's
        // layer.
        GameObject bag = new GameObject();
        infoPanel = bag.AddComponent<OtherPlayerInfoPanel>();
        bag.name = "otherPlayerInfoPanel";
        bag.layer = content.layer;
        bag.transform.parent = content.transform;
        infoPanel.gameObject.transform.localPosition = new Vector3(-14, -66, 0);
        infoPanel.imageType = 7;

        // Created with the local player's VIP type; setPlayerData later switches it to the viewed
        // player's vip_status.
        vipSprite = UICreate.CreateVIPSprite(content, PlayerData.getInstance().data.vipType, 825, -35, 76, 46);
        vipSprite.name = "vipSprite";
        vipSprite.setDepth(3);

        // Marks the layout ready and flushes any request that init deferred.
        iscreatedOver = true;
        if (isWaiting) {
            isWaiting = false;
            sendMsg();
        }
    }

    /// <summary>
    /// Guards sendMsg so that one panel instance asks for the data at most once, however many times
    /// init runs.
    /// </summary>
    private bool isHaveSend = false;
    /// <summary>
    /// Entry point from the tab host. It sends the request at once if the layout exists, and
    /// otherwise defers it to the end of createChildren.
    /// </summary>
    public void init()
    {
        if (iscreatedOver == true)
        {
            sendMsg();
        }
        else
        {
            isWaiting = true;
        }
    }

    private void sendMsg()
    {
        if (isHaveSend == true)
        {
            return;
        }
        isHaveSend = true;
        // otherPlayerInfoCommand maps this name to OtherPlayerInforProxy.sOtherInfo.
        AppFacade.getInstance().SendNotification("sGetOtherInfo");
    }

    /// <summary>
    /// Only the first reply is applied; later calls return at once.
    /// </summary>
    private bool setdataed = false;
    /// <summary>
    /// Fills the panel from the server reply. The stat labels come from addDetail, so the scroll
    /// container must have completed first. Each label is first passed through
    /// FontConfig.changeNumLabel with an empty string and size 20, then has its formatted text
    /// appended with +=.
    /// </summary>
    public void setPlayerData(Proto50100156 infoData)
    {
        if (setdataed) return;
        setdataed = true;
        FontConfig.changeNumLabel(attackText, "", 20);
        FontConfig.changeNumLabel(defenceText, "", 20);
        FontConfig.changeNumLabel(hitText, "", 20);
        FontConfig.changeNumLabel(dodgeText, "", 20);
        FontConfig.changeNumLabel(criticalText, "", 20);
        FontConfig.changeNumLabel(toughnessText, "", 20);
        FontConfig.changeNumLabel(hpText, "", 20);
        FontConfig.changeNumLabel(lvlText, "", 20);
        FontConfig.changeNumLabel(luckyText, "", 20);
        FontConfig.changeNumLabel(slaughter, "", 20);
        FontConfig.changeNumLabel(profession, "", 20);
        FontConfig.changeNumLabel(factionNameText, "", 20);

        nameText.text = FontConfig.makeColorStr(infoData.role_name, "FFFFFF");
        attackText.text += string.Format(LanUtil.getValue(110318), infoData.attack_lower, infoData.attack_upper);
        defenceText.text += string.Format(LanUtil.getValue(110319), infoData.defence_lower, infoData.defence_upper);
        hitText.text += string.Format(LanUtil.getValue(110320), infoData.hit);
        dodgeText.text += string.Format(LanUtil.getValue(110321), infoData.dodge);
        criticalText.text += string.Format(LanUtil.getValue(110322), infoData.crit);
        toughnessText.text += string.Format(LanUtil.getValue(110323), infoData.toughness);
        hpText.text += string.Format(LanUtil.getValue(110332), infoData.max_blood);
        // Levels of 1000 and above are shown in two parts with a different text: 2035 gives 2 and
        // 35. Below 1000 the plain level is used.
        if (infoData.level >= 1000) lvlText.text += string.Format(LanUtil.getValue(110324), infoData.level / 1000, infoData.level % 1000);
        else lvlText.text += string.Format(LanUtil.getValue(110325), infoData.level);
        luckyText.text += string.Format(LanUtil.getValue(110326), infoData.lucky);
        slaughter.text += string.Format(LanUtil.getValue(110327), infoData.killing_value);
        // Career 1 and career 2 each pick their own text; any other value falls back to the third.
        profession.text += string.Format(LanUtil.getValue(110328), (infoData.career == 1 ? LanUtil.getValue(107026) : (infoData.career == 2 ? LanUtil.getValue(107027) : LanUtil.getValue(107028))));

        // Four parallel lists in the same element order, so index i in each list refers to the
        // same element.
        List<double> wind_attack_lowerList = new List<double>();
        wind_attack_lowerList.Add(infoData.wind_attack_lower);
        wind_attack_lowerList.Add(infoData.fire_attack_lower);
        wind_attack_lowerList.Add(infoData.water_attack_lower);
        wind_attack_lowerList.Add(infoData.ray_attack_lower);
        wind_attack_lowerList.Add(infoData.ice_attack_lower);

        List<double> wind_attack_upperList = new List<double>();
        wind_attack_upperList.Add(infoData.wind_attack_upper);
        wind_attack_upperList.Add(infoData.fire_attack_upper);
        wind_attack_upperList.Add(infoData.water_attack_upper);
        wind_attack_upperList.Add(infoData.ray_attack_upper);
        wind_attack_upperList.Add(infoData.ice_attack_upper);

        List<double> wind_defence_lowerList = new List<double>();
        wind_defence_lowerList.Add(infoData.wind_defence_lower);
        wind_defence_lowerList.Add(infoData.fire_defence_lower);
        wind_defence_lowerList.Add(infoData.water_defence_lower);
        wind_defence_lowerList.Add(infoData.ray_defence_lower);
        wind_defence_lowerList.Add(infoData.ice_defence_lower);

        List<double> wind_defence_upperList = new List<double>();
        wind_defence_upperList.Add(infoData.wind_defence_upper);
        wind_defence_upperList.Add(infoData.fire_defence_upper);
        wind_defence_upperList.Add(infoData.water_defence_upper);
        wind_defence_upperList.Add(infoData.ray_defence_upper);
        wind_defence_upperList.Add(infoData.ice_defence_upper);

        double lower;
        double upper;
        for (int i = 0; i < wind_attack_lowerList.Count; i++)
        {
            lower = wind_attack_lowerList[i];
            upper = wind_attack_upperList[i];
            // Index i maps to InstrumentUtil type i + 1, so i 0 (wind) is type 1. The bracketed
            // hex codes and [-] are NGUI colour markup around the caption and around the
            // lower-upper range.
            instrumentAttackList[i].text = string.Format("[563311]" + InstrumentUtil.getTypeStr(i + 1) + LanUtil.getValue(112024) + "[FFFFFF]{0}-{1}[-]", lower, upper);
        }

        for (int i = 0; i < wind_defence_lowerList.Count; i++)
        {
            lower = wind_defence_lowerList[i];
            upper = wind_defence_upperList[i];
            instrumentDefenceList[i].text = string.Format("[563311]" + InstrumentUtil.getTypeStr(i + 1) + LanUtil.getValue(112025) + "[FFFFFF]{0}-{1}[-]", lower, upper);
        }

        vipSprite.SetType(infoData.vip_status);
        // A league_id of 0 shows a fixed text instead of league_name.
        factionNameText.text += string.Format(LanUtil.getValue(110329), infoData.league_id == 0 ? LanUtil.getValue(105310) : infoData.league_name);
        // Fight power replaces the label text instead of appending to it.
        forceText.text = infoData.fight_force.ToString();

        // Skill previews sit in one row, 114 units apart starting from x 485; the third skill (i
        // 2) sits at x 713, y -370.
        for (int i = 0; i < infoData.skill_list.Count; i++)
        {
            SkillPreview skillPreview = new SkillPreview(content, infoData.skill_list[i].skill_id, infoData.skill_list[i].skill_level, 485 + i * 114, -370);
            skillList.Add(skillPreview);
        }

        // The child panel receives the whole reply last, after this panel's own labels are set.
        infoPanel.setUsData(infoData);
    }

    /// <summary>
    /// Runs as the scroll container's onComplete callback. It sets the content clip region from the
    /// container size, with the width reduced by 20. It then lays the labels out in two columns at
    /// x 548 and x 757, split by two divider lines, with stat rows about 35 units apart.
    /// </summary>
    private void addDetail(GameObject gameobject)
    {
        scontainer.content.baseClipRegion = new Vector4(770, -368, scontainer.w - 20, scontainer.h);
        lvlText = UICreate.createYellowLabel1(scontainer.content.gameObject, string.Format(LanUtil.getValue(102800), 99), 491, -265, 100, 30);
        lvlText.name = "lvlText";
        lvlText.pivot = UIWidget.Pivot.TopLeft;
        lvlText.transform.localPosition = new Vector3(548, -235, 0);
        lvlText.depth = 2;
        lvlText.effectStyle = UILabel.Effect.None;

        profession = UICreate.createYellowLabel1(scontainer.content.gameObject, "", 757, -245, 100, 30);
        profession.name = "profession";
        profession.pivot = UIWidget.Pivot.TopLeft;
        profession.depth = 2;
        profession.effectStyle = UILabel.Effect.None;

        factionNameText = UICreate.createYellowLabel1(scontainer.content.gameObject, LanUtil.getValue(110317), 548, -281, 100, 30);
        factionNameText.name = "factionNameText";
        factionNameText.pivot = UIWidget.Pivot.TopLeft;
        factionNameText.depth = 2;
        factionNameText.effectStyle = UILabel.Effect.None;

        slaughter = UICreate.createYellowLabel1(scontainer.content.gameObject, "", 757, -281, 100, 30);
        slaughter.name = "slaughter";
        slaughter.pivot = UIWidget.Pivot.TopLeft;
        slaughter.depth = 2;
        slaughter.effectStyle = UILabel.Effect.None;
        //cutoffRule.png
        UISprite cutoffRule1 = UICreate.createUISprite(scontainer.content.gameObject, "cutoffRule", 752, -305);
        cutoffRule1.SetDimensions(380, 3);
        cutoffRule1.depth = 2;

        attackText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 548, -323, 100, 30);
        attackText.name = "attackText";
        attackText.pivot = UIWidget.Pivot.TopLeft;
        attackText.depth = 2;
        attackText.effectStyle = UILabel.Effect.None;

        defenceText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 757, -323, 100, 30);
        defenceText.name = "defenceText";
        defenceText.pivot = UIWidget.Pivot.TopLeft;
        defenceText.depth = 2;
        defenceText.effectStyle = UILabel.Effect.None;

        hpText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 548, -358, 100, 30);
        hpText.name = "hpText";
        hpText.pivot = UIWidget.Pivot.TopLeft;
        hpText.effectStyle = UILabel.Effect.None;
        hpText.depth = 2;

        hitText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 757, -358, 100, 30);
        hitText.name = "hitText";
        hitText.pivot = UIWidget.Pivot.TopLeft;
        hitText.depth = 2;
        hitText.effectStyle = UILabel.Effect.None;

        dodgeText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 548, -394, 100, 30);
        dodgeText.name = "avoidText";
        dodgeText.pivot = UIWidget.Pivot.TopLeft;
        dodgeText.depth = 2;
        dodgeText.effectStyle = UILabel.Effect.None;

        criticalText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 757, -395, 100, 30);
        criticalText.name = "criticalText";
        criticalText.pivot = UIWidget.Pivot.TopLeft;
        criticalText.depth = 2;
        criticalText.effectStyle = UILabel.Effect.None;

        toughnessText = UICreate.createYellowLabel1(scontainer.content.gameObject, "0", 548, -429, 100, 30);
        toughnessText.name = "toughnessText";
        toughnessText.pivot = UIWidget.Pivot.TopLeft;
        toughnessText.depth = 2;
        toughnessText.effectStyle = UILabel.Effect.None;

        luckyText = UICreate.createYellowLabel1(scontainer.content.gameObject, "", 757, -429, 100, 30);
        luckyText.name = "luckyText";
        luckyText.pivot = UIWidget.Pivot.TopLeft;
        luckyText.depth = 2;
        luckyText.effectStyle = UILabel.Effect.None;
        //cutoffRule.png
        UISprite cutoffRule2 = UICreate.createUISprite(scontainer.content.gameObject, "cutoffRule", 752, -458);
        cutoffRule2.SetDimensions(380, 3);
        cutoffRule2.depth = 2;

        // Five element attack rows, from y -475 downward in 35-unit steps (-475, -510, ..., -615);
        // setPlayerData fills exactly these five.
        for (int i = 0; i < 5; i++)
        {
            UILabel attackLabel = UICreate.createYellowLabel1(scontainer.content.gameObject, "", 548, -475 - i * 35, 100, 30);
            attackLabel.name = "attackLabel" + i;
            attackLabel.pivot = UIWidget.Pivot.TopLeft;
            attackLabel.depth = 2;
            attackLabel.effectStyle = UILabel.Effect.None;
            instrumentAttackList.Add(attackLabel);
        }

        // The defence rows continue below, from y -650 to -790 in the same 35-unit steps.
        for (int i = 0; i < 5; i++)
        {
            UILabel defenceLabel = UICreate.createYellowLabel1(scontainer.content.gameObject, "", 548, -650 - i * 35, 100, 30);
            defenceLabel.name = "defenceLabel" + i;
            defenceLabel.pivot = UIWidget.Pivot.TopLeft;
            defenceLabel.depth = 2;
            defenceLabel.effectStyle = UILabel.Effect.None;
            instrumentDefenceList.Add(defenceLabel);
        }
    }

    /// <summary>
    /// Tears down what this panel owns: the child info panel, the atlas backgrounds via Clean and
    /// every SkillPreview. It then asks LoadManager to remove the skillIcon and pack atlas
    /// resources. Fields are nulled, so a second call skips the Clean calls.
    /// </summary>
    public void destroy() {
        if (infoPanel != null)
        {
            infoPanel.destroy();
            infoPanel = null;
        }
        vipSprite = null;

        if (bgEffect != null) bgEffect = null;
        if (propertyBg != null)
        {
            propertyBg.Clean();
            propertyBg = null;
        }

        skillBg = null;
        if (nameBg != null)
        {
            nameBg.Clean();
            nameBg = null;
        }
        if (attackBg != null)
        {
            attackBg = null;
        }

        if (rightBg != null)
        {
            rightBg = null;
        }

        textBg = null;
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillName != null)
        {
            skillName.text = "";
            skillName = null;
        }
        if (skillNameBg != null)
        {
            skillNameBg = null;
        }

        // Each preview releases its own atlas pieces before the list is emptied.
        foreach (SkillPreview index in skillList)
        {
            index.destroy();
        }
        skillList.Clear();
        AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("skillIcon", "uiatlas"));
        AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
    }

    #region ITabbed 成员

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(102806);
    }

    public string getEnglishTitle()
    {
        return "OtherPlayerPanel";
    }

    public void dispose()
    {

    }
    #endregion
}

/// <summary>
/// One skill slot, made of icon, frame, single or group marker, name plate and level label, all
/// under one GameObject placed at (x, y) inside the given parent.
/// </summary>
public class SkillPreview
{ 
    private UIAtlasSimpleBg skillIcon;    // 技能图标
    private UIAtlasSimpleBg skillFrame;   // 技能外框
    private UIAtlasSimpleBg skillType;    // 技能类型（单体、群体）

    private UILabel skillName;            // 技能名称
    private UILabel skillLevel;           // 技能等级
    private UISprite skillNameBg;

    /// <summary>
    /// Icon, frame and type marker load from the toolIcon atlas module. The icon is chosen by skill
    /// id, and the marker is group or single according to SkillUtil.isMulit. The name is read from
    /// the skill config under the key id plus .name, so id 1201 reads 1201.name.
    /// </summary>
    public SkillPreview(GameObject p, int skill_id, int skill_lvl, int x = 0, int y = 0) 
    {
        GameObject btn = UICreate.createGameObject(p, x, y, 0);
        btn.name = "skill" + skill_id;

        skillIcon = UICreate.createUIAtlasSimpleBg(btn, UrlManager.ModuleAtlasPath("toolIcon", skill_id.ToString(), "uiatlas"), 0, 0, 74, 74, 0);
        skillIcon.depth =  2;

        skillFrame = UICreate.createUIAtlasSimpleBg(btn, UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas"), 0, 0, 88, 88, 0);
        skillType = UICreate.createUIAtlasSimpleBg(btn, UrlManager.ModuleAtlasPath("toolIcon", SkillUtil.isMulit(skill_id) ? "group" : "single", "uiatlas"), -27, 27, 1, 1, 0);
        skillType.depth = 3;

        skillNameBg = UICreate.createUISprite(btn, "defaultBaseboard6", -1, -58);
        skillNameBg.SetDimensions(90, 28);

        skillName = UICreate.createLabel(btn, JsonUtil.getString( SkillConfig.getConfig(), skill_id + ".name"), 0, 0);
        skillName.pivot = UIWidget.Pivot.Center;
        skillName.transform.localPosition = new Vector3(-2, -59);
        skillLevel = UICreate.createLabel(btn, "Lv." + skill_lvl, -17, -27);
        skillLevel.color = Color.yellow;
        skillLevel.fontSize = 18;
        skillLevel.depth = 5;
    }

    /// <summary>
    /// Only the three atlas-backed images are cleaned and dropped here.
    /// </summary>
    public void destroy() {
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillFrame != null)
        {
            skillFrame.Clean();
            skillFrame = null;
        }
        if (skillType != null)
        {
            skillType.Clean();
            skillType = null;
        }
    }
}
