/*
 * Skill icon button with a background, an icon and a cooldown overlay. Start creates the
 * background, icon and collider, then applies any skillID and depth set beforehand; before Start,
 * SetSkillID and the depth setter only store values. SetCDTime starts a cooldown: the item becomes
 * unusable and a red-tinted filled mask and countdown appear. CDTimer, polled by the default
 * FrameTimerManager, shrinks the mask against real time and, at the end, marks the skill usable in
 * SkillDataCenter. Gray and IsAttacking tint the icon but leave the color alone during a cooldown.
 */
using UnityEngine;

public class SkillItem : NewBieButton
{
    public UIEventListener listener;
    public BoxCollider box;
    public GameObject collision;
    public int index = 0;
    /// <summary>
    /// The background uses this depth and the icon uses depth+1. The cooldown mask and its label
    /// take depth+10 and depth+11 when they are created.
    /// </summary>
    private int _depth = 1;
    public int skillID = -1;
    public string skillBgName = "itemBg";       //技能图标背景图
    public int skillSize = 0;
    protected UIAtlasSimpleBg skill;
    protected UIAtlasSimpleBg bg;
    public bool isScale = false;
    private bool isGray = false;
    private bool isAttacking = false;
    public UIEventListener.VoidDelegate onClick = null;
    public VoidCallback onFinishInit = null;   

    private float cdTime;
    private float deadline;
    private UISprite grayMask;
    private UILabel lblTimer;
    private bool mt;
    public bool canUse
    {
        get { return mt; }
        set { mt = value; }
    }


    public int depth
    {
        get
        {
            return _depth;
        }
        set
        {
            _depth = value;
            // Before Start there are no widgets, so Start assigns depth again to apply it.
            if (skill != null)
            {
                if (bg != null)
                {
                    bg.depth = value;
                }
                skill.depth = value + 1;
            }
        }
    }

    void Start()
    {
        if (skillBgName != null)
        {
            bg = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 0, 1, 1, 1, 0);
            bg.name = "bg";
            bg.Url = UrlManager.ModuleAtlasPath("toolIcon", skillBgName, "uiatlas");
        }     
        skill = UICreate.createUIAtlasSimpleBg(this.gameObject, "");
        if (skillSize != 0) skill.setSize(skillSize, skillSize);
        box = this.gameObject.AddComponent<BoxCollider>();
        // Slot 0 gets a larger hit area, 140, than the other slots, 87.
        if (index == 0) box.size = (new Vector3(140, 140));
        else box.size = (new Vector3(87, 87));
        listener = UIEventListener.Get(this.gameObject);
        listener.onPress = OnSkillPress;
        
        if (skillID > 0) SetSkillID(skillID);
        depth = _depth;
        if(onFinishInit != null)onFinishInit();
    }

    void OnSkillPress(GameObject go, bool state)
    {
        // onClick fires on press down, not on release.
        if (state && onClick != null) onClick(go);
        if (isScale) go.transform.localScale = Vector3.one * (state ? 1.1f : 1);
    }

    public void SetSkillID(int skillID)
    {
        if (skill != null)
        {
            this.gameObject.name = skillID.ToString();
            if (skillID > 0)
            {
                // Another skill put into a slot still cooling down ends the old skill's cooldown,
                // as clearing the slot does below.
                if (!canUse && grayMask != null && skillID != this.skillID)
                {
                    SkillDataCenter.SkillCool(this.skillID, false);
                    FrameTimerManager.getInstance("default").remove(CDTimer);
                    grayMask.gameObject.SetActive(false);
                }
                canUse = true;
                skill.Url = UrlManager.ModuleAtlasPath("toolIcon", skillID.ToString(), "uiatlas");
                skill.gameObject.name = skillID.ToString();
            }
            else
            {
                // Clearing a slot during a cooldown ends that cooldown: the old skill is marked
                // usable, the timer stops and the mask hides.
                if (!canUse && grayMask != null)
                {
                    SkillDataCenter.SkillCool(this.skillID, false);
                    FrameTimerManager.getInstance("default").remove(CDTimer);
                    grayMask.gameObject.SetActive(false);
                }
                isGray = false;
                skill.color = Color.white;
                skill.Unload();
                skill.gameObject.name = index.ToString();
            }
        }
        // Stored even before Start, which applies it.
        this.skillID = skillID;
    }

    public bool Gray
    {
        get
        {
            return isGray;
        }
        set
        {
            if (isGray == value) return;
            isGray = value;
            // During a cooldown the color is left alone; CDTimer applies the gray tint when the
            // cooldown ends.
            if (canUse) skill.color = value ? Color.gray : Color.white;
        }
    }

    public bool IsAttacking
    {
        set
        {
            // Ignored while Gray is set, so attack state can't clear that tint. Turning it off
            // always restores white; turning it on grays the icon only when usable.
            if (isAttacking == value || isGray) return;
            isAttacking = value;
            if (!value || canUse) skill.color = value ? Color.gray : Color.white;
        }
        get
        {
            return isAttacking;
        }
    }
    
    public void SetCDTime(float cdTime)
    {
        IsAttacking = false;
        canUse = false;
        this.cdTime = cdTime;
        // The deadline uses real time, so the countdown doesn't depend on how often CDTimer runs
        // or on Time.timeScale.
        deadline = Time.realtimeSinceStartup + cdTime;
        FrameTimerManager.getInstance("default").add(1, 0, CDTimer, null);
        // Must come before lblTimer is used, because the first call creates the label.
        ShowGrayMask(true);
        lblTimer.text = "" + (int)cdTime;
    }

    private void ShowGrayMask(bool isShow)
    {
        // The first call creates the mask and label. Later calls reset the fill to full, clear the
        // text, and show or hide the mask.
        if (grayMask == null && isShow)
        {
            grayMask = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("toolIcon", "activeSkillBg", "uiatlas"));
            grayMask.SetDimensions(86, 86);
            grayMask.color = new Color(0.1f, 0, 0);
            grayMask.type = UISprite.Type.Filled;
            grayMask.depth = depth + 10;
            lblTimer = UICreate.createLabel(grayMask.gameObject, "", 0, 0, 100, 30, 20);
            lblTimer.depth = depth + 11;
            lblTimer.color = Color.red;
            lblTimer.pivot = UIWidget.Pivot.Center;
            lblTimer.transform.localPosition = Vector3.zero;
        }
        else if(grayMask != null)
        {
            lblTimer.text = "";
            grayMask.fillAmount = 1;
            grayMask.gameObject.SetActive(isShow);
        }
    }

    public void CDTimer()
    {
        float realDelta = deadline - Time.realtimeSinceStartup;
        // Fraction of the cooldown left. With cdTime 10 and 3.2 seconds left, the fill is 0.32 and
        // the label shows 4, rounded up. The cooldown ends once the deadline has passed and the
        // fraction goes negative.
        float delta = realDelta / cdTime;
        lblTimer.text = Mathf.CeilToInt(realDelta) + "";
        grayMask.fillAmount = delta;
        if (delta < 0)
        {
            canUse = true;
            SkillDataCenter.SkillCool(skillID, false);
            FrameTimerManager.getInstance("default").remove(CDTimer);
            grayMask.gameObject.SetActive(false);
            // Restores a tint that Gray or IsAttacking could not apply during the cooldown.
            if (Gray || IsAttacking) skill.color = Color.gray;
        }
    }
    private void onLongPress(bool isLongPress)
    {
        if (isLongPress)
        {
            OnHook();
            FrameTimerManager.getInstance("default").add(5, 0, OnHook, null);
        }
        else FrameTimerManager.getInstance("default").remove(OnHook);
    }
    private void OnHook()
    {
        if(onClick != null) onClick(this.gameObject);
    }

    void OnDestroy()
    {
        // Stops the timer so it doesn't call into a destroyed item.
        FrameTimerManager.getInstance("default").remove(CDTimer);
        if (skill != null)
        {
            skill.Clean();
            skill = null;
        }
        if (bg != null)
        {
            bg.Clean();
            bg = null;
        }
    }

    void OnTriggerEnter(Collider collisionInfo)
    {
        // collision holds the last object overlapping this collider and is cleared on exit.
        collision = collisionInfo.gameObject;
    }

    void OnTriggerStay(Collider collisionInfo)
    {
        collision = collisionInfo.gameObject;
    }

    void OnTriggerExit(Collider collisionInfo)
    {
        collision = null;
    }

    public override int width
    {
        get
        {
            // Needs Start to have created the icon.
            return skill.width;
        }
    }
    public override int height
    {
        get
        {
            return skill.height;
        }
    }
    public override GameObject owner
    {
        get
        {
            return this.gameObject;
        }
    }

    public void EnableBtn(bool enable)
    {
        // Has no effect before Start.
        if (skill != null)
        {
            skill.color = enable ? Color.white : Color.gray;
            canUse = enable;
        }
    }
}
