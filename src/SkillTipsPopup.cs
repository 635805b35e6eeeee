/*
 * Shows a modal popup for a newly gained skill; for active skills, the icon then flies into a slot
 * of SkillIconPanel. Two static references exist: show fills instance2 from the skill-list reply,
 * and checkSkill fills instance from a scheme list. Creators set the skill fields right after
 * UICreate.create, and Start reads them when it builds the layout. GlobalVar.isDramaing stays true
 * from Start until destroy.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class SkillTipsPopup : MonoBehaviour
{
    private static SkillTipsPopup instance;
    private static SkillTipsPopup instance2;
    SkillItem skillItem;
    GameObject obj;
    object config;
    int skillId;
    int index;
    int skillId2;
    int index2;
    /// <summary>
    /// True when the new skill's position in the incoming scheme differs from the empty slot it
    /// fills, so check must also record a swap.
    /// </summary>
    bool isChange = false;

    void Start()
    {
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = new Vector3(0, 0, -300);
        if (config == null)
            config = ConfigManager.getInstance().getMiniJson("player_skill");
        var box = NGUITools.AddWidgetCollider(this.gameObject);
        box.center = new Vector3(0, 0, 0);
		box.size = new Vector3(MainWinUtil.fullScreenWidth,MainWinUtil.fullScreenHeight,0);

        UISprite spr;
        // While at most one popup exists, this one gets the half-transparent full-screen backdrop
        // and panel depth 50. With both present, it draws at 60 with no backdrop, on top of the
        // other.
        if (instance == null || instance2 == null)
        {
            spr = UICreate.createUISprite(this.gameObject, "black_bg", 0, 0);
            spr.SetDimensions((int)MainWinUtil.fullScreenWidth,(int)MainWinUtil.fullScreenHeight);
            spr.alpha = 0.5f;
            this.gameObject.AddComponent<UIPanel>().depth = 50;
        }
        else this.gameObject.AddComponent<UIPanel>().depth = 60;

        spr = UICreate.createUISprite(this.gameObject, "defaultBaseboard0", 0, 15);
        spr.depth = 11;
        spr.SetDimensions(424, 313);

        spr = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 15);
        spr.depth = 11;
        spr.SetDimensions(370, 266);

        spr = UICreate.createUISprite(this.gameObject, "defaultBaseboard6", 0, 37);
        spr.depth = 11;
        spr.SetDimensions(286, 129);

        spr = UICreate.createUISprite(this.gameObject, "titleBg1", 0, 123);
        spr.depth = 11;
        spr.SetDimensions(285, 30);

        obj = UICreate.createGameObject(this.gameObject, 0, 51);
        skillItem = UICreate.create<SkillItem>(obj, 0, 0, 0);
        skillItem.depth = 12;
        skillItem.skillID = skillId;
        skillItem.onClick = onClick;

        skillItem.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        skillItem.gameObject.AddComponent<UIPanel>().depth = this.gameObject.GetComponent<UIPanel>().depth + 1;
        skillItem.gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        // The icon panel renders from a fixed queue of 4000 plus ten times the popup depth, which
        // is 4500 at depth 50.
        skillItem.gameObject.GetComponent<UIPanel>().startingRenderQueue = 4000 + this.gameObject.GetComponent<UIPanel>().depth * 10;

        UICreate.createEffect(obj, UrlManager.ModelPath("GUI_newSkillActivation", "effects"));

        UILabel lblTips = UICreate.createNormalLabel(this.gameObject, LanUtil.getValue(110370), -51, 132, 200, 30);
        lblTips.depth = 12;

        UILabel lblName = UICreate.createNormalLabel(this.gameObject, JsonUtil.getString(config, skillId + ".name"));
        lblName.fontSize = 25;
        lblName.depth = 12;
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, -12, 0);
        lblName.effectStyle = UILabel.Effect.Outline;
        lblName.applyGradient = true;
        lblName.gradientBottom = Color.yellow;

        UILabel lblDesc = UICreate.createNormalLabel(this.gameObject, JsonUtil.getString(config, skillId + ".desc"), -162, -40, 350, 100);
        lblDesc.spacingY = 3;
        lblDesc.depth = 12;

        GlobalVar.isDramaing = true;
        base.Invoke("setBox", 0.5f);
    }

    /// <summary>
    /// Half a second after Start, the icon's collider is widened to 1500 by 1000, so a click almost
    /// anywhere triggers onClick.
    /// </summary>
    void setBox()
    {
        skillItem.GetComponent<BoxCollider>().center = new Vector3(0, -78, 0);
        skillItem.GetComponent<BoxCollider>().size = new Vector3(1500, 1000, 0);
    }

    /// <summary>
    /// Passive skills just close the popup. Active ones move the icon holder under child index of
    /// SkillIconPanel's content and tween it to local zero over one second. The popup is parked at
    /// y 2000, and check polls every 0.1 s starting after 1 s.
    /// </summary>
    void onClick(GameObject g)
    {
        if (SkillUtil.isPassive(skillId))
        {
            destroy();
        }
        else
        {
            obj.transform.parent = SkillIconPanel.getInstance().content.transform.GetChild(index);
            iTween.MoveTo(obj, iTween.Hash("position", Vector3.zero, "time", 1, "islocal", true));
            this.transform.localPosition = new Vector3(0, 2000, 0);
            base.InvokeRepeating("check", 1f, 0.1f);
        }
    }

    /// <summary>
    /// Acts only once the tween lands exactly at zero, then hides the holder's second child. With
    /// isChange, it records the new slot and the swap, then refreshes the icons at 0.5 s and closes
    /// at 0.6 s; otherwise it refreshes and closes at once.
    /// </summary>
    void check()
    {
        if (obj.transform.localPosition == Vector3.zero)
        {
            obj.transform.GetChild(1).gameObject.SetActive(false);
            if (isChange)
            {
                SkillDataCenter.UpdateSchemeSkill(index, skillId2);
                SkillDataCenter.InterchangeSkill(index, index2);
                base.CancelInvoke("check");
                base.Invoke("setIcon", 0.5f);
                base.Invoke("destroy", 0.6f);
            }
            else
            {
                setIcon();
                destroy();
            }
        }
    }

    void setIcon()
    {
        SkillIconPanel.getInstance().setSkillData(SkillDataCenter.skillIDList);
    }

    /// <summary>
    /// Clearing both static references lets show and checkSkill create fresh popups afterwards.
    /// </summary>
    void destroy()
    {
        GlobalVar.isDramaing = false;
        Destroy(obj);
        Destroy(gameObject);
        instance = null;
        instance2 = null;
    }

    /// <summary>
    /// Slots 1 to 4 are scanned, so skill_list needs at least five entries, and slot 0 is never
    /// examined. The first incoming skill missing from skillIDList goes to the instance popup, and
    /// skillId2 gets the ID currently in that slot. The second loop picks the first empty current
    /// slot: a new skill at incoming slot 3 with current slot 2 empty gives index 2, index2 3 and
    /// isChange true.
    /// </summary>
    public static void checkSkill(List<int> skill_list)
    {
        int i = 1;
        for (; i < 5; i++)
        {
            if (skill_list[i] != 0 && SkillDataCenter.skillIDList.IndexOf(skill_list[i]) == -1)
            {
                if (instance == null) instance = UICreate.create<SkillTipsPopup>(DataUtils.getMainUIGo, 0, 0, 0);
                instance.skillId = skill_list[i];
                instance.skillId2 = SkillDataCenter.skillIDList[i];
                break;
            }
        }
        for (i = 1; i < 5; i++)
        {
            if (SkillDataCenter.skillIDList[i] == 0 && instance != null)
            {
                instance.index = i;
                instance.index2 = skill_list.IndexOf(instance.skillId);
                instance.isChange = instance.index != instance.index2;
                break;
            }
        }

        if(i==5) //if go here,that means there is no new skill.
        {
            SkillDataCenter.UpdateSchemeSkill(skill_list);
            SkillIconPanel.getInstance().setSkillData(skill_list);
        }
    }

    /// <summary>
    /// Skills without a desc entry in player_skill get no popup, and neither does the scene whose
    /// ID is 60100. Otherwise an existing instance2 is reused or a new one is created, and its
    /// config and skill ID are set.
    /// </summary>
    public static void show(int id)
    {
        object temp_config = ConfigManager.getInstance().getMiniJson("player_skill");
        if (JsonUtil.getMiniObject(temp_config, id + ".desc") == null) return;
        if (MapConfig.currSceneId == "60100") return;

        if (instance2 == null)
        {
            instance2 = UICreate.create<SkillTipsPopup>(DataUtils.getMainUIGo, 0, 0, 0);
        }
        instance2.config = temp_config;
        instance2.skillId = id;
    }
}
