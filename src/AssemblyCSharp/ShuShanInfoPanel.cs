/*
 * Shows the bosses of the player's current floor in a two-row DragList, plus a head panel for the
 * player tied to the selected boss and a button that opens the revenge record. InitUI builds
 * everything and does the first fill, and Start publishes the static instance afterwards so
 * ShuShanProxy can push updates once the UI exists. The data list keeps one ShuShanBossItemVo per
 * bossSort, ordered by bornTime. The static killerID is shared with the proxy-driven killer
 * updates and cleared in OnDestroy.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;
//蜀山 boss排行榜

namespace AssemblyCSharp {
public class ShuShanInfoPanel : MonoBehaviour {
	//Boss显示数量
	private const int ICON_NUM = 3;
    //单例获取
    public static ShuShanInfoPanel instance;
    //背景
    private UISprite bg;
    //战胜者ID
    public static long killerID = 0;
    //title
    private UILabel title;
    //boss信息
    private DragList dragList;
    //匹配玩家头像
    private NpcHeadPanel headPanel;
	//匹配玩家前缀
	private UIAtlasSimpleBg killerSign;
	//仇杀记录按钮
	private UIAtlasImage vendettaRecordIcon;
    //数据列表
    private List<object> data = new List<object>();
    //当前楼层boss信息
    private List<ProtoShusanBoss> curFloorInfo;

    private void Start() {
		InitUI();
        instance = this;
    }

	private void InitUI() {
        bg = UICreate.createUISprite(gameObject, "infoBg", 0, 0);
        bg.SetDimensions(210, 280);
        bg.type = UISprite.Type.Sliced;
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.transform.localPosition = Vector3.zero;
        bg.depth = 0;

		//文案
		title = UICreate.createLabel(gameObject, LanUtil.getValue("101814"), 0, 0, 100, 30, 20);
		title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector3(105, -24, 0);

        // The head panel and the record icon are parented to MainPanel.topRight rather than to
        // this panel, which is why OnDestroy disposes of them explicitly.
        headPanel = new NpcHeadPanel(MainPanel.topRight, new UIEventListener.VoidDelegate(OnKillerHeadImgClick));
        headPanel.setLocation(-140, -11, 0);
        headPanel.content.AddComponent<UIPanel>().depth = 1;
        headPanel.setVisible(false);
		
		vendettaRecordIcon = UICreate.createUIAtlasImage(MainPanel.topRight, UrlManager.ModuleAtlasPath("shushan", "VendettaRecordIcon", "uiatlas"), -212, -25, 103 , 68);
		vendettaRecordIcon.onClick = OnVendettaRecordIconClick;
		vendettaRecordIcon.setDepth(1);
		
		killerSign = UICreate.createUIAtlasSimpleBg(headPanel.content, UrlManager.ModuleAtlasPath("shushan", "KillerSign", "uiatlas"), -80, -58, 172, 41);

		updateBossInfo();
        // killerID is static, so a value already set is shown straight away.
        if (killerID != 0) updateBossKillerInfo();
	}

    private void RemoveItem(ShuShanBossItemVo vo) {
        for (var i = 0; i < data.Count; i++) {
            var ivo = data[i] as ShuShanBossItemVo;
            if (ivo.bossSort == vo.bossSort) {
                data.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Keeps data sorted by ascending bornTime: the new item goes right after the last entry whose
    /// bornTime is not greater, so equal times keep arrival order. With bornTimes [0, 30], a new 10
    /// gives [0, 10, 30]; if every entry is greater, it goes to the front.
    /// </summary>
    private void AddItem(ShuShanBossItemVo vo) {
        RemoveItem(vo);
        for (var i = data.Count - 1; i >= 0; i--) {
            if ((data[i] as ShuShanBossItemVo).bornTime <= vo.bornTime) {
                data.Insert(i + 1, vo);
                return;
            }
        }
        data.Insert(0, vo);
    }

    /// <summary>
    /// Updates in place without moving, so order is unchanged; nothing happens when no entry has
    /// this bossSort.
    /// </summary>
    private void ReplaceItem(ShuShanBossItemVo vo) {
        for (int i = 0; i < data.Count;i++ ) {
            if ((data[i] as ShuShanBossItemVo).bossSort == vo.bossSort) {
                data[i] = vo;
                break;
            }
        }
    }

    public void updateBossInfo() {
        curFloorInfo = ShuShanUtil.GetBossInfo(ShuShanUtil.floorOfPlayer);
        // killerSign is made in InitUI, so calls that arrive before it ran are ignored.
        if (curFloorInfo.Count < 1 || killerSign == null) return;
        if (dragList == null) {
            const int row = 2;
            // Two rows with the columns rounded up: 5 bosses give 3 columns.
            int column = (curFloorInfo.Count + 1) / 2;
            dragList = new DragList(gameObject, new Vector4(52, -65, 210, 250), DragList.Horizontal, "dragList");
            dragList.depth = 5;
            dragList.setCell<ShuShanBossItem>(125, 105, row, column, 0);
            dragList.setLocation(52, -100, -1);
            dragList.setBarLocation(245, -160, -1);
            dragList.isHorizontalPage = false;
            dragList.setBarVisible(false);
        }
        var len = curFloorInfo.Count;
        for (var i = 0; i < len; i++) {
            var info = curFloorInfo[i];
            //项判空,保证没有获取数据的boss不会显示在界面上
            if (info == null) break;
            var returnVo = new ShuShanBossItemVo(info.boss_id, info.born_time, info.boss_sort);
            // Bosses with a countdown, or any boss while the list is still filling, are reinserted
            // in sorted position; bosses at zero only overwrite their entry in place.
            if (info.born_time > 0 || data.Count < curFloorInfo.Count) AddItem(returnVo);
            else ReplaceItem(returnVo);
        }
        dragList.setListData(data); //不能添加新列表
        dragList.refresh();
    }

	public void updateBossKillerInfoByBossID(long bossID) { //匹配中的
        if (bossID == 0) {
            ResetKiller();
        } else {
            // A boss without a recorded aim_role yields 0, which hides the head panel through
            // updateBossKillerInfo.
            killerID = ShuShanUtil.GetKillerID(bossID);
            updateBossKillerInfo();
        }
    }
    
    /// <summary>
    /// The head is shown only when ThingUtil knows the killer as a player; otherwise the killer is
    /// cleared.
    /// </summary>
    public void updateBossKillerInfo() { //匹配结束的
        if (killerID != 0) {
            var player = ThingUtil.getUserPlayerById(killerID);

            if (player != null) {
                headPanel.setVisible(true);
                headPanel.refreshData(player.data);
                return;
            }
        }
		ResetKiller();
	}

	private void ResetKiller() {
        killerID = 0;
        headPanel.setVisible(false);
    }

    //头像点击
    public void OnKillerHeadImgClick(GameObject go) {
        AudioUtil.playClickBtnSound();
        if (killerID == 0 || killerID == RolePlayer.getInstance().data.roleId) return;
        var player = ThingUtil.getUserPlayerById(killerID);
        if (player != null) {
            GlobalVar.player.clickThing(player);
            RolePlayer.getInstance().moveToObject(player, RolePlayer.FIGHT);
        }
    }
    //仇杀记录按钮
    public void OnVendettaRecordIconClick(GameObject go) {
		AudioUtil.playClickBtnSound();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("VendettaRecord", 0, ModuleParam.ACTION_AUTO));
	}

    //飞头像
    public void FlyPlayerHead(long roleId) {      
		var player = ThingUtil.getUserPlayerById(roleId);
		// Gender 1 is used when the player is not found; it picks the u{gender}_f sprite.
		int gender = 1;//设置头像显示

		if (player != null) gender = player.usData.gender;
		var headImg = UICreate.createUISprite(DataUtils.getWindowUIGo, string.Format("u{0}_f", gender), 0, 0, null, MyUISettings.atlas3);
		headImg.SetDimensions(70, 70);
		headImg.depth = 2;
		headImg.transform.parent = vendettaRecordIcon.transform;
		headImg.gameObject.AddComponent<VipItemFly>();

		// The head moves to the icon's local origin over 0.8 seconds; iTween sends the oncomplete
		// message to the head image's own GameObject.
		iTween.MoveTo(headImg.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.8f, "islocal", true, "oncomplete", "SwithOutEnd"));

	}

    /// <summary>
    /// The static killerID and instance are cleared so the proxy stops calling into a destroyed
    /// panel and the next panel starts with no killer.
    /// </summary>
    private void OnDestroy() { /*绑定变量,归0以清理变量*/
        killerID = 0;
        if (killerSign != null) { killerSign.Clean(); killerSign = null; }
        if (vendettaRecordIcon != null) { vendettaRecordIcon.Clean(); vendettaRecordIcon = null; }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("shushan", "uiatlas"));
        if (headPanel != null) { Destroy(headPanel.content); headPanel = null; }
        instance = null;
    }
}
}
