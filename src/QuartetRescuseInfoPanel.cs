/*
 * Shows a rescue-task panel: after the atlas loads, it builds a background, the scene name, a
 * countdown, a rescued/total counter and a key-count number image. The counter values live in
 * TaskUtil's static fields, which updateInfo reads. initUI clears TaskUtil.quartetRescueIDList,
 * replays any stored setData and then calls updateInfo. setData keeps only the first message but
 * restarts the countdown from each left_sec. stopTimer stops HookControl, removes the tick and
 * polls checkAtlas until bg has a texture.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

//四色营救 - 任务主界面
public class QuartetRescuseInfoPanel:MonoBehaviour
{
	/// <summary>
	/// Set by the constructor to the latest instance.
	/// </summary>
	public static QuartetRescuseInfoPanel instance;
	UISprite bg, num0;
    UILabel lblName, lblLeftTime, lblRescuse;
	NumberImage imgNum;
	private UIAtlas atlas;
	private Proto50400903 data;
	private List<Vector2> points = new List<Vector2>() { new Vector2(1581,2058),
										new Vector2(1826, 1423),
										new Vector2(2845,1147),
										new Vector2(4043,1510)};

	public QuartetRescuseInfoPanel() : base()
	{
		instance = this;
	}
	
    void Start()
	{
		// initUI is the load callback. Until it runs, every widget is null, which updateInfo and
		// onFresh check for.
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI);
	}

	private void initBg()
	{
		bg = UICreate.createUISprite(this.gameObject, "fuben_titile_bg", -5, 40, null, atlas);
		bg.SetDimensions(210, 276, 1);
		bg.depth = -1;

		UISprite titleBg = UICreate.createUISprite(this.gameObject, "titleBg4",0,153,null,null);
        titleBg.SetDimensions(200, 30);
        
		UICreate.createUISprite(this.gameObject, "seporate", 0, -44, null, atlas);
	}
	
	private void initUI(LoadParam param)
	{
		this.atlas = param.uiatlas;

		this.initBg();
		this.lblName = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		this.lblName.pivot = UIWidget.Pivot.Center;
		this.lblName.transform.localPosition = new Vector3(0, 153, 0);
		this.lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

		this.lblLeftTime = UICreate.createLabel(this.gameObject, LanUtil.getValue("102303"), -81, 79, 100, 30, 20);
		this.lblLeftTime.color = new Color(49 / 255f, 221 / 255f, 101 / 255f);

        // Shows 0 out of 5 until updateInfo writes the live counts.
        this.lblRescuse = UICreate.createLabel(this.gameObject, string.Format(LanUtil.getValue(112522), 0, 5), -81, 50, 100, 30, 20);
		this.lblRescuse.color = new Color(49 / 255f, 221 / 255f, 101 / 255f);

        UILabel lblText = UICreate.createLabel(this.gameObject, LanUtil.getValue(112517), -80, 20, 100, 30, 20);
        lblText.color = new Color(255 / 255f, 253 / 255f, 74 / 255f);

        this.imgNum = UICreate.create<NumberImage>(this.gameObject, 0, -16, 0);
        this.imgNum.prefix = "a";
        // The "a0" sprite sits at the same spot as imgNum and is shown only while the key count is
        // 0 or less.
        this.num0 = UICreate.createUISprite(this.gameObject,"a0",0,-16,null,MyUISettings.number);

        TaskUtil.quartetRescueIDList.Clear();

		if (this.data != null)
			this.setData(this.data);

        this.updateInfo();
    }
    
	//四色营救数据
    public void setData(Proto50400903 _data)
    {
		// Only the first message is stored. Later calls just refresh leftCount and the timer.
		if(this.data==null)
			this.data = _data;
		
        this.leftCount = _data.left_sec;
        // No tick is registered when the time is zero or negative.
        if (this.leftCount > 0)
            TimeManager.add(this.onFresh);
    }

    //更新营救Npc信息
    public void updateInfo()
    {
        if (this.imgNum != null)
            this.imgNum.setNum(TaskUtil.quartetRescueKeyNum, "");
        
        if (this.lblRescuse != null)
            this.lblRescuse.text = string.Format(LanUtil.getValue(112522), TaskUtil.quartetRescueCurNum, TaskUtil.quartetRescueTotalNum);

        // Like the widgets above, num0 exists only after initUI has run.
        if (this.num0 != null)
            this.num0.gameObject.SetActive(TaskUtil.quartetRescueKeyNum <= 0);
    }

	private void onClick(GameObject g)
	{
		AudioUtil.playClickBtnSound();
	}

	public void stopTimer()
	{
		HookControl.Instance.Stop();
		TimeManager.remove (onFresh);
		
		
		// Starts after 1 s and repeats every 0.5 s until checkAtlas hands FubenStarPanel's atlas
		// to bg.
		this.InvokeRepeating("checkAtlas", 1, 0.5f);
	}
	
	private void checkAtlas()
	{
		if(FubenStarPanel.instance != null && bg != null && (bg.atlas == null || bg.atlas.texture == null))
		{
			this.transform.localScale = Vector3.one;
			this.bg.atlas = FubenStarPanel.instance.atlas;
			CancelInvoke ();
		}
		else
		{
			// The panel shrinks to 1% scale while bg has no usable texture, hiding it without
			// deactivating it.
			if (this.bg == null || this.bg.atlas == null || this.bg.atlas.texture == null)
				this.transform.localScale = Vector3.one * 0.01f;
			else 
				this.transform.localScale = Vector3.one;
		}

	}
	
	public void startTimer()
	{
		if(this.leftCount > 0)
			TimeManager.add (onFresh);
	}
	
	private int leftCount;

	private void onFresh()
	{
		// While FubenCountDownPanel2 exists, the tick does nothing and leftCount holds.
		if (FubenCountDownPanel2.instance != null || this.bg == null)
			return;

		if(this.bg.atlas == null||this.bg.atlas.texture == null)
		{
			if(FubenStarPanel.instance != null)
			{
				this.bg.atlas = FubenStarPanel.instance.atlas;
				this.transform.localScale = Vector3.one;
			}
		}

		this.leftCount--;
		
		if(this.lblLeftTime == null)
			return;
		
		// 65 seconds shows as 1:05 and 70 as 1:10, each after the localized prefix.
		if (leftCount % 60 < 10)
            this.lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, "0" + leftCount % 60);
		else
            this.lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, leftCount % 60);

		if (leftCount <= 0)
		{
			TimeManager.remove (onFresh);
		}
	}


	
	void OnDestroy()
	{
		// The texture is unloaded only if initUI set the atlas, then the module resource is
		// released.
		if(this.atlas!=null)
			Resources.UnloadAsset (atlas.texture);
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
	}
	
}
