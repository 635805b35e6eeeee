/*
 * A window that shows how the player's stats change on the next rebirth round and lets them
 * request it. OnStart builds every widget in initUI, registers a ChangeLifeMediator for this
 * window and sends "sEnterChangeLife". setData then fills the labels and the shared SkillVO
 * singleton from a Proto51402701 message. The button sends "sDoChangeLife". ShowResult reacts to a
 * Proto51402702 result by playing an effect, asking again for the screen data and scheduling
 * check. Labels are only created in initUI, so setData must not run before OnStart.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class ChangeLifeWindow : Window
{
    private UILabel lbl_current_title;  //当前属性
    private UILabel lbl_next_title;  //转生属性
    private UILabel lbl_middle_title;  //加点
    private UILabel lbl_need_level;  //需求等级
    private UILabel lbl_need_behaviour;  //需求修为
    private UILabel lbl_middle_info; //加点数
    private UILabel lbl_rule; //规则
    private UILabel lbl_goto_behaviour; // 去打坐

    private UILabel lbl_current_info;  //当前信息
    private UILabel lbl_next_info;  //转生信息
    private UILabel lbl_skill; //技能

    private GameObject Item;
    private Button btn_change_life; //转生按钮

    private UIAtlasSimpleBg sprite_skill;   //技能icon
    private UIAtlasSimpleBg sprite_skill_bg;
    private UIAtlasSimpleBg sprite_skill_type;
    private UISprite sprite_arrow; // 箭头
    private UISprite current_bg; // 背景
    private UISprite next_bg; // 背景
    private UISprite middle_bg; // 背景
    private UISprite all_bg; // 背景
    private UISprite bgline1;
    private UISprite bgline2;
    private UISprite leftTitle;
    private UISprite rightTitle;

    /// <summary>
    /// Last message handed to setData; it is only written, not read, in this class.
    /// </summary>
    private Proto.Proto51402701 myData;

    protected override void OnStart()
    {
        NewBieUtil.GuideOver();
        initUI();
    }

    private void initUI()
    {
        // Paired with RemoveMediator in destroy, which removes it by the string
        // "ChangeLifeMediator", so that string has to match the name the mediator registers under.
        AppFacade.getInstance().RegisterMediator(new ChangeLifeMediator(this));
        setSize(978, 510);

        moduleName = LanUtil.getValue(107507);

        // The button list is built at runtime and parented to content; its layer is copied from
        // content so the same UI camera draws it and sends it input.
        GameObject goButtonList = new GameObject();
        ButtonList buttonList = goButtonList.AddComponent<ButtonList>();
        goButtonList.name = "ButtonList";
        goButtonList.layer = content.layer;
        goButtonList.transform.parent = content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
        buttonList.setType(9, ("ChangeLifeWindow"));

        bgline1 = UICreate.createUISprite(content, "defaultBaseboard6", 276f, -290f);
        bgline1.name = "bgline1";
        bgline1.SetDimensions(265, 302);
        bgline1.depth = 1;
        bgline2 = UICreate.createUISprite(content, "defaultBaseboard6", 718f, -290f);
        bgline2.name = "bg";
        bgline2.SetDimensions(265, 302);
        bgline2.depth = 1;

        //中间等级
        lbl_middle_title = UICreate.createYellowLabel(content, LanUtil.getValue(107508), 0, 0, 100, 30, 20);
        lbl_middle_title.gameObject.name = "middle_title";
        lbl_middle_title.pivot = UIWidget.Pivot.Center;
        lbl_middle_title.transform.localPosition = new Vector3(446f, -65f);
        lbl_middle_title.effectStyle = UILabel.Effect.None;
        lbl_middle_title.fontSize = 22;
        lbl_middle_title.depth = 2;

        lbl_middle_info = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_middle_info.gameObject.name = "middle_info";
        lbl_middle_info.transform.localPosition = new Vector3(547f, -65f); ;
        lbl_middle_info.color = new Color(1f, 0.96862745098039215686274509803922f, 0.6f);
        lbl_middle_info.effectStyle = UILabel.Effect.None;
        lbl_middle_info.fontSize = 22;
        lbl_middle_info.depth = 2;

        //当前
        lbl_current_title = UICreate.createLabel(content, LanUtil.getValue(107509), 0, 0, 100, 30, 20);
        lbl_current_title.gameObject.name = "current_title";
        lbl_current_title.pivot = UIWidget.Pivot.Center;
        lbl_current_title.transform.localPosition = new Vector3(272f, -120f);
        lbl_current_title.color = FontConfig.WordColor;
        lbl_current_title.effectStyle = UILabel.Effect.None;
        lbl_current_title.fontSize = 20;
        // The title sprite takes the label's original depth, and the label is then raised one step
        // so the text draws on top of its background.
        leftTitle = UICreate.createUISprite(content, "titleBg1", 272f, -120f);
        leftTitle.SetDimensions(200, 30);
        leftTitle.depth = lbl_current_title.depth;
        lbl_current_title.depth = leftTitle.depth + 1;

        //转生
        lbl_next_title = UICreate.createLabel(content, LanUtil.getValue(107510), 0, 0, 100, 30, 20);
        lbl_next_title.gameObject.name = "next_title";
        lbl_next_title.pivot = UIWidget.Pivot.Center;
        lbl_next_title.transform.localPosition = new Vector3(715.7f, -120f);
        lbl_next_title.color = FontConfig.WordColor;
        lbl_next_title.effectStyle = UILabel.Effect.None;
        lbl_next_title.fontSize = 20;
        rightTitle = UICreate.createUISprite(content, "titleBg1", 715.7f, -120f);
        rightTitle.SetDimensions(200, 30);
        rightTitle.depth = lbl_next_title.depth;
        lbl_next_title.depth = rightTitle.depth + 1;

        //需求等级
        lbl_need_level = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_need_level.gameObject.name = "need_level";
        lbl_need_level.transform.localPosition = new Vector3(420f, -470);

        //需求修为
        lbl_need_behaviour = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_need_behaviour.gameObject.name = "need_behaviour";
        lbl_need_behaviour.transform.localPosition = new Vector3(420f, -500);

        //转生按钮
        btn_change_life = UICreate.createButton(content, LanUtil.getValue(107501), 489, -500, 120, 60, 22);
        btn_change_life.gameObject.name = "change_life_btn";
        btn_change_life.transform.localPosition = new Vector3(755f, -492f);
        // Clicking only sends a request; nothing in this window checks the level or cultivation
        // requirement first.
        btn_change_life.onClick = OnClickHandler;
        btn_change_life.setDepth(1);

        //当前信息
        lbl_current_info = UICreate.createYellowLabel(content, "", 0, 0, 100, 30, 20);
        lbl_current_info.gameObject.name = "current_info";
        lbl_current_info.pivot = UIWidget.Pivot.Center;
        lbl_current_info.transform.localPosition = new Vector3(271.48f, -245f);
        lbl_current_info.spacingY = 4;
        lbl_current_info.alignment = NGUIText.Alignment.Left;
        lbl_current_info.depth = 2;

        //转生信息
        lbl_next_info = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_next_info.gameObject.name = "next_info";
        lbl_next_info.pivot = UIWidget.Pivot.Center;
        lbl_next_info.transform.localPosition = new Vector3(716f, -245f);
        lbl_next_info.spacingY = 4;
        lbl_next_info.alignment = NGUIText.Alignment.Left;
        lbl_next_info.depth = 2;

        //技能
        lbl_skill = UICreate.createYellowLabel(content, LanUtil.getValue(107511), 0, 0, 100, 30, 20);
        lbl_skill.gameObject.name = "skill";
        lbl_skill.pivot = UIWidget.Pivot.Left;
        lbl_skill.transform.localPosition = new Vector3(602f, -396);
        lbl_skill.effectStyle = UILabel.Effect.None;
        lbl_skill.depth = 2;
        lbl_skill.fontSize = 22;

        // Background strip behind the middle title and round count, at depth 1 so both labels
        // (depth 2) draw over it.
        middle_bg = UICreate.createUISprite(content, "titleBg3", 468f, -65f);
        middle_bg.name = "middle_bg";
        middle_bg.SetDimensions(407, 36);
        middle_bg.depth = 1;

        //技能icon + 背景
        Item = UICreate.createGameObject(content, 745, -392, 0);
        // The starting atlas path is replaced in setData through Url whenever the skill id is
        // nonzero.
        sprite_skill = UICreate.createUIAtlasSimpleBg(Item, UrlManager.ModuleAtlasPath("toolIcon", "411100004", "uiatlas"), 0, 0, 65, 65, 0);
        sprite_skill.depth = 3;
        sprite_skill_bg = UICreate.createUIAtlasSimpleBg(Item, UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas"), 0, 0, 75, 75, 0);
        sprite_skill_bg.depth = 2;
        //技能tips
        BoxCollider boxCollider = sprite_skill.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(sprite_skill.width, sprite_skill.height);
        boxCollider.gameObject.AddComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            ChangeLifeSkillWindow.Instance.show();
        };


        //箭头
        sprite_arrow = UICreate.createUISprite(content, "rightArrow", 499f, -265f);
        sprite_arrow.SetDimensions(107, 57);
        sprite_arrow.type = UISprite.Type.Sliced;
        sprite_arrow.depth = 1;

        //第一个背景
        current_bg = UICreate.createUISprite(content, "defaultBaseboard1", 276f, -276f);
        current_bg.SetDimensions(282, 354);
        current_bg.type = UISprite.Type.Sliced;
        current_bg.depth = 0;
        //第二个背景
        next_bg = UICreate.createUISprite(content, "defaultBaseboard1", 718f, -276f);
        next_bg.SetDimensions(282, 354);
        next_bg.type = UISprite.Type.Sliced;
        next_bg.depth = 0;

        //翻转规则
        lbl_rule = UICreate.createLabel(content, "[96613c]" + LanUtil.getValue(107512) + "[-]", 0, 0, 100, 30, 20);
        lbl_rule.gameObject.name = "rule";
        lbl_rule.pivot = UIWidget.Pivot.Center;
        lbl_rule.transform.localPosition = new Vector3(84, -512f);
        // The collider takes the label's size when it is created, so it matches the text laid out
        // at that moment.
        BoxCollider colliderBoxColliderJiepan = lbl_rule.gameObject.AddComponent<BoxCollider>();
        colliderBoxColliderJiepan.size = new Vector3(lbl_rule.width, lbl_rule.height);
        colliderBoxColliderJiepan.gameObject.AddComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            TipsPanel.getInstance().ShowWindow(LanUtil.getValue(107502), LanUtil.getValue(107513), 550, 450, 18, 0, 0, true);
        };
        //打坐修行
        lbl_goto_behaviour = UICreate.createLabel(content, "[96613c]" + LanUtil.getValue(107514) + "[-]", 0, 0, 100, 30, 20);
        lbl_goto_behaviour.gameObject.name = "goto_behaviour";
        lbl_goto_behaviour.pivot = UIWidget.Pivot.Center;
        lbl_goto_behaviour.transform.localPosition = new Vector3(918, -512f);
        // The same local variable is reused; the first collider stays attached to lbl_rule, and
        // only the reference now points to the new one.
        colliderBoxColliderJiepan = lbl_goto_behaviour.gameObject.AddComponent<BoxCollider>();
        colliderBoxColliderJiepan.size = new Vector3(lbl_goto_behaviour.width, lbl_goto_behaviour.height);
        colliderBoxColliderJiepan.gameObject.AddComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            ExchangeBehaviourWindow.Instance.show();
        };
        // Sent last, after every field that setData writes to has been created.
        AppFacade.getInstance().SendNotification("sEnterChangeLife");
    }

    /// <summary>
    /// Fills the whole screen from one message. Skill fields go into the shared SkillVO.Instance,
    /// the requirement lines pick a template by whether each requirement is met, and the stat
    /// panels are formatted from the message's totals and increments.
    /// </summary>
    public void setData(Proto.Proto51402701 data)
    {
        myData = data;

        // Skill values are read by dotted paths into the "player_skill" config; for skill_id 5 the
        // first value path is "5.detail.0.effect.0.value".
        Dictionary<string, object> skillDic = ConfigManager.getInstance().getMiniJson("player_skill");

        SkillVO.Instance.ID = data.skill_id;
        string value = JsonUtil.getString(skillDic, data.skill_id.ToString() + ".detail.0.effect.0.value");
        string percent = JsonUtil.getString(skillDic, data.skill_id.ToString() + ".detail.0.effect.0.percent");
        percent = percent + "%";

        SkillVO.Instance.Name = JsonUtil.getString(skillDic, data.skill_id.ToString() + ".name");
        SkillVO.Instance.My = JsonUtil.getString(skillDic, data.skill_id.ToString() + ".cool");

        SkillVO.Instance.Level = data.skill_lvl.ToString();
        SkillVO.Instance.Magic = JsonUtil.getString(skillDic, data.skill_id.ToString() + ".magic");

        // With skill_id 0 Detail is not assigned, so the singleton keeps whatever Detail it held
        // before.
        if (data.skill_id != 0)
            SkillVO.Instance.Detail = string.Format(JsonUtil.getString(skillDic, data.skill_id.ToString() + ".reMark"), percent, value);//Desc string

        // Having exactly the required amount counts as met: cultivation 500 with cur_cultivation
        // 500 takes the 107517 template, while 501 against 500 takes 107518.
        if (data.cultivation <= data.cur_cultivation)
        {
            lbl_need_behaviour.text = string.Format(LanUtil.getValue(107517), data.cultivation, data.cur_cultivation);
        }
        else
        {
            lbl_need_behaviour.text = string.Format(LanUtil.getValue(107518), data.cultivation, data.cur_cultivation);
        }

        // From round 1 on, the templates receive both the round and the required level; at round 0
        // only the required level is passed.
        if (data.round >= 1)
        {
            if (data.level >= data.need_lvl)
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107536), data.round, data.need_lvl);
            }
            else
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107537), data.round, data.need_lvl);
            }
        }
        else
        {
            if (data.level >= data.need_lvl)
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107515), data.need_lvl);
            }
            else
            {
                lbl_need_level.text = string.Format(LanUtil.getValue(107516), data.need_lvl);
            }
        }

        // When isFull is 1, this replaces the level text set above, hides the cultivation line and
        // moves the level line from -470 to -492, nearer the button row.
        if (data.isFull == 1)
        {
            lbl_need_behaviour.gameObject.SetActive(false);
            lbl_need_level.text = "[643a1f]" + LanUtil.getValue(110236);
            lbl_need_level.transform.localPosition = new Vector3(420f, -492);
        }

        string curStr = LanUtil.getValue(107519);
        string nextStr = LanUtil.getValue(107520);
        // Attack and defence are each split across two arguments so the template can show a range;
        // cur_attack_low 10 and cur_attack 20 become "+(10" and "20)", with the template supplying
        // whatever goes between them.
        lbl_next_info.text = string.Format(
        nextStr,
        "+(" + data.cur_attack_low,
        data.cur_attack + ")",
        "+(" + data.cur_defence_low,
        data.cur_defence + ")",
        "+" + data.cur_crit,
        "+" + data.cur_toughness,
        "+" + data.cur_hit,
        "+" + data.cur_avoid,
        "+" + data.cur_magic,
        "+" + data.cur_health);
        // The current totals are passed as plain numbers, without the "+" and brackets used for
        // the increments.
        lbl_current_info.text = string.Format(
        curStr,
        data.total_attack_low,
        data.total_attack,
        data.total_defence_low,
        data.total_defence,
        data.total_crit,
        data.total_toughness,
        data.total_hit,
        data.total_avoid,
        data.total_magic,
        data.total_health);

        lbl_middle_info.text = string.Format("{0}", data.round);

        // SkillVO.Instance.ID was set from data.skill_id at the top, so this tests the same id; 0
        // means no skill, and the icon and its frame are hidden.
        if (SkillVO.Instance.ID == 0)
        {
            sprite_skill.gameObject.SetActive(false);
            lbl_skill.text = (LanUtil.getValue(110237));
            sprite_skill_bg.gameObject.SetActive(false);
        }
        else
        {
            sprite_skill.gameObject.SetActive(true);
            lbl_skill.text = (LanUtil.getValue(107511));
            sprite_skill.Url = UrlManager.ModuleAtlasPath("toolIcon", data.skill_id.ToString(), "uiatlas");
            sprite_skill_bg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only flag 1 is handled; any other flag leaves the window as it is.
    /// </summary>
    public void ShowResult(Proto.Proto51402702 data)
    {
        if (data.flag == 1)
        {
            UICreate.createEffect(content, UrlManager.ModelPath("GUI_zhuanSheng_chenggongZITI", "effects"), 495f, -184, -127);
            // Asks again for the screen data so the labels show the state after the rebirth.
            AppFacade.getInstance().SendNotification("sEnterChangeLife");
            // Unity's Invoke finds the method by its name string, so renaming check would stop
            // this call without a compile error.
            Invoke("check", 0.5f);
        }
    }

    private void check()
    {
        // The skill list is requested only when the player's lvl is exactly one of these two
        // values, half a second after a successful result.
        if (PlayerData.getInstance().data.lvl == 1040 || PlayerData.getInstance().data.lvl == 3050)
            AppFacade.getInstance().SendNotification("sSkillList");
    }

    private void OnClickHandler(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sDoChangeLife");
    }

    public override void destroy()
    {
        // The icons are cleaned before base.destroy, while the fields still refer to them; either
        // one may be null if initUI never ran.
        if (sprite_skill != null)
        {
            sprite_skill.Clean();
        }
        if (sprite_skill_bg != null)
        {
            sprite_skill_bg.Clean();
        }
        base.destroy();
        AppFacade.getInstance().RemoveMediator("ChangeLifeMediator");
    }
}
