/*
 * Drives the in-dungeon side panel: a wave list of five boss rows, a countdown label and a star
 * ratio. Server messages arrive through setData, updateBo and updateMonster and may come before
 * the atlas has loaded. data903 and data904 cache them so that initUI can replay them. lastBo
 * records the highest wave already applied, so the map change is issued once per wave. Scene
 * effects for each wave use thing ids of 100 plus the wave minus one. onFresh is registered with
 * TimeManager as a per-tick countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class BuryGodInfoPanel : MonoBehaviour
{
    public static BuryGodInfoPanel instance;
    private UILabel lblName;
    private UILabel lblLeftTime;
    private UISprite bg;
    private UISprite bg1;
    private UISprite bg2;
    private UISprite bg3;
    private UISprite btnDesc;
    private UIAtlas atlas;
    private int total = 1;

    private UISprite taskbg;
    private UISprite titleBg;
    /// <summary>
    /// 剩余时间
    /// </summary>
    private int leftCount;
    /// <summary>
    /// 是否最后
    /// </summary>
    public bool isLastWave = false;
    /// <summary>
    /// 最后一个人
    /// </summary>
    public bool isLastOne = false;

    List<BossItem> bossList;

    /// <summary>
    /// Four map points indexed by index (current wave minus 2) for go().
    /// </summary>
    List<Vector2> hookPoint = new List<Vector2>()
    {
        new Vector3(3600,4285),
        new Vector3(1048,4815),
        new Vector3(953,2980),
        new Vector3(2037,1450)
    };

    private Proto50400903 data903;
    private Proto80400902 data902;
    private Proto80400904 data904;
    /// <summary>
    /// A value of -1 means no wave has been applied, so any positive wave counts as new. stopTimer
    /// resets it to -1.
    /// </summary>
    private int lastBo = -1;
    private int index;

    public BuryGodInfoPanel()
    {
        instance = this;
        // The panel registers itself as the static instance when it is constructed, and removes
        // the current scene id from the no-auto-collect list.
        HookControl.Instance.noAutoCollecting.Remove(MapConfig.currSceneId);
    }

    private void Start()
    {
        // The atlas loads asynchronously, and all widgets are built in initUI once it arrives.
        LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""),
         initUI, null, null, null, LoadPriority.Low);

    }

    private void initBg()
    {
        gameObject.name = "BuryGodInfoPanel";
        bg = UICreate.createUISprite(gameObject, "fuben_titile_bg", -4, 23, atlas: atlas);
        bg.SetDimensions(216, 325);
        bg.depth = -1;
        bg1 = UICreate.createUISprite(gameObject, "seporate", 0, -8, atlas: atlas);
        bg1.enabled = false;

        titleBg = UICreate.createUISprite(gameObject, "titleBg5", -1, 158);
        titleBg.SetDimensions(216, 31);
        titleBg.type = UISprite.Type.Sliced;
    }

    private void initUI(LoadParam param)
    {
        atlas = param.uiatlas;
        initBg();
        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(0, 158);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name");
        lblName.name = "lblName";

        lblLeftTime = UICreate.createLabel(gameObject, "", -70, 78, 100, 30, 20);
        lblLeftTime.name = "lblLeftTime";
        lblLeftTime.color = Color.red;

        // Replays messages that arrived before the UI existed.
        if (data903 != null) setData(data903);
        if (data904 != null) updateBo(data904);

    }

    /// <summary>
    /// 刷采集纳怪数据
    /// </summary>
    /// <param name="data"></param>
    public void setData(Proto50400903 data)
    {
        data903 = data;

        if (data.current_wave > lastBo && data.current_wave > 0)
        {
            FuBenUtil.getInstance().changeMpt(PlayerData.getInstance().data.sceneId, data.current_wave);
            // lastBo is set before each replayed updateBo, so its "new wave" branch stays false.
            // For example, wave 3 with lastBo -1 calls changeMpt once here and then replays waves
            // 1, 2 and 3 only for their effects and flags.
            for (int i = 1; i <= data.current_wave; i++)
            {
                lastBo = i;
                Proto80400904 pro904 = new Proto80400904();
                pro904.current_wave = i;
                updateBo(pro904);
            }
        }

        if (bossList == null)
        {
            bossList = new List<BossItem>();
            // The rows are built once, from boss_name[0] to boss_name[4].
            for (int i = 0; i < 5; i++)
            {
                BossItem bossItem = new BossItem(gameObject, i, data.boss_name[i]);
                bossList.Add(bossItem);
            }
        }

        //计算一开始打死的怪
        for (int i = 0; i < data.current_wave - 1; i++)
        {
            bossList[i].killBoss();
        }

        this.leftCount = data.left_sec;
        this.total = data.total_sec;
        if (lblLeftTime != null)
        {
            lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
        }
        TimeManager.add(onFresh);
    }
    //更新剩余怪物
    public void updateMonster(Proto80400902 data)
    {
        data902 = data;
        //已经打死最后一个怪物，可以结算下一场景传送点了
        if (isLastWave && data.left_monster == 1)
            isLastOne = true;
    }
    //更新波数
    public void updateBo(Proto80400904 data)
    {
        data904 = data;
        // finish_wave n marks row n - 1 as killed. A value of 0 means no boss is finished yet.
        if (data.finish_wave > 0)
            bossList[data.finish_wave - 1].killBoss();

        if (data.current_wave == data.total_wave)
            isLastWave = true;

        if (data.current_wave > lastBo)
        {
            lastBo = data.current_wave;
            FuBenUtil.getInstance().changeMpt(PlayerData.getInstance().data.sceneId, data.current_wave);
        }

        //通知之后在特效上放特效
        List<object> list = MapUtil.getEffects(PlayerData.getInstance().data.sceneId) as List<object>;
        // go() uses index as an index into hookPoint and only acts for values 0 to 3.
        index = data.current_wave - 2;
        // Past the end of the scene's effect list, no new effect is added and only the previous
        // wave's effect (id 100 + wave - 2) is removed.
        if (data.current_wave > list.Count)
        {
            ThingUtil.removeThing(100 + data.current_wave - 2);
        }
        else
        {
            Dictionary<string, object> dic = list[data.current_wave - 1] as Dictionary<string, object>;
            ScData effectData = new ScData();
            effectData.roleId = data.current_wave - 1 + 100;
            effectData.kind = AnKind.EFFECT;
            effectData.category = "sceneEffect";
            effectData.srcCid = dic["src"].ToString();
            effectData.px = int.Parse(dic["px"].ToString());
            effectData.py = int.Parse(dic["py"].ToString());
            // The configured scale is applied only to z, with x and y left at 1.
            effectData.scale = new Vector3(1, 1, float.Parse(dic["scale"].ToString()));
            // The rotation is stored as "x,y,z" integers.
            string[] rotationParts = dic["rotation"].ToString().Split(',');
            effectData.rotation = new Vector3(int.Parse(rotationParts[0]), int.Parse(rotationParts[1]), int.Parse(rotationParts[2]));
            ThingUtil.addEffect(effectData);

            //上一波的效果消失
            removeEffect();
            // removeEffect runs now and again after 2 seconds. Both times it targets id 100 +
            // lastBo - 2, so wave 3 adds id 102 and removes id 101.
            Invoke("removeEffect", 2f);
        }
    }

    private void removeEffect()
    {
        ThingPlayer tp1 = ThingUtil.getThingById(100 + lastBo - 2);
        if(tp1 != null) ThingUtil.removeThing(tp1.data.roleId);

    }

    private void go()
    {
        if (index < hookPoint.Count && index >= 0)
            GlobalVar.player.moveToObject(hookPoint[index], RolePlayer.SCENE);
    }

    public void stopTimer()
    {
        TimeManager.remove(onFresh);
        lastBo = -1;
        // Unity resolves "checkAtlas" by name and calls it every 0.5 s after a 1 s delay.
        // Resetting lastBo lets the next setData replay all waves.
        InvokeRepeating("checkAtlas", 1, 0.5f);
    }
    public void startTimer()
    {
        // The timer restarts only if time remains.
        if (leftCount > 0)
            TimeManager.add(onFresh);
    }
    // 剩余个数
    private void onFresh()
    {
        // The countdown pauses while the countdown panel is showing.
        if (FubenCountDownPanel2.instance != null) return;
        if (bg1 != null)
        {
            if (bg1.atlas == null || bg1.atlas.texture == null)
            {
                if (FubenStarPanel.instance != null && FubenStarPanel.instance.atlas != null)
                {
                    // If the atlas texture was lost, the panel borrows the star panel's atlas; bg2
                    // and bg3 take it only when they exist.
                    bg.atlas = bg1.atlas = FubenStarPanel.instance.atlas;
                    if (bg2 != null) bg2.atlas = bg1.atlas;
                    if (bg3 != null) bg3.atlas = bg1.atlas;
                    this.transform.localScale = Vector3.one;
                    
                }
            }
        }
        leftCount--;
        if (lblLeftTime != null)
        {
            // Seconds below 10 are padded, so 65 shows minutes 1 and seconds "05".
            if (leftCount % 60 < 10)
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, "0" + leftCount % 60);
            else
                lblLeftTime.text = string.Format(LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);
        }
        if (leftCount <= 0)
            TimeManager.remove(onFresh);

        //星星减少
        if (FubenStarPanel.instance != null)
            FubenStarPanel.instance.setValue(leftCount / (float)total);
    }

    void OnDestroy()
    {
        instance = null;
        // The atlas texture is unloaded and destroyed only when getModule returns null for
        // "fubenOver".
        if (atlas != null && ModuleConfig.getInstance().getModule("fubenOver", false) == null)
        {
            Resources.UnloadAsset(atlas.texture);
            Destroy(atlas.texture);
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas", "uiatlas"));
    }

    public class BossItem
    {
        private int index = 0;
        private UILabel lblattack;
        private UILabel lblName;
        private UILabel lblKill;
        private Vector2[] bossPoints = new Vector2[]{
            new Vector2(4075,1065),
            new Vector2(3920,4000),
            new Vector2(2440,5525),
            new Vector2(885,4115),
            new Vector2(2410,2660),
        };
        public BossItem(GameObject p, int index, string name)
        {
            this.index = index;
            // Rows are stacked 33 units apart starting at y 49: 49, 16, -17, -50, -83.
            GameObject g = UICreate.createGameObject(p, -98, 49 - 33 * index);
            lblattack = UICreate.createLabel(g, "击杀", 0, 0, 100, 30, 20);
            lblattack.color = Color.green;
            lblKill = UICreate.createLabel(g, "0/1", 160, 0, 100, 30, 20);
            lblKill.color = Color.green;

            UILabel l1 = UICreate.createLabel(g, string.Format("[ff00ff][u]{0}[/u]", name), 50, 0, 100, 30, 20);
            BoxCollider box = l1.gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(118, 31);
            // The collider is shifted 50 units to cover the name label.
            box.center = new Vector3(50, 0, 0);
            UIEventListener l = l1.gameObject.AddComponent<UIEventListener>();
            l.onClick = obj =>
            {
                BuryGodInfoPanel info = BuryGodInfoPanel.instance;
                // The active row is finish_wave when an updateBo message exists, otherwise the
                // current wave minus 1. A click moves the player to a boss only on that row, so
                // finish_wave 2 makes only the third row respond.
                int curr = info.data904 == null ? info.data903.current_wave - 1 : info.data904.finish_wave;
                if (curr == index)
                    GlobalVar.player.moveToObject(bossPoints[index], RolePlayer.SCENE);
            };
        }

        public void killBoss()
        {
            lblKill.text = "1/1";
        }
    }
}
