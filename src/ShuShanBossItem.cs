/*
 * Shows one boss: its head icon, its name and, while bornTime is positive, a countdown that
 * OnSecondTimer lowers on each tick of the default frame timer. The icon stays gray until the
 * countdown reaches zero; a click then selects the boss and moves the player to fight it.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ShuShanBossItem : DragListCell {
    private UISprite bg;
    private UILabel bossInfoLbl;
    private Image headImage;
    private string bossName;
    private ShuShanBossItemVo itemVO;

    protected override void createChildren() {
        base.createChildren();
        bg = UICreate.createUISprite(gameObject, "hangBtnNormal1", 0, 16);
        bg.SetDimensions(80, 80);
        bg.depth = 1;

        headImage = UICreate.createImage(gameObject, "", 1, 17,80, 80);
        headImage.gameObject.AddComponent<UIDragPanelContents>();
        headImage.setDepth(2);
        headImage.onClick = OnBossHeadClick;

        bossInfoLbl = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        bossInfoLbl.pivot = UIWidget.Pivot.Center;
        bossInfoLbl.transform.localPosition = new Vector3(0, -40, 0);
        bossInfoLbl.fontSize = 16;
        // Text is set here only when data arrived before the children were built.
        if (bossName != null && itemVO != null) {
            bossInfoLbl.text = bossName + "\n" + TimeTransform.getInstance().transSeconds6(itemVO.bornTime);
        }
    }

    public override void clean() {
        // Stops the countdown before disposal so the timer no longer calls into this cell.
        FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        if (headImage != null) {
            headImage.dispose();
            headImage = null;
        }
        base.clean();
    }

    protected override void setData(object data) {
        itemVO = data as ShuShanBossItemVo;
        if (itemVO == null) return;

        // A refilled cell drops its previous countdown first, so two timers never decrement the
        // same value.
        FrameTimerManager.getTimer("default").remove(OnSecondTimer);

        bossName = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"), itemVO.bossSort + ".name");
        var robotData = new ThingData();
        robotData.cid = itemVO.bossSort.ToString();
        headImage.Url = UrlManager.GetImagesPath("icon/headIcon/" + robotData.srcCid + "_s.png");
        
        // A bornTime of 0 runs one tick: it drops below 1, is pinned to 0, and the cell shows the
        // live state.
        if (itemVO.bornTime == 0) OnSecondTimer();
        else {
            headImage.setGray(true);
            bossInfoLbl.text = bossName + "\n" + TimeTransform.getInstance().transSeconds6(itemVO.bornTime);
            FrameTimerManager.getTimer("default").add(1, 0, OnSecondTimer);
        }
    }

    //复活倒计时
    private void OnSecondTimer() {
        if (bossInfoLbl == null) return;
        // The countdown lives in the VO's own bornTime: from 3 the label shows 2, then 1, and the
        // next tick shows the name alone and stops the timer.
        if (--itemVO.bornTime < 1) {
            itemVO.bornTime = 0;
            bossInfoLbl.text = bossName;
            headImage.setGray(false);
            FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        } else bossInfoLbl.text = bossName + "\n" + TimeTransform.getInstance().transSeconds6(itemVO.bornTime);
    }

    //头像点击
    private void OnBossHeadClick(GameObject go) {
        AudioUtil.playClickBtnSound();
        // Reads the same bornTime the countdown lowers, so the boss becomes clickable as soon as
        // it reaches 0.
        if (itemVO.bornTime > 0) {
            //文案
            OperateAlert.getInstance().show(LanUtil.getValue(101812));
        } else {
            var boss = ThingUtil.getThingById(itemVO.bossID);
            //文案
            if (boss == null) OperateAlert.getInstance().show(LanUtil.getValue(101813));
            else {
                GameWorld.isAutoSelectThing = false;
                GlobalVar.player.clickThing(boss);
                RolePlayer.getInstance().moveToObject(boss, RolePlayer.FIGHT);
            }
        }
    }
}
