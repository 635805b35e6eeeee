/*
 * An in-dungeon side panel that shows the scene name, remaining time, floor, and remaining
 * monsters. Scenes whose id divided by 1000 is 28 also get a relive count and a floor award
 * status. Start loads the atlas asynchronously, and initUI builds the labels when loading
 * finishes. setData can arrive earlier: it stores the data and returns while imgNum is null, and
 * initUI replays it. The countdown runs by registering onFresh with TimeManager; stopTimer and
 * startTimer pause and resume it, and stopTimer also starts polling checkAtlas and checkRoute. The
 * static instance is set in the constructor and cleared in OnDestroy.
 */
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class ZhuXianInfoPanel : MonoBehaviour
{
    public static ZhuXianInfoPanel instance;
    /// <summary>
    /// Read by initUI and passed to SetAward. A value above zero shows the red "obtained" text and
    /// anything else the green one.
    /// </summary>
    public static int Num;
    public ZhuXianInfoPanel()
    {
        instance = this;
    }

    private UILabel lblName;//当前地图名称
    private UILabel lblLeftTime;
    private UILabel lblRevive;
    private UILabel lblFloor;
    private UILabel lblKillInfo;
    private UILabel lblMonsterInfo;
    private NumberImage imgNum;

    private UIAtlas atlas;
    private UISprite bg;

    private UILabel lblLiveTime;

    private Proto50400903 data;
    private UILabel lblAward;

    private int floor;
    private int leftCount;

    void Start()
    {
        Invoke("Delay", 0.5f);
        // initUI is the load callback. Question marks are stripped from the atlas path before
        // loading.
        AssemblyCSharp.LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI, null, null, null, 2);
    }

    private UISprite taskbg = null;

    private void Delay()
    {
    }
    private UISprite titleBg;
    private void initUI(AssemblyCSharp.LoadParam param)
    {
        atlas = param.uiatlas;

        initBg();

        lblName = UICreate.createLabel(gameObject, "", 0, 0);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 156);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        lblLeftTime = UICreate.createLabel(gameObject, LanUtil.getValue("102303") + "0:00", -81, 38);
        lblLeftTime.color = Color.red;
        lblFloor = UICreate.createLabel(gameObject, "", -81, 71);
        lblFloor.color = new Color(1, 0.8745098f, 0.1764706f);
        lblKillInfo = UICreate.createLabel(gameObject, LanUtil.getValue("102628"), -80, -20);
        lblKillInfo.color = new Color(1, 0.8745098f, 0.1764706f);
        lblKillInfo.pivot = UIWidget.Pivot.TopLeft;
        imgNum = UICreate.create<NumberImage>(gameObject, 0, -56);
        imgNum.prefix = "a";

        // For example, scene 28005 / 1000 = 28. These scenes get relive and award labels and hide
        // the kill count image and label.
        if (PlayerData.getInstance().data.sceneId / 1000 == 28)
        {
            lblLiveTime = UICreate.createLabel(gameObject, "", 0, 0);
            lblLiveTime.gameObject.transform.localPosition = new Vector3(-80, 9);
            lblLiveTime.color = new Color(0.38039216f, 0.8745098f, 0.16078432f);
            imgNum.gameObject.SetActive(false);
            lblKillInfo.gameObject.SetActive(false);
            lblAward = UICreate.createLabel(gameObject, "", 0, 0);
            lblAward.pivot = UIWidget.Pivot.Left;
            lblAward.gameObject.transform.localPosition = new Vector3(-80, -25);
        }

        // Replays data that setData stored before the UI existed.
        if (data != null)
            setData(data);
        SetAward(Num);
    }
    public void SetAward(int  num)
    {
        if (PlayerData.getInstance().data.sceneId / 1000 == 28)
        {
            if (lblAward!=null)
            {
                if (num > 0)
                    lblAward.text = "[ff0000]本层奖励已获取[-]";
                else
                    lblAward.text = "[61df29]本层奖励未获取[-]";
            }
        }
    }
    private void initBg()
    {
        bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard8", -10, 46, null, MyUISettings.atlas);
        bg.SetDimensions(230, 257);
        bg.depth = -1;
        bg.depth = -1;

        titleBg = UICreate.createUISprite(this.gameObject, "titleBg5", -1, 158);
        titleBg.SetDimensions(220, 31);
    }


    public void setData(Proto50400903 data)
    {
        this.data = data;

        if (imgNum == null)
            return;
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");

        leftCount = data.left_sec;
        string gg = "";
        int count = 0;
        // gg is overwritten on each pass, while count sums left_amount. Monsters with 3 and 5 left
        // give 8.
        foreach (ProtoMonster mon in data.monster_rec)
        {
            gg = LanUtil.getValue("102628") + mon.left_amount;
            count += mon.left_amount;
        }
        if (imgNum != null)
        {
            imgNum.setNum(count, "");
            // The total floor count depends on the scene. An id such as 20831 (/10 = 2083) shows
            // x/3, ids in the 28xxx range show x/7, and the rest show x/5. The 2083 check comes
            // first.
            if (PlayerData.getInstance().data.sceneId/10==2083)
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor + "/3";
            else if (PlayerData.getInstance().data.sceneId / 1000 == 28)
            {
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor + "/7";
                lblLiveTime.text = string.Format("本层复活次数:{0}/{1}", data.left_relive, data.total_relive);
            }
            else
                lblFloor.text = LanUtil.getValue("102629") + data.current_floor + "/5";
        }

        FuBenUtil.left_relive = data.left_relive;
        if (leftCount > 0)
            TimeManager.add(onFresh);
        // addThing runs only when the floor number changes and the dungeon is a ZhuXian one.
        if (floor != data.current_floor && FuBenUtil.isZhuXianFuBen())
        {
            floor = data.current_floor;
            addThing();
        }
        if (FuBenUtil.isZhanYaoFuBen() && lblFloor != null)
        {
            FuBenUtil.chapter = data.chapter;
            FuBenUtil.piece = data.piece;
            // The level name is looked up by "piece.(chapter-1).guanka". For example, piece 2 and
            // chapter 3 read "2.2.guanka".
            lblFloor.text = LanUtil.getValue("102630") + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("zhanyao_fuben"), data.piece + "." + (data.chapter - 1) + ".guanka");
        }
    }
    /// <summary>
    /// lblLiveTime exists only in scenes whose id / 1000 is 28, so this relies on being called
    /// there.
    /// </summary>
    public void updateReveive(Proto80400903 data)
    {
        FuBenUtil.left_relive = data.left_relive;
        lblLiveTime.text = string.Format("本层复活次数:{0}/{1}", data.left_relive, data.total_relive);
    }
    /// <summary>
    /// The displayed number comes from left_monster. The summed count is not shown.
    /// </summary>
    public void updateMonster(Proto80400902 data)
    {
        string gg = "";
        int count = 0;
        foreach (ProtoMonster mon in data.monster_rec)
        {
            gg = LanUtil.getValue("102628") + mon.left_amount;
            count += mon.left_amount;
        }
        if (imgNum != null && imgNum.transform != null)
            imgNum.setNum(data.left_monster, "");

    }

    private void addThing()
    {
    }

    public void updateThing(int floor)
    {
    }

    public void stopTimer()
    {
        if (FubenStarPanel.instance != null)
            FubenStarPanel.instance.stop();
        TimeManager.remove(onFresh);
        // Both polls begin after a 1 second delay, checking the atlas every 0.5 seconds and the
        // route every second.
        InvokeRepeating("checkAtlas", 1.0f, 0.5f);
        InvokeRepeating("checkRoute", 1.0f, 1f);
    }

    public void startTimer()
    {
        if (leftCount > 0)
            TimeManager.add(onFresh);
        if (FubenStarPanel.instance != null)
            FubenStarPanel.instance.start();
    }

    /// <summary>
    /// If bg lost its texture and FubenStarPanel is up, this borrows that panel's atlas and
    /// restores the scale. CancelInvoke() with no argument then stops every invoke on this
    /// behaviour, including checkRoute. Otherwise the panel is shrunk to 0.01 while the texture is
    /// missing.
    /// </summary>
    private void checkAtlas()
    {
        if (FubenStarPanel.instance != null && bg != null && (bg.atlas == null || bg.atlas.texture == null))
        {
            transform.localScale = Vector3.one;
            bg.atlas = FubenStarPanel.instance.atlas;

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
    /// Makes drawNow run once per countdown. It is reset whenever FubenCountDownPanel2 is showing,
    /// and onFresh then skips the tick.
    /// </summary>
    private bool draw = false;
    private void onFresh()
    {

        if (FubenCountDownPanel2.instance != null)
        {
            draw = false;
            return;
        }

        if (bg.atlas == null || bg.atlas.texture == null)
        {
            if (FubenStarPanel.instance != null)
            {
                bg.atlas = FubenStarPanel.instance.atlas;
                transform.localScale = Vector3.one;
            }
        }

        if (!draw)
        {
            draw = true;
            GlobalVar.map.drawNow();
        }
        // The counter is decremented before it is checked. Going below zero unregisters onFresh
        // without touching the label.
        leftCount--;
        if (leftCount < 0)
        {
            TimeManager.remove(onFresh);
            return;
        }

        if (lblLeftTime == null)
            return;
        // Seconds under 10 get a leading zero. 125 shows 2:05 and 130 shows 2:10.
        if (leftCount % 60 >= 10)
            lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, leftCount % 60);
        else
            lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}", leftCount / 60, "0" + leftCount % 60);
        if (leftCount < 1)
        {
            TimeManager.remove(onFresh);
        }
        if ((FuBenUtil.isZhanYaoFuBen() || FuBenUtil.isZhenMoFuben()) && FubenStarPanel.instance != null)
        {
            // The fraction of time left, such as 90 / 180 = 0.5, is passed as a float to avoid
            // integer division.
            FubenStarPanel.instance.setValue(leftCount / (float)data.total_sec);
        }
    }
    /// <summary>
    /// While the object with id 50 has an active avatar and the player is hooking and standing
    /// still, goExit is scheduled 3 seconds out. When that object is missing or inactive, the
    /// polling stops.
    /// </summary>
    private void checkRoute()
    {
        if (ThingUtil.getThingById(50) != null && ThingUtil.getThingById(50).avatar != null && ThingUtil.getThingById(50).avatar.activeSelf)
        {
            if (GlobalVar.hooking && !GlobalVar.player.isMove())
                Invoke("goExit", 3);
        }
        else
        {
            CancelInvoke("checkRoute");
        }
    }
    private void goExit()
    {
        if (ThingUtil.getThingById(50) != null)
        {
            GlobalVar.player.moveToObject(ThingUtil.getThingById(50), RolePlayer.SCENE);
        }
    }

    /// <summary>
    /// Releases the loaded atlas texture, stops the countdown, refreshes the top-right icons and
    /// removes the module resource.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
        if (atlas != null)
        {
            Resources.UnloadAsset(atlas.texture);
            Destroy(atlas.texture);
        }
        TimeManager.remove(onFresh);
        TopRightPanel.instance.refreshIconPos();
        AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
    }
}
