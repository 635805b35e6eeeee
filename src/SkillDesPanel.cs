/*
 * Shows details for one skill: its icon, name, level, learned or equipped state, mana cost,
 * current and next-level effects, and what the next upgrade needs in role level, copper and savvy,
 * with an upgrade button. Start builds every widget in createChildren and then applies any ID
 * given earlier, because SetSkillID only stores the ID until the widgets exist. UpdateData fills
 * the widgets from the skill's config entry and its SkillDataCenter record. Passing isLevelUp
 * replays the level-up effect. Equip refreshes only the state line.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class SkillDesPanel : MonoBehaviour
{
    private bool isCreate = false;
    /// <summary>
    /// Set in UpdateData by comparing the role level with the skill's "useLvl.0". It decides
    /// whether the upgrade button sends a request or shows an alert.
    /// </summary>
    private bool isActive = false;
    private int skillID;
    private SkillItem selectedSkill;
    private UILabel nameLab;
    private UILabel lvlLab;

    private UISprite[] separator = new UISprite[2];
    private UILabel[] lblEffect = new UILabel[2];
    public UILabel lblState;
    public UILabel lblCost;

    private Button btnSkillUpgrade;
    private UILabel lblSkillType;
    //技能学习时消耗信息
    private UILabel levelInfo;
    private UILabel moneyInfo;
    private UILabel savvyInfo;
    private UIEffect lvlUpEffect;

    void Start()
    {
        createChildren();
        isCreate = true;
        // A SetSkillID call made before Start skipped the refresh, so the stored ID is applied
        // here.
        if (skillID > 0) SetSkillID(skillID);
        CheckNewbie();
    }

    void CheckNewbie()
    {
        if (NewBieUtil.IsGuiding())
        {
            // The guide points at the upgrade button, which exists only after createChildren has
            // run.
            NewBieUtil.ShowGuiding(btnSkillUpgrade, NewBieUtil.GuideOver, 1, 0.01f);
        }
    }

    protected void createChildren()
    {
        selectedSkill = UICreate.create<SkillItem>(this.gameObject, -100, 22, 0);
        int fontSize = 18;
        int baseX = -45;
        nameLab = UICreate.createLabel(this.gameObject, "", baseX, 50, 100, 30, 20);
        nameLab.depth = 1;
        nameLab.name = "nameLab";
        nameLab.fontSize = 24;
        lvlLab = UICreate.createLabel(this.gameObject, "", baseX, 22, 100, 30, 20);
        lvlLab.depth = 1;
        lvlLab.name = "lvlLab";
        lblState = UICreate.createLabel(this.gameObject, "", baseX, -5, 100, 30, 20);
        lblState.depth = 1;
        lblState.name = "skillState";

        lblSkillType = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblSkillType.pivot = UIWidget.Pivot.Center;
        lblSkillType.fontSize = 20;
        lblSkillType.transform.localPosition = new Vector3(0, -60, 0);
        lblSkillType.name = "skillType";
        lblSkillType.color = FontConfig.WordColor;
        UISprite bg = UICreate.createUISprite(lblSkillType.gameObject, "titleBg1", 0, 0);
        bg.SetDimensions(300, 30);
        //描述
        baseX = -147;
        // Y positions of the current-level and next-level effect labels. Their top-left pivot lets
        // ResizeHeight grow them downward as text wraps.
        int[] poss = new int[] { -94, -179 };
        for (int i = 0; i < lblEffect.Length; i++)
        {
            lblEffect[i] = UICreate.createLabel(this.gameObject, LanUtil.getValue(20), 0, 0, 100, 30, 20);
            lblEffect[i].overflowMethod = UILabel.Overflow.ResizeHeight;
            lblEffect[i].pivot = UIWidget.Pivot.TopLeft;
            lblEffect[i].transform.localPosition = new Vector3(baseX, poss[i]);
            lblEffect[i].SetDimensions(300, 4);
            lblEffect[i].name = "efffect" + i;
            lblEffect[i].fontSize = fontSize;
        }

        // Y positions of the two divider lines.
        poss = new int[] { -170, -252 };
        for (int i = 0; i < separator.Length; i++)
        {
            separator[i] = UICreate.createUISprite(this.gameObject, "cutoffRule", 0, poss[i]);
            separator[i].SetDimensions(297, 2);
            separator[i].name = "separator" + i;
        }

        lblCost = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblCost.transform.localPosition = new Vector3(baseX, -83);
        lblCost.name = "cost";
        lblCost.fontSize = fontSize;

        //技能升级信息
        levelInfo = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        levelInfo.pivot = UIWidget.Pivot.TopLeft;
        levelInfo.transform.localPosition = new Vector3(baseX, -256);
        UILabel lblUp = UICreate.createNormalLabel(levelInfo.gameObject, LanUtil.getValue(101715), 0, -80, 100, 30, 20);
        lblUp.fontSize = 17;
        lblUp.overflowMethod = UILabel.Overflow.ResizeFreely;
        lblUp.gameObject.AddComponent<HreflLabel>();
        if (btnSkillUpgrade == null)
        {
            btnSkillUpgrade = UICreate.createButton(levelInfo.gameObject, "button", 0, 0, 125, 60, 24);
            btnSkillUpgrade.name = "skillUpgrade";
            btnSkillUpgrade.setText(LanUtil.getValue(101713));
            btnSkillUpgrade.setSize(120, 50);
            btnSkillUpgrade.setLocation(239, -94, 0);
            btnSkillUpgrade.onClick = OnSkillUpgrade;

            // Places the button above every widget already under the panel so nothing covers it.
            btnSkillUpgrade.setDepth(NGUITools.CalculateNextDepth(gameObject));
        }
        bg = UICreate.createUISprite(levelInfo.gameObject, "money_0", 102, -32);
        bg = UICreate.createUISprite(levelInfo.gameObject, "lingli", 100, -57);
        baseX = 120;
        moneyInfo = UICreate.createLabel(levelInfo.gameObject, "", baseX, -32, 100, 30, 20);
        moneyInfo.fontSize = fontSize;
        savvyInfo = UICreate.createLabel(levelInfo.gameObject, "", baseX, -57, 100, 30, 20);
        savvyInfo.fontSize = fontSize;
    }

    void OnSkillUpgrade(GameObject sender)
    {
        AudioUtil.playClickBtnSound();
        // A request is sent only when the role level meets the skill's first use level. Otherwise
        // the player sees an alert.
        if (isActive) AppFacade.getInstance().SendNotification("sSkillUpgrade", skillID);
        else OperateAlert.getInstance().show(LanUtil.getValue(101725));
    }
    public void SetSkillID(int skillID)
    {
        this.skillID = skillID;
        // Before Start the ID is only stored.
        if (isCreate == false) return;
        selectedSkill.SetSkillID(skillID);
        UpdateData();
    }
    public void UpdateData(bool isLevelUp = false)
    {
        if(isLevelUp)
        {
            if (lvlUpEffect != null)
            {
                // Switching an existing effect off and on restarts it instead of creating a second
                // one.
                lvlUpEffect.gameObject.SetActive(false);
                lvlUpEffect.gameObject.SetActive(true);
            }
            else
            {
                lvlUpEffect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_skillLevelUp", "effects/fight"), 75, 15, 0, null);
            }
        }

        Dictionary<string, object> json = JsonUtil.getMiniObject(SkillConfig.getConfig(), skillID + "") as Dictionary<string, object>;
        // The state text is 101704 when the server sent no record for the skill. Otherwise it is
        // 101706 if equipped, or 101705 if learned but not equipped.
        int lanId = 101704;
        SkillListVO item;
        if (!SkillDataCenter.skillData.TryGetValue(skillID, out item))
        {
            item = new SkillListVO();
            item.skillID = skillID;
        }
        else
        {
            lanId = SkillDataCenter.HasEquipped(skillID) ? 101706 : 101705;
        }
        //等级
        lvlLab.text = string.Format(LanUtil.getValue(101731), item.skillLvl);
        lvlLab.color = new Color32(255, 247, 201, 255);
        //技能消耗
        bool isPassive = SkillUtil.isPassive(skillID);
        lblCost.gameObject.SetActive(!isPassive);
        if (!isPassive)
        {
            lblCost.text = string.Format(LanUtil.getValue(101711), item.mp);
        }
        lblState.text = LanUtil.getValue(lanId);

        nameLab.text = "[fff7c9]" + JsonUtil.getString(json, "name") + "[-]";
        nameLab.fontSize = 24;
        string[] colors = new string[]{ "[ffff00]", "[00ff00]"};
        // An unlearned skill previews level 1 as its current level.
        int curLv = lanId == 101704 ? 1 : item.skillLvl;
        string desContent;
        for (int i = 0; i < 2; i++)
        {
            // At max level the next-level label shows the max-level text and the loop stops.
            if (item.IsMaxLevel && i == 1)
            {
                lblEffect[i].text = LanUtil.getValue(101732);
                break;
            }
            // Detail entries are zero-based by level, so at level 3, i=0 reads detail.2 and i=1
            // reads detail.3. The reMark template takes the percent as {0} and the value as {1},
            // in yellow for current and green for next.
            object param = JsonUtil.getMiniObject(json, "detail." + (curLv + i - 1) + ".effect.0");
            desContent = string.Format(JsonUtil.getString(json, "reMark"), colors[i] + JsonUtil.getFloat(param, "percent") + "%[-]",
                    colors[i] + JsonUtil.getInt(param, "value") + "[-]");
            lblEffect[i].text = string.Format(LanUtil.getValue(101707 + i), desContent);
        }
        //====技能消耗
        RoleData roleData = PlayerData.getInstance().data;
        lblSkillType.text = LanUtil.getValue(isPassive ? 101710 : 101709);
        //level-条件
        isActive = roleData.lvl >= JsonUtil.getInt(json, "useLvl.0"); 
        levelInfo.gameObject.SetActive(!item.IsMaxLevel);
        if (!item.IsMaxLevel)
        {
            // Costs are keyed by the current level, meaning the cost of reaching the next one.
            int needMoney = JsonUtil.getInt(json, "money." + item.skillLvl);
            long roleMoney = roleData.moneyData.bind_coppper + roleData.moneyData.copper;                           //拥有总铜钱，仅供显示
            // The held amount turns red when it is short. Needing 500 with 300 held gives
            // "500/[ff0000]300[-]".
            moneyInfo.text = string.Format("{0}/{1}", needMoney,
                needMoney > roleMoney ? "[ff0000]" + roleMoney + "[-]" : "" + roleMoney);
            int needSavvy = JsonUtil.getInt(json, "savvy." + item.skillLvl);
            savvyInfo.text = string.Format("{0}/{1}", needSavvy,
                needSavvy > SkillDataCenter.savvy ? "[ff0000]" + SkillDataCenter.savvy + "[-]" : "" + SkillDataCenter.savvy);
            int needLvl = JsonUtil.getInt(json, "useLvl." + item.skillLvl);
            string lvInfo = PlayerInfoUtil.ChangeLvl(needLvl);
            // Same red marking when the role level is below the level the upgrade needs.
            if (roleData.lvl < needLvl) lvInfo = "[ff0000]" + lvInfo + "[-]";
            levelInfo.text = string.Format(LanUtil.getValue(101712), lvInfo);
        }
    }
    public void Equip(bool hassEquipped)
    {
        // Uses the same state mapping as UpdateData without reloading the rest of the panel.
        if (hassEquipped) lblState.text = LanUtil.getValue(101706);
        else lblState.text = LanUtil.getValue(SkillDataCenter.skillData.ContainsKey(skillID) ? 101705 : 101704);
    }
}
