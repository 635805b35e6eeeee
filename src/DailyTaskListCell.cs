/*
 * Builds and fills one row of the daily task list. createChildren lays out the row's widgets once:
 * background, side figures, icon, title, progress label, reward image, a go-forward arrow and a
 * claim button. setData then refills them for each DailyTaskVO. It looks up the task's config in
 * DailyTaskUtil by id, writes the progress text, picks the reward keyed by the target value and
 * derives buttonState, which UpdateButtonState and SetCellGray then render. Clicking the arrow
 * sends LJumpOtherWindowFromDailyTask, which DailyTaskMediator routes to the window; the claim
 * button sends SGetDailyTaskReward only in the claimable state. createChildren must run before
 * setData.
 */
using UnityEngine;
using AssemblyCSharp;
public class DailyTaskListCell : DragListCell
{
    /// <summary>
    /// Row state derived in setData: 0 in progress, 1 reward claimable, 2 over with no reward
    /// pending; both click handlers and UpdateButtonState branch on it.
    /// </summary>
    private int buttonState = 0;
    public int index = 0;
    private UISprite bgSprite;
    private UIAtlasSimpleBg iconBgSprite;
    private UIAtlasSimpleBg iconSprite;
    private UIAtlasSimpleBg leftBgSprite;
    private UIAtlasSimpleBg rightSprite;
    private UIAtlasSimpleBg titleBg;
    private UILabel titleLabel;
    private UILabel conditionLabel;
    private ToolImage itemImage;
    private Button button;
    private UIAtlasSimpleBg goforward;
    /// <summary>
    /// Task shown by this row, set in setData; the click handlers read its id, so they rely on
    /// setData having run first.
    /// </summary>
    private DailyTaskVO vo;
    protected override void createChildren()
    {
        base.createChildren();


        this.bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard6", 0, 0);
        this.bgSprite.name = "BgSprite";
        this.bgSprite.SetDimensions(910, 120);

        // The mirrored figures at x = 422 and x = -422 sit near the two ends of the 910-wide
        // background, drawn half transparent.
        this.rightSprite = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("pet", "rightFigure", "uiatlas"),
            422, 0, 62, 112, 0);
        this.rightSprite.alpha = 0.5f;

        this.leftBgSprite = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("pet", "leftFigure", "uiatlas"),
            -422, 0, 62, 112, 0);
        this.leftBgSprite.alpha = 0.5f;

        this.titleLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        this.titleLabel.name = "NameLabel";
        this.titleLabel.depth = 4;
        this.titleLabel.fontSize = 18;
        // Replaces the depth of 4 set above, putting the title one above the next free depth so it
        // stays over the widgets created so far.
        titleLabel.depth = NGUITools.CalculateNextDepth(this.gameObject) + 1;
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.color = new Color32(246, 226, 177, 255);
        titleLabel.transform.localPosition = new Vector3(-360, -29);
        titleLabel.effectStyle = UILabel.Effect.Outline;
        titleLabel.effectColor = new Color32(50, 32, 26, 255);

        // Fixed depths 1, 2 and 3 stack the icon background, the icon made in setData and the
        // title band, so the title label draws on top of all three.
        this.iconBgSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("activityIcon", "welfare_icon_bg", "uiatlas"), -360, 1, 1, 1, 0);
        iconBgSprite.depth = 1;

        this.titleBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("activityIcon", "bg1", "uiatlas"),
            -360, -28, 68, 28, 0);
        this.titleBg.depth = 3;

        this.conditionLabel = UICreate.createYellowLabel1(this.gameObject, "", 0, 0, 100, 30, 20);
        this.conditionLabel.name = "ConditionLabel";
        this.conditionLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
        // ResizeFreely lets the progress text grow to fit its content; with the Center pivot it
        // stays centred at x = -175.
        this.conditionLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
        this.conditionLabel.pivot = UIWidget.Pivot.Center;
        this.conditionLabel.fontSize = 20;
        this.conditionLabel.transform.localPosition = new Vector3(-175, 0);

        goforward = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("pet", "goForward", "uiatlas"),
            0, 0, 1, 1, 0);
        goforward.depth = NGUITools.CalculateNextDepth(gameObject);
        // NGUI only delivers clicks to objects with a collider, so this 100x35 box is what makes
        // the arrow clickable.
        BoxCollider wBox3 = goforward.gameObject.AddComponent<BoxCollider>();
        wBox3.size = new Vector2(100, 35);
        UIEventListener.Get(this.goforward.gameObject).onClick = (GameObject go) =>
        {
            // vo.id travels boxed as the notification body; DailyTaskMediator casts it back with
            // (int).
            AppFacade.getInstance().SendNotification("LJumpOtherWindowFromDailyTask", vo.id);
        };

        this.itemImage = UICreate.create<ToolImage>(gameObject);
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.cellType = CellType.Cell_Prop;
        itemImage.name = "ItemImage";
        itemImage.setPackImageDepth(NGUITools.CalculateNextDepth(this.gameObject));
        itemImage.transform.localPosition = new Vector3(190, 0);

        this.button = UICreate.createButton(gameObject, "Button", 350, 0, 125, 60, 24);
        // The claim only fires in state 1; in states 0 and 2 UpdateButtonState also disables the
        // button.
        this.button.onClick = (GameObject go) =>
        {
            //添加奖励领取接口
            if (this.buttonState == 1)
                AppFacade.getInstance().SendNotification("SGetDailyTaskReward", vo.id);
        };
        this.button.setSize(125, 60);
        this.button.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
        // This caption matches states 0 and 1; setData replaces it through UpdateButtonState.
        this.button.setText(LanUtil.getValue("102501"));
    }
    /// <summary>
    /// Unloads the atlas textures of the left figure and the icon background; each null check lets
    /// it run when a sprite or its atlas is missing.
    /// </summary>
    public void dispose()
    {
        if (leftBgSprite != null && leftBgSprite.atlas != null && leftBgSprite.atlas.texture != null)
            Resources.UnloadAsset(leftBgSprite.atlas.texture);

        if (iconBgSprite != null && iconBgSprite.atlas != null && iconBgSprite.atlas.texture != null)
            Resources.UnloadAsset(iconBgSprite.atlas.texture);
    }
    /// <summary>
    /// Calls Clean on the item image, both side figures and the button, and drops the references to
    /// labels and sprites; because titleLabel is then null, setData cannot run on this row
    /// afterwards.
    /// </summary>
    public override void clean()
    {
        base.clean();

        if (bgSprite != null)
        {
            bgSprite = null;
        }
        titleLabel = null;
        iconSprite = null;
        conditionLabel = null;
        if (this.itemImage != null)
        {
            this.itemImage.Clean();
            this.itemImage = null;
        }

        if (this.leftBgSprite != null)
        {
            this.leftBgSprite.Clean();
            this.leftBgSprite = null;
        }

        if (this.rightSprite != null)
        {
            this.rightSprite.Clean();
            this.rightSprite = null;
        }

        if (this.button != null)
        {
            this.button.Clean();
            this.button = null;
        }
    }

    /**
     * 领取奖励
     */
    public void OnButtonClick(GameObject obj)
    {
        // Same dispatch as the two click handlers, in one place: state 0 jumps to the task's
        // window, state 1 claims the reward, state 2 does nothing.
        if (buttonState == 0)
        {
            AppFacade.getInstance().SendNotification("LJumpOtherWindowFromDailyTask", vo.id);
        }
        else if (buttonState == 1)
        {
            //添加奖励领取接口
            AppFacade.getInstance().SendNotification("SGetDailyTaskReward", vo.id);
        }
    }


    protected override void setData(object data)
    {
        base.setData(data);

        // The cast yields null for any other type and the id lookup below then throws, so data
        // must be a DailyTaskVO.
        this.vo = data as DailyTaskVO;

        // taskDict is keyed by the id as a string, so every task id must appear in the dailyTask
        // config or the indexer throws KeyNotFoundException.
        DailyTaskConfigObject cfg = DailyTaskUtil.GetInstance().taskDict[vo.id.ToString()];

        this.titleLabel.text = cfg.title;

        // Sizes the title band to the rendered text plus 35 px of padding, e.g. a title printed 80
        // px wide gives a 115 px band; printedSize is read only after the text is set.
        this.titleBg.width = (int)this.titleLabel.printedSize.x + 35;

        // The icon is created on the first fill only; later fills of a reused row just swap its
        // atlas Url.
        if (iconSprite == null)
        {
            this.iconSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("activityIcon", cfg.src, "uiatlas"), -360, 7, 1, 1, 0);
            this.iconSprite.depth = 2;
        }
        else
            this.iconSprite.Url = UrlManager.ModuleAtlasPath("activityIcon", cfg.src, "uiatlas");

        // Tasks 1 and 2 show only their description, with no progress count.
        if (this.vo.id == 1 || this.vo.id == 2)
        {
            FontConfig.changeNumLabel(conditionLabel, string.Format("{0}", cfg.des), 20);
        }
        else
        {
            int resultValue = 0;
            string color = "[ff0000]";
            // Progress is capped at the target and turns green once reached: curr_value 7 with
            // value 5 shows a green 5/5, while curr_value 3 shows a red 3/5.
            if (this.vo.curr_value >= this.vo.value)
            {
                resultValue = this.vo.value;
                color = "[279A38]";
            }
            else
            {
                resultValue = this.vo.curr_value;
                color = "[ff0000]";
            }
            // The [rrggbb] tag colours the count and [-] ends that colour; task 28 takes its
            // trailing text from key 102004, all others from 102005.
            if (this.vo.id == 28)
                FontConfig.changeNumLabel(this.conditionLabel, string.Format("{0} {1}{2}/{3} {4}[-]", cfg.des, color, resultValue, this.vo.value, LanUtil.getValue(102004)), 20);
            else
                FontConfig.changeNumLabel(this.conditionLabel, string.Format("{0} {1}{2}/{3} {4}[-]", cfg.des, color, resultValue, this.vo.value, LanUtil.getValue(102005)), 20);
        }


        // Rewards are keyed by the target value as a string, so value 5 selects entry "5"; with no
        // match the image keeps whatever it showed before.
        if (cfg.rewardDict.ContainsKey(this.vo.value.ToString()))
            this.itemImage.Value = cfg.rewardDict[this.vo.value.ToString()];

        // The order of checks matters: a task that is over but still has a reward pending falls
        // through to state 1 and stays claimable.
        if (this.vo.is_over != 0 && this.vo.has_reward == 0)
        {
            this.buttonState = 2;
        }
        else if (this.vo.has_reward != 0)
        {
            this.buttonState = 1;
        }
        else
        {
            this.buttonState = 0;
        }
        this.UpdateButtonState();
        // Only state 2 is greyed out, using the same condition as the first branch above.
        if (this.vo.is_over != 0 && this.vo.has_reward == 0)
        {
            this.SetCellGray(true);
        }
        else
        {
            this.SetCellGray(false);
        }
    }

    /// <summary>
    /// Only state 1 enables the button; state 2 also switches the caption to key 102502, and any
    /// other value leaves the button unchanged.
    /// </summary>
    private void UpdateButtonState()
    {
        switch (this.buttonState)
        {
            case 0:
                {
                    this.button.setText(LanUtil.getValue("102501"));
                    this.button.enable = false;
                }
                break;
            case 1:
                {
                    this.button.setText(LanUtil.getValue("102501"));
                    this.button.enable = true;
                }
                break;
            case 2:
                {
                    this.button.setText(LanUtil.getValue("102502"));
                    this.button.enable = false;
                }
                break;
        }

    }

    /// <summary>
    /// Applies a fixed tint to the background, icon and icon background and greys the reward image,
    /// or restores white; iconSprite must exist, and setData creates it before calling this.
    /// </summary>
    private void SetCellGray(bool b)
    {
        if (b)
        {
            this.bgSprite.color = new Color32(0, 255, 255, 255);
            this.iconSprite.color = new Color32(0, 255, 255, 255);
            this.iconBgSprite.color = new Color32(0, 255, 255, 255);
            this.itemImage.setGray(true);
        }
        else
        {
            this.bgSprite.color = Color.white;
            this.iconSprite.color = Color.white;
            this.iconBgSprite.color = Color.white;
            this.itemImage.setGray(false);
        }
    }
}
