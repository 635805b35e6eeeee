/*
 * Builds one skill cell for the skill window: a background, a SkillItem icon and a small type
 * badge. Only the cell whose index is 0 also gets an equipped marker, a name tag and a level or
 * unlock label; non-zero indexes are passed to SkillDataCenter as scheme slot positions. Awake
 * creates the background and icon, and Init builds the rest once the icon reports it has finished
 * initialising, so the public methods treat a null skillType as "not built yet". Dragging lifts
 * the icon under SkillWindow.root with its own panel. Releasing it puts the icon back and calls
 * OnDropFinish, which clears the slot, assigns the skill to another slot or swaps two slots, and
 * writes the result to SkillDataCenter.
 */
using UnityEngine;
using AssemblyCSharp;

public class SkillListCell : MonoBehaviour
{
    SkillItem skillItem;
    UIAtlasSimpleBg bg;
    /// <summary>
    /// Type badge parented under the icon; it stays null until Init runs, and SetDepth, SetSkillID
    /// and UpdateSkillData use that to skip widgets that do not exist yet.
    /// </summary>
    public UIAtlasSimpleBg skillType;
    UISprite sptEquip;
    UISprite sptRedPot;
    UILabel lblSkillInfo;
    UILabel lblSkillTag;
    UIPanel panel;
    /// <summary>
    /// Icon transform while a drag is active; null otherwise, which is how a press release knows
    /// whether a drop has to be processed.
    /// </summary>
    Transform myTran;
    /// <summary>
    /// Cached by the last positive SetSkillID; Equip reads it so a passive skill is never handed
    /// the drag handler.
    /// </summary>
    bool isPassive = false;
    /// <summary>
    /// Stored on the SkillItem rather than on this cell, so it can be read from a collided icon in
    /// OnDropFinish.
    /// </summary>
    public int index
    {
        get { return skillItem.index; }
        set { skillItem.index = value; }
    }
    void Awake()
    {
        bg = UICreate.createUIAtlasSimpleBg(gameObject, "", 0, 0, 1, 1, 0);
        bg.name = "bg";
        bg.Url = UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas");
        skillItem = UICreate.create<SkillItem>(gameObject, 0, 0, 0);
        skillItem.skillBgName = null;
        // Init needs the icon's GameObject and box collider, so it waits for the icon's own setup
        // to finish.
        skillItem.onFinishInit = Init;
    }
    void Init()
    {
        skillType = UICreate.createUIAtlasSimpleBg(skillItem.gameObject, "", -35, 30, 1, 1, 0);
        skillType.name = "skillType";
        skillType.gameObject.SetActive(false);

        // Only the index-0 cell creates the equip marker and both labels; every later use of these
        // fields is guarded by index == 0.
        if (index == 0)
        {
            sptEquip = UICreate.createUISprite(gameObject, "equip", 30, 30);
            sptEquip.gameObject.SetActive(false);

            lblSkillTag = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblSkillTag.pivot = UIWidget.Pivot.Center;
            lblSkillTag.transform.localPosition = new Vector3(0, -60, 0);

            lblSkillInfo = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblSkillInfo.pivot = UIWidget.Pivot.Bottom;
            lblSkillInfo.transform.localPosition = new Vector3(0, -35, 0);
            lblSkillInfo.fontSize = 18;
            lblSkillInfo.overflowMethod = UILabel.Overflow.ResizeHeight;
            lblSkillInfo.SetDimensions(200, 50);
        }

        // Depth and skill ID may have been set before Init, when the badge and labels were
        // skipped, so both are applied again here.
        SetDepth(skillItem.depth);
        if (skillItem.skillID > 0) SetSkillID(skillItem.skillID);
        if (SkillDataCenter.HasData()) UpdateSkillData();
        // The icon's collider becomes an 87 by 87 trigger; OnDropFinish reads the icon's collision
        // field to find the drop target.
        skillItem.box.isTrigger = true;
        skillItem.box.size = new Vector3(87, 87, 2);
    }
    /// <summary>
    /// Widgets are layered relative to the icon depth. With depth 10, the badge gets 12, the marker
    /// and info label get 13, and the tag shares 10 with the background. Before Init, only the icon
    /// and background change.
    /// </summary>
    public void SetDepth(int depth)
    {
        skillItem.depth = depth;
        bg.depth = depth;

        if (skillType != null)
        {
            skillType.setDepth(depth + 2);
            if (index == 0)
            {
                sptEquip.depth = depth + 3;
                lblSkillTag.depth = depth;
                lblSkillInfo.depth = depth + 3;
            }
        }
    }
    /// <summary>
    /// A positive ID shows the badge as passive, otherwise as group or single by SkillUtil.isMulit,
    /// and sets press handling. A zero or negative ID clears both handlers, unloads the badge and
    /// blanks the tag.
    /// </summary>
    public void SetSkillID(int skillID, bool isSendToServer = false)
    {
        skillItem.SetSkillID(skillID);

        if (skillType == null) return;
        if (skillID > 0)
        {
            isPassive = SkillUtil.isPassive(skillID);
            skillType.gameObject.SetActive(true);
            if (isPassive) skillType.Url = UrlManager.ModuleAtlasPath("toolIcon", "passive", "uiatlas");
            else skillType.Url = UrlManager.ModuleAtlasPath("toolIcon", SkillUtil.isMulit(skillID) ? "group" : "single", "uiatlas");
            if (index == 0)
            {
                bg.Url = UrlManager.ModuleAtlasPath("toolIcon", isPassive ? "itemBg2" : "itemBg", "uiatlas");
                lblSkillTag.text = JsonUtil.getString(SkillConfig.getConfig(), skillID + ".name");
            }
            else skillItem.listener.onDrag = OnSkillIconDrag;
            skillItem.listener.onPress = OnSkillIconPress;
        }
        else
        {
            skillItem.listener.onPress = null;
            skillItem.listener.onDrag = null;

            skillType.Unload();
            if (index == 0)
            {
                lblSkillTag.text = "";
            }
        }
    }
    /// <summary>
    /// Runs only for the index-0 cell that holds a skill and has built widgets. A learned skill
    /// shows its equip state, level and upgrade dot; an unlearned one shows the first required
    /// level from config.
    /// </summary>
    public void UpdateSkillData()
    {
        if (index != 0 || skillItem.skillID == 0 || skillType == null) return;
        if (SkillDataCenter.skillData.ContainsKey(skillItem.skillID))
        {
            var skillData = SkillDataCenter.skillData[skillItem.skillID];
            Equip(SkillDataCenter.HasEquipped(skillItem.skillID));
            lblSkillInfo.text = string.Format(LanUtil.getValue(101703), skillData.skillLvl);
            CheckUpgrade(skillData);
        }
        else
        {
            int useLvl = JsonUtil.getInt(SkillConfig.getConfig(), skillItem.skillID + ".useLvl.0");
            // Values of 1000 or more are split by 1000 into two numbers, so 2045 is formatted with
            // 2 and 45, and the label is first narrowed to 70 wide.
            if (useLvl < 1000) lblSkillInfo.text = string.Format(LanUtil.getValue(101701), useLvl);
            else
            {
                lblSkillInfo.SetDimensions(70, 50);
                lblSkillInfo.text = string.Format(LanUtil.getValue(101702), useLvl / 1000, useLvl % 1000);
            }
        }
    }
    /// <summary>
    /// Equipped skills lose dragging. Unequipped active skills regain it, and passive ones are left
    /// unchanged.
    /// </summary>
    public void Equip(bool hasEquipped)
    {
        sptEquip.gameObject.SetActive(hasEquipped);
        if (hasEquipped) skillItem.listener.onDrag = null;
        else if (!isPassive) skillItem.listener.onDrag = OnSkillIconDrag;
    }
    /// <summary>
    /// Shows the red dot when bound copper, SkillDataCenter.savvy and player level all reach the
    /// config values keyed by the current level; at level 3 it reads money.3, savvy.3 and useLvl.3.
    /// The dot is created on first need and only toggled afterwards. At max level it returns before
    /// touching the dot.
    /// </summary>
    public void CheckUpgrade(SkillListVO skillvo)
    {
        if (index != 0 || skillvo.IsMaxLevel) return;
        object config = JsonUtil.getMiniObject(SkillConfig.getConfig(), skillItem.skillID + "");
        int money = JsonUtil.getInt(config, "money." + skillvo.skillLvl);
        long silver = PlayerData.getInstance().data.moneyData.bind_coppper;
        int savvy = JsonUtil.getInt(config, "savvy." + skillvo.skillLvl);
        int useLvl = JsonUtil.getInt(config, "useLvl." + skillvo.skillLvl);
        bool isUpgrade = silver >= money && SkillDataCenter.savvy >= savvy && PlayerData.getInstance().data.lvl >= useLvl;
        if (isUpgrade)
        {
            if (sptRedPot == null)
            {
                sptRedPot = UICreate.createUISprite(gameObject, "tipsIcon", 30, -30);
                sptRedPot.depth = skillItem.depth + 2;
            }
            else sptRedPot.gameObject.SetActive(true);
        }
        else
        {
            if (sptRedPot != null) sptRedPot.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// A press broadcasts s_selectSkill, which SkillMediator forwards to the window. On release
    /// after a drag, the icon is reparented to this cell, keeping its world position, so
    /// OnDropFinish sees the drop point relative to this cell before the position is reset to zero.
    /// </summary>
    void OnSkillIconPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            AppFacade.getInstance().SendNotification(CommandName.s_selectSkill, skillItem.skillID);
        }
        else if (myTran != null)
        {
            myTran.parent = transform;
            Destroy(panel);
            panel = null;
            NGUITools.MarkParentAsChanged(myTran.gameObject);
            OnDropFinish();
            myTran.localPosition = Vector3.zero;
            myTran = null;
        }
    }
    /// <summary>
    /// The first drag event lifts the icon above the list under its own panel at
    /// SkillConfig.dragItemDepth. Pixel deltas are scaled to UI units by 640/height when the aspect
    /// ratio exceeds 1.5, else by 1136/width. On a 1280x720 screen (1.78), a 10 pixel move becomes
    /// 10/720*640, about 8.9 units.
    /// </summary>
    void OnSkillIconDrag(GameObject go, Vector2 delta)
    {
        if (myTran == null)
        {
            myTran = skillItem.transform;
            if (index == 0) myTran.localPosition = new Vector3(0, 0, -5);
            myTran.parent = SkillWindow.root;
            panel = myTran.gameObject.AddComponent<UIPanel>();
            panel.depth = SkillConfig.dragItemDepth;
            NGUITools.MarkParentAsChanged(myTran.gameObject);
        }
        if ((float)Screen.width / Screen.height > 1.5f)
            myTran.localPosition += new Vector3(delta.x, delta.y) / Screen.height * 640;
        else
            myTran.localPosition += new Vector3(delta.x, delta.y) / Screen.width * 1136;
    }
    /// <summary>
    /// A slot icon dropped more than 90 units above its cell empties that slot. Otherwise the drop
    /// needs a collided SkillItem inside a SkillListCell with a non-zero index. From the index-0
    /// cell, the target takes this skill; from a slot, the two skills swap and InterchangeSkill
    /// records it. Drops onto index 0 do nothing.
    /// </summary>
    void OnDropFinish()
    {
        if (index != 0 && skillItem.transform.localPosition.y > 90)
        {
            SetSkillID(0, false);
            SkillDataCenter.UpdateSchemeSkill(index, 0);
        }
        else
        {
            if (skillItem.collision == null) return;
            SkillItem item = skillItem.collision.GetComponent<SkillItem>();
            if (item == null) return;
            var cell = item.transform.parent.GetComponent<SkillListCell>();
            if (cell == null) return;
            if (index == 0)
            {
                if (item.index != 0)
                {
                    cell.SetSkillID(skillItem.skillID, false);
                    SkillDataCenter.UpdateSchemeSkill(item.index, item.skillID);
                }
            }
            else
            {
                if (item.index != 0)
                {
                    // The target's ID is kept before it is overwritten so this slot can take it.
                    int lastSkillID = item.skillID;
                    cell.SetSkillID(skillItem.skillID, false);
                    SetSkillID(lastSkillID, false);
                    SkillDataCenter.InterchangeSkill(index, item.index);
                }
            }
        }
    }
    void OnDestroy()
    {
        // skillType is still null here if Init never ran.
        if (skillType != null)
        {
            skillType.Clean();
            skillType = null;
        }
        if (bg != null)
        {
            bg.Clean();
            bg = null;
        }
    }
}
