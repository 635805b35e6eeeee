/*
 * Shows background resource download progress, with pause and reward controls. OnStart builds the
 * UI and registers the mediator, which relays reward state and refresh requests into rInfo and
 * refreshState. A frame timer moves the bar and the speed text from UpdateResourceBackground's
 * progress. A time callback computes the speed from the change in downloaded size, and both
 * callbacks stop once progress reaches 100. destroy unregisters the mediator and both callbacks,
 * then sends the reward-state notification again.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;


public class UpdateReBgWindow : Window
{
    private ProgressBar bar;
    private Button pauseBtn;
    private Button rewardBtn;
    private List<LockImage> rewardList;

    private Dictionary<string, System.Object> config;

    private UpdateReBgMediaor mediaor;
    
    /// <summary>
    /// Set by rInfo. The reward button is enabled only when this is true and the download has
    /// finished.
    /// </summary>
    private bool isCanReward;
    /// <summary>
    /// downSpeed is the size difference between two onTime calls; currentLoaderSize keeps the size
    /// from the previous call.
    /// </summary>
    private int downSpeed = 0;
    private float currentLoaderSize = 0;
    private UISprite bg1;
	private UISprite bg3;
	private SimpleBg bg2;
	private UILabel proText;
    private UILabel tipText;

    public UpdateReBgWindow() : base()
    {

    }

    protected override void OnStart()
    {
        setSize(978, 510);
        initUI();

        mediaor = new UpdateReBgMediaor(this);
        AppFacade.getInstance().RegisterMediator(mediaor);
    }
    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        base.closeBtn.setLocation(876, -12);
        // Hides the base window background, because initUI draws its own bg1, bg2 and bg3.
        if (base.bg != null) base.bg.gameObject.SetActive(false);
    }
    protected void initUI()
    {
        pauseBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        pauseBtn.FontSize = 22;
        pauseBtn.setLocation(792, -414, -10);
        pauseBtn.setSize(105, 50);
        pauseBtn.name = "pauseBtn";
        pauseBtn.setDepth(1);
		pauseBtn.onClick = onPauseClickHandler;

		if (bar == null)
		{
			bar = UICreate.createProgressBar(content);
			bar.setSize(600, 30);
			bar.setMax(100);
			bar.setValue(0);
			bar.setText("");
			bar.styleName = "ProgressBarGreen";
			bar.setLocation(125, -350);
			bar.setDepth(1);
		}

        // This runs before the reward button and labels exist. isCanReward is still false at this
        // point, so the reward button branch is not reached, and the null checks cover the labels.
        refreshState();

        bg1 = UICreate.createUISprite(gameObject, "defaultBaseboard0", 485, -315);
        bg1.SetDimensions(810, 500);
        bg1.name = "bg1";
        bg1.depth = 0;

        bg3 = UICreate.createUISprite(gameObject, "defaultBaseboard6", 420, -491);
        bg3.SetDimensions(588, 96);

        bg2 = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("newbie/updateResource_bg.jpg"), 485, -229, 0, 0, 0);
        bg2.depth = 0;
        bg2.name = "bg2";

        config = ConfigManager.getInstance().getMiniJson("updateResourceReward");

        rewardList = new List<LockImage>();
        // Without reward config nothing below runs: no reward button, no labels, no timers and no
        // reward-state request.
        if(config==null)return;
        int j = 0;
        ToolVO vo = null;
        foreach(KeyValuePair<string,System.Object> i in config)
        {
            vo=MoreUtil.getVoById(i.Key);
            // The count and bind of each reward are read from the same config under the keys
            // id.count and id.bind.
            vo.counts = JsonUtil.getInt(config, i.Key + ".count");
            vo.bind = JsonUtil.getInt(config, i.Key + ".bind");
            // Each reward cell sits 96 units to the right of the previous one; for example, the
            // third entry (j = 2) is at x = 372.
            UISlicedSprite img = UICreate.createImageGrid(content, 180 + j * 96, -441);
            img.depth = 1;
            img.name = "grid"+j;

            GameObject imgRender = new GameObject();
            LockImage img1 = imgRender.AddComponent<LockImage>();
            imgRender.name = "equipImage";
            imgRender.layer = content.layer;
            imgRender.transform.parent = content.transform;
            img1.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            img1.setLocation(180 + j * 96, -441, -0.1f);
            img1.cellType = CellType.Cell_Prop;
            rewardList.Add(img1);
            img1.Value = vo;
            img1.setPackImageDepth(2);

            j++;
        }

        rewardBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        rewardBtn.FontSize = 22;
        rewardBtn.setSize(105, 50);
        rewardBtn.setLocation(792, -468, -10);
        rewardBtn.name = "rewardBtn";
        rewardBtn.setDepth(1);
        rewardBtn.setText(LanUtil.getValue("105019"));
        rewardBtn.onClick = onRewardClickHandler;
        rewardBtn.enable = false;

        proText = UICreate.createLabel(gameObject, "", 380, -428, 100, 30, 20);
        proText.name = "proText";
        proText.effectStyle = UILabel.Effect.None;
        proText.effectDistance = new UnityEngine.Vector2(1f, 1f);
        proText.pivot = UIWidget.Pivot.Left;
        proText.alignment = NGUIText.Alignment.Left;
        proText.depth = 1;
        proText.color = new UnityEngine.Color(21f / 255f, 84f / 255f, 21f / 255f, 1);
        proText.text = LanUtil.getValue("105020");
        proText.transform.localPosition = new Vector3(540, -428, 0);

        tipText = UICreate.createLabel(gameObject, "", 380, -428, 100, 30, 20);
        tipText.name = "tipText";
        tipText.effectStyle = UILabel.Effect.None;
        tipText.effectDistance = new UnityEngine.Vector2(1f, 1f);
        tipText.pivot = UIWidget.Pivot.Left;
        tipText.alignment = NGUIText.Alignment.Left;
        tipText.depth = 1;
        tipText.color = new UnityEngine.Color(21f / 255f, 84f / 255f, 21f / 255f, 1);
        tipText.text = LanUtil.getValue(105030);
        tipText.transform.localPosition = new Vector3(165, -428, 0);

        FrameTimerManager.getInstance("default").add(5, 0, onFrame);

        TimeManager.add(onTime);

        // Requests the reward state. The mediator routes rResourceRewardState notifications to
        // rInfo.
        AppFacade.getInstance().SendNotification("sResourceRewardState");
    }

    private void onTime()
    {
        downSpeed = (int)(UpdateResourceBackground.currentSize - currentLoaderSize);
        currentLoaderSize = UpdateResourceBackground.currentSize;
    }

    private void onRewardClickHandler(GameObject go)
    {
        // The button is disabled before sending, so a further click cannot request the reward
        // again while it shows the waiting text.
        rewardBtn.enable = false;
        if (rewardBtn != null) rewardBtn.setText(LanUtil.getValue(100354));
        AppFacade.getInstance().SendNotification("sResourceRewardGet");
    }
    private void onPauseClickHandler(GameObject go)
    {
        // The button toggles between pausing while downloading and resuming otherwise, then
        // refreshState relabels it.
        if (AutoUpdateUtil.isUpdatingBg)
        {
            UpdateResourceBackground.pauseToUpdate();
        }
        else
        {
			UpdateResourceBackground.continueToUpdate(true);
        }
        refreshState();
    }
    public void refreshState()
    {
        if (pauseBtn == null) return;
        // Once the download has finished, pause is disabled and the bar is fixed at 100. The
        // reward button is enabled if rInfo reported state 1; otherwise the tip label is hidden.
        if (AutoUpdateUtil.isUpdatingBgOver)
        {
            pauseBtn.enable = false;
            pauseBtn.setText(LanUtil.getValue("105021"));
            if (isCanReward) rewardBtn.enable = true;
            else
            {
                if (tipText != null) tipText.gameObject.SetActive(false);
            }
            bar.setValue(100);
        }
        else
        {
            pauseBtn.enable = true;
            if (AutoUpdateUtil.isUpdatingBg)
            {
				pauseBtn.setText(LanUtil.getValue("105022"));
            }
            else
            {
                pauseBtn.setText(LanUtil.getValue("105023"));
            }
            if (proText != null) proText.gameObject.SetActive(!AutoUpdateUtil.isUpdatingBgOver);
        }
    }

    public void rInfo(int state)
    {
        isCanReward = state == 1;
        // Only state 1 counts as claimable, and the download must also be finished. If the state
        // arrives first, refreshState enables the button later.
        if (rewardBtn != null) rewardBtn.enable = state == 1 && AutoUpdateUtil.isUpdatingBgOver;
    }

    private void onFrame()
    {
        bar.setValue((int)UpdateResourceBackground.currentProgress);
        bar.setText("");
		// At exactly 100 the speed is set to zero and both callbacks are removed, so the bar and
		// speed updates end here.
		if (UpdateResourceBackground.currentProgress == 100)
		{
			downSpeed = 0;
			refreshState();
			FrameTimerManager.getInstance("default").remove(onFrame);
            TimeManager.remove(onTime);
		}
		// The displayed percentage is capped at 100; for example, progress 104.5 shows 100% and
		// progress 57.8 shows 57%.
		proText.text = LanUtil.getValue(110474) +
            downSpeed + "KB/S (" + (UpdateResourceBackground.currentProgress > 100 ? 100 : (int)UpdateResourceBackground.currentProgress) + "%)";
    }

    public override void destroy()
    {
        base.destroy();
        AppFacade.getInstance().RemoveMediator(UpdateReBgMediaor.NAME);
        FrameTimerManager.getInstance("default").remove(onFrame);
        TimeManager.remove(onTime);
        AppFacade.getInstance().SendNotification("sResourceRewardState");
    }
}
