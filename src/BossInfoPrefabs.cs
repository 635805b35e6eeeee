/*
 * Shows a boss health bar as up to five stacked layers. Awake creates any widget not assigned in
 * the inspector. setData splits the boss's maximum HP into layers of equal size. setCurrentBlood
 * picks the layer the current HP falls in, sizes the top bar to the remainder, shows the next
 * lower layer behind it and writes a layer count. setData must run before setCurrentBlood, which
 * relies on the layer size it stores.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using System.Collections.Generic;

public class BossInfoPrefabs : MonoBehaviour
{
    private int currentBossMaxBlood = 0;
    private AnData data = new AnData();
    public UISprite backGround;
    public UISprite bar0;
    public UISprite bar;
    public UILabel bossName;
    public UILabel bossLvl;
    public UILabel bossblood;
    /// <summary>
    /// Full pixel width of one layer; both bars start at this width.
    /// </summary>
    private int width1 = 308;
    public UISprite xSprite;
    public UISprite numSprite;
    public UILabel x;
    private List<UISprite> spriteList;
    private float targetValue = 0;
    private int currentBloodLvl;
    private int currentBloodEach;
    private UIPanel panel;

    void Awake()
    {
        if (backGround == null)
        {
            backGround = UICreate.createUISprite(this.gameObject, "bossImage", 35, -5.6f);
            backGround.name = "backGround";
            backGround.depth = -1;
        }
        if (bar0 == null)
        {
            bar0 = UICreate.createUISprite(this.gameObject, "lifebar2", 66f, 12f);
            bar0.SetDimensions(width1, 17);
            bar0.pivot = UIWidget.Pivot.Left;
        }
        if (bar == null)
        {
            bar = UICreate.createUISprite(this.gameObject, "lifebar1", 66f, 12f);
            bar.SetDimensions(width1, 17);
            bar.pivot = UIWidget.Pivot.Left;
            // The current layer is drawn one depth above bar0, which shows the layer below it.
            bar.depth = bar0.depth + 1;
        }
        if (bossName == null)
        {
            bossName = UICreate.createLabel(this.gameObject, "", -78, -13, 100, 30, 20);
            bossName.effectStyle = UILabel.Effect.Outline;
            bossName.effectDistance = new Vector2(0.5f, 0.5f);
            bossName.depth = 2;
            bossName.name = "bossName";
            bossName.fontSize = 18;
        }
        if (bossLvl == null)
        {
            bossLvl = UICreate.createLabel(this.gameObject, "", 52, -13, 100, 30, 20);
            bossLvl.effectStyle = UILabel.Effect.Outline;
            bossLvl.effectDistance = new Vector2(0.8f, 0.8f);
            bossLvl.depth = 0;
            bossLvl.name = "bossLvl";
            bossLvl.fontSize = 18;
        }
        if (bossblood == null)
        {
            bossblood = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
            bossblood.pivot = UIWidget.Pivot.Center;
            bossblood.depth = 2;
            bossblood.name = "bossBlood";
            bossblood.fontSize = 18;
            bossblood.transform.localPosition = new Vector3(63, 10, 0);
        }
        if (x == null)
        {
            x = UICreate.createLabel(this.gameObject, "lifeBarNum1", 196, 10, 100, 30, 20);
            x.depth = 3;
            x.fontSize = 18;
        }
    }

    /// <summary>
    ///  设置世界Boss血条信息
    /// </summary>
    public void setData(AnData data)
    {
        this.data = data;
        bossName.text = "[fc3131]" + data.nickname;
        bossLvl.text = "[fcdf5a]LV:" + data.lvl;
        currentBossMaxBlood = data.maxHp;
        // Layers: above 200000 HP there are always 5; above 50000 there are ceil(max/50000), for
        // example 120000 gives 3 layers of 40000; otherwise there is 1.
        if (currentBossMaxBlood > 200000)
        {
            currentBloodLvl = 5;
            currentBloodEach = currentBossMaxBlood / 5;
        }
        else if (currentBossMaxBlood > 50000)
        {
            currentBloodLvl = (int)Math.Ceiling(currentBossMaxBlood / 50000.0f);
            currentBloodEach = currentBossMaxBlood / currentBloodLvl;
        }
        else
        {
            currentBloodLvl = 1;
            currentBloodEach = currentBossMaxBlood;
        }
        bossblood.text = currentBossMaxBlood + " /" + currentBossMaxBlood;

        x.text = "x" + "lifeBarNum" + (int)Math.Ceiling(data.hp / (float)currentBloodEach);
        setCurrentBlood(data.hp);
    }
    public void setCurrentBlood(int blood)
    {
        // Sends the selected thing's head info when HP exceeds the maximum or the selection is not
        // this boss, provided a selection exists and can be found.
        if ((blood > currentBossMaxBlood || FightConfig.selectedId != data.roleId) && FightConfig.selectedId !=0 && ThingUtil.getThingById(FightConfig.selectedId) != null)
            AppFacade.getInstance().SendNotification("showNpcHead", ThingUtil.getThingById(FightConfig.selectedId).data);/// 选中Boss信息
        // Zero or negative HP hides the top bar and shows x0, leaving only bar0 as it was.
        if (blood <= 0)
        {
            blood = 0;
            bar.gameObject.SetActive(false);
            x.text = "x0";
            bossblood.text = 0 + " /" + currentBossMaxBlood;
        }
        else
        {
            if (!bar.gameObject.activeSelf)
            {
                bar.gameObject.SetActive(true);
            }
            bossblood.text = blood + " /" + currentBossMaxBlood;
            // The layer index is ceil(blood/each), clamped to 1..5. For max 120000 and blood
            // 90000: ceil(2.25)=3, so lifebar3 goes over lifebar2, with width
            // (90000-80000)/40000*308 = 77.
            int i = (int)Math.Ceiling(blood / (float)currentBloodEach);
            i = Math.Max(i, 1);
            // The clamp matters because integer division can leave the layer size short: max
            // 200001 gives each 40000, so full HP computes 6, is clamped to 5, and draws
            // (200001-160000)/40000*308 ≈ 308.
            i = Math.Min(i, 5);
            x.text = "x" + i;
            bar.spriteName = "lifebar" + i;
            // On the bottom layer nothing lies beneath, so bar0 is hidden; its sprite is still set
            // to "lifebar0".
            bar0.gameObject.SetActive(i != 1);
            bar0.spriteName = "lifebar" + (i - 1);
            // Each case subtracts the HP of the (i-1) full layers below and scales what is left to
            // width1; case 1 has none to subtract.
            switch (i)
            {
                case 1:
                    bar.width = (int)(blood / (float)currentBloodEach * width1);
                    break;
                case 2:
                    targetValue = ((blood - currentBloodEach) / (float)currentBloodEach) * width1;
                    bar.width = (int)targetValue;
                    break;
                case 3:
                    targetValue = ((blood - 2 * currentBloodEach) / (float)currentBloodEach) * width1;
                    bar.width = (int)targetValue;
                    break;
                case 4:
                    targetValue = ((blood - 3 * currentBloodEach) / (float)currentBloodEach) * width1;
                    bar.width = (int)targetValue;
                    break;
                case 5:
                    targetValue = ((blood - 4 * currentBloodEach) / (float)currentBloodEach) * width1;
                    bar.width = (int)targetValue;
                    break;
            }
        }
    }
}
