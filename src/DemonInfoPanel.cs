/*
 * Builds and drives a side panel for a timed instance that shows the remaining time, wave
 * progress, kill count and which boss tier can hatch next. The constructor registers the static
 * instance, Start requests the atlas asynchronously, and initUI builds the widgets once it
 * arrives. Server payloads reach setData, updateMonster and updateBo, which cache the payload
 * first and return early if their widgets do not exist yet; initUI then replays the cached
 * payloads so nothing that arrived before the atlas is lost. setData also registers onFresh with
 * TimeManager, which counts leftCount down on each call until it reaches zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class DemonInfoPanel : MonoBehaviour
{
    public static DemonInfoPanel instance;
    public DemonInfoPanel()
    {
        instance = this;
        HookControl.Instance.noAutoCollecting.Remove(MapConfig.currSceneId);
    }

    void Start()
    {
        // initUI runs as the load callback with the loaded atlas in param.uiatlas; no widget is
        // built before then.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI, null, null, null, 2);
    }

    private void initBg()
    {
        gameObject.name = "DemonInfoPanel";
        bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 28, null, atlas);
        bg.SetDimensions(216f, 300f, 1f);
        bg.depth = -1;
        // bg1 is built disabled, so it never draws; onFresh only checks its atlas to detect a
        // missing or unloaded texture.
        bg1 = UICreate.createUISprite(gameObject, "seporate", 0, -8, null, atlas);
        bg1.enabled = false;
        // The boss icon starts hidden and is shown only once setData or updateMonster sets its
        // sprite.
        spriteBoss = UICreate.createUISprite(gameObject, "508000009", -69, -84, null, atlas);
        spriteBoss.SetDimensions(60, 60);
        spriteBoss.gameObject.SetActive(false);			
        titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158, null, null);
		titleBg.SetDimensions(216f, 31f, 1f);
        titleBg.type = UISprite.Type.Sliced;
    }

    private void initUI(LoadParam param)
    {
        atlas = param.uiatlas;
        initBg();
        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 158, 0);
		// The title is looked up in the "scene" config under the key "<sceneId>.name" for the
		// player's current scene.
		lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        lblName.name = "lblName";
        lblLeftTime = UICreate.createLabel(gameObject, "", -96, 74, 100, 30);
        lblLeftTime.name = "lblLeftTime";
        lblLeftTime.color = Color.red;
        lblWave = UICreate.createLabel(gameObject, "", -96, 45, 100, 30);
        lblWave.color = new Color(1, (float)223/ 255, (float)45/ 255);
        lblWave.name = "lblWave";
        lblKillNum = UICreate.createLabel(gameObject, "", -96, 17, 100, 30);
		lblKillNum.color = new Color(1, (float)223 / 255, (float)45 / 255);
        lblKillNum.name = "lblKillNum";
        lblNextBoss = UICreate.createLabel(gameObject, "", -96, -36, 100, 30);
        lblNextBoss.color = new Color(1, (float)223 / 255, (float)45 / 255);
        lblNextBoss.name = "lblNextBoss";
        lblNextBoss.fontSize = 17;
        lblNextBossName = UICreate.createLabel(gameObject, "", -32, -65, 100, 30);
        lblNextBossName.color = new Color((float)53 / 255, (float)230 / 255, 1);
        lblNextBossName.name = "lblNextBossName";
        lblNextBossName.fontSize = 17;
        lblDetail = UICreate.createLabel(gameObject, "", -32, -96, 100, 30);
        lblDetail.color = new Color((float)53 / 255, (float)230 / 255, 1);
        lblDetail.name = "lblDetail";
        lblDetail.overflowMethod = UILabel.Overflow.ResizeHeight;
        lblDetail.SetDimensions(130, 100);
        lblDetail.fontSize = 17;
        // Cached payloads are replayed in the order 903, 902, 904, so updateMonster's kill count
        // and hatch data overwrite those from setData.
        if (data903 != null) setData(data903);
        if (data902 != null) updateMonster(data902);
        if (data904 != null) updateBo(data904);
    }

    public void setData(Proto.Proto50400903 data)
    {
        data903 = data;
        // lblDetail is the last label initUI creates, so a null value means the UI is not built
        // yet and the payload waits in data903.
        if (lblDetail == null) return;
        lblDetail.text = string.Format("卵化条件:累计击杀{0}只以上虫茧", data.hatch_cond);
        // left_sec and total_sec are kept as plain seconds; onFresh decrements leftCount and
        // divides it by total.
        leftCount = data.left_sec;
        total = data.total_sec;
        lblWave.text = string.Format("当前波数:{0}/{1}", data.current_wave, data.total_wave);
        lblKillNum.text = string.Format("累计击杀虫茧:{0}", data.killed_monster);
        lblNextBoss.text = "下阶段可卵化Boss";
        
        spriteBoss.spriteName = string.Format("{0}", GetBossSprite(data.hatch_sort));
        spriteBoss.gameObject.SetActive(true);			
        
        lblNextBossName.text = GetBossName(data.hatch_sort);
        if (lblLeftTime != null)
        {
            // The localized format receives whole minutes and leftover seconds, e.g. leftCount 125
            // gives 2 and 5.
            lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
        }
        // Starts the countdown; onFresh removes itself once leftCount reaches zero.
        TimeManager.add(onFresh);
    }

    public void updateMonster(Proto.Proto80400902 data)
    {
        data902 = data;
        // Before initUI has run, the payload is only cached in data902.
        if (spriteBoss == null) return;
        
        spriteBoss.spriteName = string.Format("{0}", GetBossSprite(data.hatch_sort));
        spriteBoss.gameObject.SetActive(true);
        
        lblKillNum.text = string.Format("累计击杀虫茧:{0}", data.killed_monster);
        lblDetail.text = string.Format("卵化条件:累计击杀{0}只以上虫茧", data.hatch_cond);
        lblNextBossName.text = GetBossName(data.hatch_sort);
        // isLastOne can become true only if updateBo has already set isLastWave, so a 904 payload
        // for the final wave must arrive before this 902 one.
        if (isLastWave && data.left_monster == 1)
            isLastOne = true;
    }

	public void updateBo(Proto.Proto80400904 data)
	{
		data904 = data;
		if (lblWave == null) return;
		lblWave.text = string.Format("当前波数:{0}/{1}", data.current_wave, data.total_wave);

		// Marks the final wave, e.g. current_wave 5 of total_wave 5; this class never clears the
		// flag.
		if (data.current_wave == data.total_wave)
			isLastWave = true;
	}

    /// <summary>
    /// Ids 508000085 to 508000088 give the first tier, any other id up to 508000092 (ids below
    /// 508000085 included) gives the second, and larger ids give the third.
    /// </summary>
    private string GetBossName(int id)
    {
        if(id >= 508000085 && id <= 508000088)
            return "初级魔兽";
        else if(id <= 508000092)
            return "中级魔兽";
        return "高级魔兽";
    }
    
    /// <summary>
    /// Uses the same ranges as GetBossName and returns the number that callers format into a sprite
    /// name.
    /// </summary>
    private int GetBossSprite(int id)
    {
        if(id >= 508000085 && id <= 508000088)
            return 508000009;
        else if(id <= 508000092)
            return 508000010;
        return 508000011;
    }
	
    private void onFresh()
    {
        // While FubenCountDownPanel2 exists the whole tick is skipped, so leftCount does not
        // decrease during that countdown.
        if (FubenCountDownPanel2.instance != null) return;

        if (this.bg1 != null)
        {
            // If bg1's atlas or its texture is missing, the backgrounds borrow FubenStarPanel's
            // atlas and the panel scale is reset to one.
            if (this.bg1.atlas == null || this.bg1.atlas.texture == null)
            {
                if (FubenStarPanel.instance != null && FubenStarPanel.instance.atlas != null)
                {
                    this.bg.atlas = this.bg1.atlas = FubenStarPanel.instance.atlas;
                    if (this.bg2 != null) this.bg2.atlas = FubenStarPanel.instance.atlas;
                    if (this.bg3 != null) this.bg3.atlas = FubenStarPanel.instance.atlas;
                    this.transform.localScale = Vector3.one;
                }
            }
        }
        leftCount--;
        if (lblLeftTime != null)
        {
            // Seconds below 10 get a leading zero, e.g. leftCount 64 shows minutes 1 and seconds
            // "04".
            if (leftCount % 60 >= 10)
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
            else
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, "0" + leftCount % 60);
        }
        // The label for this last tick has already been written before the handler is removed.
        if (leftCount <= 0)
            TimeManager.remove(onFresh);
        // Passes the remaining fraction, e.g. 90 of total 180 gives 0.5; total stays 1 until
        // setData assigns total_sec.
        if (FubenStarPanel.instance != null)
            FubenStarPanel.instance.setValue((float)leftCount / total);
    }

    private void OnDestroy()
    {
        instance = null;
        // The atlas texture is unloaded and destroyed only while getModule finds no "fubenOver"
        // module; otherwise it stays loaded.
        if (atlas != null && ModuleConfig.getInstance().getModule("fubenOver", false) == null)
        {
            Resources.UnloadAsset(atlas.texture);
            UnityEngine.GameObject.Destroy(atlas.texture);
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
    }

    private UILabel lblName;

    private UILabel lblLeftTime;
    private UILabel lblWave;
    private UILabel lblKillNum;
    private UILabel lblNextBoss;
    private UILabel lblNextBossName;
    private UILabel lblDetail;
    private UISprite bg;
    private UISprite bg1;
    private UISprite bg2;
    private UISprite bg3;
    private UISprite btnDesc;
    private UILabel lblKill;
    private int total = 1;
    public bool isLastWave = false;
    public bool isLastOne = false;
    private UIAtlas atlas;

    private UISprite spriteBoss;

    private UISprite taskbg;
    private UISprite titleBg;

    /// <summary>
    /// Remaining seconds, copied from left_sec and decremented by onFresh.
    /// </summary>
    private int leftCount;

    /// <summary>
    /// The latest payload of each message type, kept so initUI can apply data that arrived before
    /// the widgets existed.
    /// </summary>
    private Proto.Proto50400903 data903;
    private Proto.Proto80400902 data902;
    private Proto.Proto80400904 data904;
}
