/*
 * Builds a dungeon battle panel once its UI atlas has loaded, showing the scene name, a time
 * countdown, a monster kill count and a kill-streak number. Server messages update the data
 * through setData, updateMonster and updateLianZhan. setData also registers onFresh with
 * TimeManager. Each tick lowers the count, redraws the time, pushes the remaining fraction to
 * FubenStarPanel, and restores sprite atlases from FubenStarPanel when their textures are gone.
 * stopTimer and startTimer pause and resume the ticks. The static instance gives other code access
 * to the live panel.
 */
using System;
using UnityEngine;
using AssemblyCSharp;


/// <summary>
/// 经验副本战斗界面
/// </summary>
public class ExpInfoPanel : MonoBehaviour {

    /// <summary>
    /// Set by the constructor and cleared in OnDestroy, so other code either reaches the live panel
    /// or sees null once it is gone.
    /// </summary>
    public static ExpInfoPanel instance;
    private UILabel lblName;
    private UILabel lblLeftTime;
    private UISprite bg;
    private UISprite bg1;   //分割线
    private UISprite bg2;   //连斩次数背景
    private UISprite bg3;
    private NumberImage imgNum;   //连斩数字
    private UILabel lblKill;    //怪物击杀数量
    /// <summary>
    /// Seconds still left; setData sets it and each onFresh tick lowers it by one.
    /// </summary>
    private int leftCount;
    /// <summary>
    /// Total seconds from setData, used as the divisor of the progress ratio; it starts at 1 so the
    /// divisor is not zero before setData runs.
    /// </summary>
    private int total = 1;
    private UIAtlas atlas;
    private UISprite taskbg;
    private UISprite titleBg;
    public ExpInfoPanel()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        // Loading is asynchronous, so no label or sprite exists until initUI runs as the callback;
        // setData and updateMonster test their labels for null because of this.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""),
                initUI);
	}

    /// <summary>
    /// bg and titleBg are created without the loaded atlas, while bg1, bg2 and bg3 use it; bg1
    /// starts disabled, and depth -1 puts bg and bg3 behind the other widgets.
    /// </summary>
    void initBg()
    {
        bg = UICreate.createUISprite(gameObject, "defaultBaseboard8", -4f, 46f);
        bg.SetDimensions(220f, 257f, 1f);
        bg.depth = -1;

        bg1 = UICreate.createUISprite(gameObject, "seporate", 0f, -8f, null, atlas);
        bg1.enabled = false;

        bg2 = UICreate.createUISprite(gameObject, "lianzhan_kill_num", -35f, -25f, null, atlas);
        bg3 = UICreate.createUISprite(gameObject, "lianZhan_num_bg", -3f, -58f, null, atlas);
        bg3.depth = -1;

        titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1f, 158f);
        titleBg.SetDimensions(216f, 31f, 1f);
        titleBg.type = UISprite.Type.Sliced;
    }

    void initUI(LoadParam param)
    {
        // Must be stored before initBg, which passes it to three sprites; OnDestroy later releases
        // its texture.
        atlas = param.uiatlas;

        initBg();

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0,156,0);
        // The scene name is read from the "scene" config under the player's current sceneId
        // followed by ".name".
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

        lblLeftTime = UICreate.createLabel(gameObject, "", -81, 80, 100, 30, 20);

        lblLeftTime.color = Color.red;

        lblKill = UICreate.createLabel(gameObject, "", -81, 42, 100, 30, 20);
        lblKill.color = new Color(1, 223f / 255, 45f / 255); 

        imgNum = UICreate.create<NumberImage>(gameObject, 0f, -56f, 0f);
        imgNum.prefix = "a";
    }

    /// <summary>
    /// Can arrive before initUI. The counts are stored either way, but labels are filled only once
    /// they exist, and the timer is registered in both cases.
    /// </summary>
    public void setData(Proto.Proto50400903 data)
    {
        this.leftCount = data.left_sec;
        total = data.total_sec;
        if (lblLeftTime != null)
        {
            // Example: 125 seconds gives 2 and 5 as the two format arguments.
            lblLeftTime.text = string.Format(LanUtil.getValue("105302"),leftCount / 60,(leftCount%60));
            lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;

            imgNum.setNum(data.top_evencut,"");
        }

        TimeManager.add(onFresh);
    }

    //更新已击杀
    public void updateMonster(Proto.Proto80400902 data)
    {
        if(lblKill != null)
            lblKill.text = LanUtil.getValue("102632") + data.killed_monster + "/" + data.total_monster;
    }

    //更新连斩数
    public void updateLianZhan(Proto.Proto80400901 data)
    {
        imgNum.setNum(data.max_even_cut, "");
    }

    /// <summary>
    /// Stops the countdown, then polls checkAtlas every half second, starting after one second,
    /// until checkAtlas cancels the polling.
    /// </summary>
    public void stopTimer()
    {
        TimeManager.remove(onFresh);
        InvokeRepeating("checkAtlas",1f, 0.5f);
    }

    /// <summary>
    /// leftCount is kept from before the pause, so the countdown resumes where it stopped, and only
    /// while time remains.
    /// </summary>
    public void startTimer()
    {
        if(leftCount >0)
            TimeManager.add(onFresh);
    }

    /// <summary>
    /// If FubenStarPanel has an atlas and bg has none, or its texture is gone, bg takes that atlas,
    /// the panel returns to full scale and polling ends. Otherwise the panel shrinks to 1% scale
    /// while bg lacks a usable atlas and returns to full scale once it has one.
    /// </summary>
    private void checkAtlas()
    {
        if (FubenStarPanel.instance != null &&
            FubenStarPanel.instance.atlas != null 
            && bg != null
            && (bg.atlas == null || bg.atlas.texture == null))
        {
            transform.localScale = Vector3.one;
            bg.atlas = FubenStarPanel.instance.atlas;
            // CancelInvoke with no name cancels every Invoke on this component, and checkAtlas is
            // the only one this class starts.
            CancelInvoke();
        }
        else
        {
            if (bg == null || bg.atlas == null || bg.atlas.texture == null)
                transform.localScale = Vector3.one * 0.01f;
            else
                transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Returns at once while FubenCountDownPanel2 exists, so the count stays frozen during that
    /// panel.
    /// </summary>
    void onFresh()
    {
        if (FubenCountDownPanel2.instance != null)
            return;

        if (bg1 != null)
        {
            // When bg1 has lost its atlas or texture, all four sprites switch to FubenStarPanel's
            // atlas together, but only if that atlas has a loaded texture.
            if (bg1.atlas == null || bg1.atlas.texture == null)
            {
                if (FubenStarPanel.instance != null &&
                    FubenStarPanel.instance.atlas != null
                    && FubenStarPanel.instance.atlas.texture != null )
                {
                    bg1.atlas = bg.atlas = bg2.atlas = bg3.atlas = FubenStarPanel.instance.atlas;
                    transform.localScale = Vector3.one;
                }
            }
        }
        leftCount--;
        if (lblLeftTime != null)
        {
            // Seconds below 10 get a leading "0". For example, 65 becomes 64 and formats as 1 and
            // "04", while 70 becomes 69 and formats as 1 and 9.
            if (leftCount%60 >= 10)
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
            else
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, "0" + (leftCount % 60));
        }
        // Unregisters at zero or below, so no further ticks lower the count.
        if (leftCount <= 0)
            TimeManager.remove(onFresh);

        // Remaining fraction of the total; for example, 90 of 180 seconds gives 0.5.
        if(FubenStarPanel.instance != null)
            FubenStarPanel.instance.setValue((float)leftCount / total);
    }

    /// <summary>
    /// This releases the texture of the atlas loaded in Start, once initUI has set atlas.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
        if (atlas != null)
        {
            Resources.UnloadAsset(atlas.texture);
            UnityEngine.Object.Destroy(atlas.texture);
        }
        
        // Drops the loader's entry after the atlas texture has been released.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
    }
}
