/*
 * Builds a pop-up grid of feature icons that opens from one surface icon, and turns a click on
 * each icon into opening its window. CreatePanel creates the content object, background, a large
 * toggle collider and a UIPanel. It then loads the topRightIcon config and calls the virtual
 * RefreshIcon, which AwardPanel overrides to add or remove icons. Each add or remove runs
 * IconOpenSwitch, which gates icons by function-open flags and lays the active ones out in rows of
 * four. SetTipsData lights the surface icon's tip marker when any visible icon has a tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class OtherIconPanel
{
    /// <summary>
    /// Mirrors whether content is active; SetEnable keeps the two in step.
    /// </summary>
    public bool show = false;
    /// <summary>
    /// Icons in insertion order. Layout counts only the active ones, so hidden entries leave no
    /// gaps.
    /// </summary>
    public List<CustomInlayButton> iconList = new List<CustomInlayButton>();
    protected const string extremeVIP = "extremeVIP";
    protected const string gameBox = "gameBox";
    protected GameObject content;
    protected UISprite bg;
    protected bool showTips;
    
    /// <summary>
    /// Each grid cell is IconWidth plus IconPadding wide (82 units) and 80 units tall.
    /// </summary>
    protected int IconWidth = 76;
    protected int IconHeight = 74;
    protected int IconPadding = 6;
    private UIPanel uiPanel;
    protected Dictionary<string, object> configData;
    private CustomInlayButton surfaceIcon;

    public void CreatePanel(GameObject parent,CustomInlayButton icon)
    {
        surfaceIcon = icon;
        content = UICreate.createGameObject(parent, 0, 0, 0);
        content.name = "content";
        content.gameObject.transform.localScale = Vector3.one;
        bg = UICreate.createUISprite(content, "rewardBlcakBg", 0, 0, null, null);
        bg.pivot = UIWidget.Pivot.TopRight;
        bg.name = "bgSprite";
        bg.transform.localScale = Vector3.one;
        bg.SetDimensions(325, 100);
        bg.transform.localPosition = new Vector3(0, 90, 0);
        // The collider covers a 1136 by 640 area centred at (-220, -145), so a click almost
        // anywhere on it reaches thisClick and toggles the panel.
        BoxCollider boxc = content.gameObject.AddComponent<BoxCollider>();
        boxc.size = new Vector3(1136, 640,0);
        boxc.center=new Vector3(-220,-145);
        content.AddComponent<UIEventListener>().onClick = thisClick;
        uiPanel = content.AddComponent<UIPanel>();
        // NGUI then renders this panel's widgets from render queue 3410 onward, at a fresh depth
        // from PopupUtil.
        uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        uiPanel.startingRenderQueue = 3410;
        uiPanel.depth = PopupUtil.getNewDepth();
        // configData must be loaded before RefreshIcon, since the override in AwardPanel reads it.
        configData = ConfigManager.getInstance().getMiniJson("topRightIcon");
        RefreshIcon();
    }

    void CheckNewbie()
    {
        // If the guide targets an icon that is not in iconList, the guide is ended and logged
        // instead of being shown.
        if (NewBieUtil.IsGuiding())
        {
            CustomInlayButton icon = GetIconByName(TopRightPanel.instance.newbieIconName);
            if (icon == null)
            {
                NewBieUtil.GuideOver();
                DebugManager.Log("can't find the icon:" + TopRightPanel.instance.newbieIconName);
            }
            else
            {
                Vector3 pos = icon.transform.localPosition;
                pos.z = -10;
                icon.transform.localPosition = pos;
                NewBieUtil.ShowGuiding(icon, null, 0, 0.01f);
            }
        }        
    }

    /// <summary>
    /// Linear search by GameObject name that returns the first match, or null.
    /// </summary>
    public CustomInlayButton GetIconByName(string name)
    {
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].name == name) return iconList[i];
        }
        return null;
    }


    /// <summary>
    /// Hook run at the end of CreatePanel; the base version adds nothing.
    /// </summary>
    public virtual void RefreshIcon()
    {

    }
    private void thisClick(GameObject go)
    {
        showOrHide();
    }

    public void showOrHide()
    {
        // Opening re-checks which icons are unlocked and re-lays them out before any newbie guide
        // is attached, so the guide points at the icon's final position.
        show = !show;        
        SetEnable(show);

        if (show)
        {
            IconOpenSwitch();
            CheckNewbie();
        }
    }

    public void SetEnable(bool IsEnable)
    {
        show = IsEnable;
        content.gameObject.SetActive(IsEnable);
        // Depth is reassigned only while below 15; once it is 15 or more the panel keeps it.
        if(uiPanel.depth < 15)
            uiPanel.depth = PopupUtil.getNewDepth();
    }

    /// <summary>
    /// Called at the start of every relayout; AwardPanel uses it to open its surface module when
    /// any icon is active.
    /// </summary>
    public virtual void ShowSurfaceIcon() { }

    public void ResetAllIconPos()
    {
        ShowSurfaceIcon();
        // index counts only active icons, packing them into four columns: x = -125 + 82 * (index %
        // 4), y = 40 - 80 * (index / 4). Example: index 5 lands at (-43, -40), and the background
        // becomes 325 by 180.
        int index = 0;
        Vector2 pos;
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].gameObject.activeSelf)
            {
                pos = new Vector3(-125 + (IconWidth + IconPadding) * (index % 4), 40 - (index / 4) * 80);
                iconList[i].setLocation((int)pos.x, (int)pos.y, -10);
                // The last active icon decides the final height. With no active icons the
                // background keeps its previous size.
                bg.SetDimensions(325, 100 + (index / 4) * 80);
                index++;
            }
        }        
    }
    public CustomInlayButton addNewIcon(string name)
    {
        // The starting slot uses the count before the new icon is appended. IconOpenSwitch below
        // then runs ResetAllIconPos, which moves every active icon to its packed position.
        Vector2 pos = new Vector3(-120 + (IconWidth + IconPadding) * (iconList.Count % 4), 40 - (iconList.Count / 4) * 80);
        bg.SetDimensions(325, 100 + (iconList.Count / 4) * 80);
        CustomInlayButton btn = MainWinUtil.getInlayIcon(content, name, "icon_" + name, "click_Mask", "", IconWidth, IconHeight, (int)pos.x, (int)pos.y, true);
        btn.setDepth(5);
        // Every icon shares onClickHandler, which dispatches on the button's name.
        btn.onClick = onClickHandler;
        iconList.Add(btn);
        IconOpenSwitch();
        return btn;
    }
    public virtual void RemoveIcon(CustomInlayButton icon)
    {
        // A null icon is ignored. Otherwise the button is disposed, and visibility, layout and the
        // surface tip marker are recomputed from the icons that remain.
        if (icon == null) return;
        iconList.Remove(icon);
        icon.dispose();
        Vector2 pos = new Vector2(0, 0);
        IconOpenSwitch();
        SetTipsData();
    }
    public void SetTipsData()
    {
        // Example: if the only icon with a tip is currently inactive, showTips stays false and the
        // surface marker is cleared.
        showTips = false;
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].isHasTips && iconList[i].gameObject.activeSelf)
            {
                showTips = true;
                break;
            }
        }
        // Unity's boolean test skips the call when the surface icon is null or already destroyed.
        if(surfaceIcon) surfaceIcon.ShowTips(showTips);
    }
    public void SetLocation(int x, int y, int z = 0)
    {
        content.gameObject.transform.localPosition = new Vector3(x, y, z);
    }
    protected bool isEnoughLv(int lv)
    {
        // In scene 60100 the lv argument is ignored and only players at level 1 or below qualify.
        // Elsewhere the player needs at least level lv.
        if (PlayerData.getInstance().data.sceneId == 60100) return PlayerData.getInstance().data.lvl <= 1;
        else
            return PlayerData.getInstance().data.lvl >= lv;
    }
    public void onClickHandler(GameObject go)
    {
        ActivityIcon ai = go.GetComponent<CustomInlayButton>();
        // Each case opens a module through a menuOpen notification. sacrifice, panic and
        // extremeVIP also send sClickTipIcon with their module id, and activity and panic clear
        // their own tip first.
        switch (ai.name)
        {
            case "zhanyaofengmo":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao", 0, ModuleParam.ACTION_AUTO));
                break;
            case "duplicate":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList", 0, ModuleParam.ACTION_AUTO));
                break;
            case "activity":
                (ai as CustomInlayButton).ShowTips(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, ModuleParam.ACTION_AUTO));
                break;
            case "challenge":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("area", 0, ModuleParam.ACTION_AUTO));
                break;
            case "training":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Training", 0, ModuleParam.ACTION_AUTO));
                break;
            case "npcShop":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shop", 0, ModuleParam.ACTION_AUTO));
                break;
            case "sacrifice":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SacrificeWindow", 0, ModuleParam.ACTION_AUTO));
                AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName("sacrifice"));
                break;
            case "download":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("updateResourceBg", 0, ModuleParam.ACTION_AUTO));
                break;
            case "panic":
                (ai as CustomInlayButton).ShowTips(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying", 0, ModuleParam.ACTION_AUTO));
                AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName("panic"));
                break;
            case "welfare":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("welfare", 0, ModuleParam.ACTION_AUTO));
                break;
            case "LevelAward":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("LevelAward", 0, ModuleParam.ACTION_AUTO));
                break;
            case "onLineRewards":                
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("OnlineAwardWindow", 0, ModuleParam.ACTION_AUTO));
                break;
            case "aiFuben":
                AIFuBenUtil.openAIFuBen();
                break;            
            case "talisman":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TalismanUpgrade", 0, ModuleParam.ACTION_AUTO));
                break;
            case "ZhenMo":
                // The tower window opens only while its flag is set; otherwise the click just
                // closes the panel.
                if (MainWinUtil.isOpenMonsterTower)
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MagicTower", 0, ModuleParam.ACTION_AUTO));
                break;
            case extremeVIP:
                AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName(extremeVIP));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("ExtremeVIP", 0, ModuleParam.ACTION_AUTO));
                break;
            case "artifact":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Artifact", 0, ModuleParam.ACTION_AUTO));
                break;
            case "masterpiece":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Masterpiece", 0, ModuleParam.ACTION_AUTO));
                break;
            case gameBox:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("DownloadGetGift", 0, ModuleParam.ACTION_AUTO));
                break;
            case "100000047":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Hunter", 0, ModuleParam.ACTION_AUTO));
                break;
            case "heart":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Heart", 0, ModuleParam.ACTION_AUTO));
                break;
            case "spoor":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Spoor", 0, ModuleParam.ACTION_AUTO));
                break;
            case "godRing":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("GodRing", 0, ModuleParam.ACTION_AUTO));
                break;
            case "soulweapon":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SoulWeapon", 0, ModuleParam.ACTION_AUTO));
                break;
            case "pifeng":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFeng", 0, ModuleParam.ACTION_AUTO));
                break;
            case "fightSoul":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FightSoul", 0, ModuleParam.ACTION_AUTO));
                break;
             case "instrument":
                InstrumentUtil.jump = 0;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MagicAppliances", 0, ModuleParam.ACTION_AUTO));
                break;
            case "spanLadder":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanLadder", 0, ModuleParam.ACTION_AUTO));
                break;
        }
        // Runs for every click, matched or not: the panel closes and the surface tip marker is
        // recomputed, picking up any tip cleared above.
        SetEnable(false);
        SetTipsData();
    }

    public void IconOpenSwitch()
    {
        // Icons whose names match no branch keep their current active state. Several gates need
        // both the function to be opened and a separate flag on MainWinUtil.
        for (int i = 0; i < iconList.Count; i++)
        {

            CustomInlayButton btn = iconList[i];
            if (btn.name == "npcShop")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("shop"));
            }
            else if (btn.name == "sacrifice")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("SacrificeWindow"));
            }
            else if (btn.name == "panic")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("panicBuying"));
            }
            else if (btn.name == "zhanyaofengmo")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("fuBenZhanYao"));
            }
            else if (btn.name == "duplicate")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("20500"));
            }
            else if (btn.name == "challenge")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("area"));
            }
            else if (btn.name == "talisman")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("TalismanUpgrade") && MainWinUtil.isOpenTalisman);
            }
            else if (btn.name == "ZhenMo")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("MagicTower") && MainWinUtil.isOpenMonsterTower);
            }
            else if (btn.name == "artifact")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Artifact") && MainWinUtil.isOpenArtifact);
            }
            else if (btn.name == "masterpiece")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Masterpiece") && MainWinUtil.isOpenMasterpiece);

            }
            else if (btn.name == "heart")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Heart") && MainWinUtil.isOpenHeart);
            }
            else if (btn.name == "spoor")
            {
                btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("Spoor") && MainWinUtil.isOpenSpoor);
            }
            else if (btn.name == "download" && !AutoUpdateUtil.hasDownReward && (AutoUpdateUtil.isUpdatingBgOver || AutoUpdateUtil.isIgnoreUpdateBgResource))
            {
                btn.gameObject.SetActive(false);
            }

            else
            {
                // These are separate ifs, but each tests a different name, so at most one applies
                // to a given button.
                if (btn.name == "godRing")
                {
                    btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("GodRing") && MainWinUtil.isOpenGodRing);
                }
                if (btn.name == "soulweapon")
                {
                    btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("SoulWeapon") && MainWinUtil.isOpenSoulWeapon);
                }
                if (btn.name == "pifeng")
                {
                    btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("PiFeng") && MainWinUtil.isOpenPiFeng);
                }
                if (btn.name == "instrument")
                {
                    btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("MagicAppliances") && MainWinUtil.isOpenInstrument);
                }
                if (btn.name == "download" && AutoUpdateUtil.hasDownReward) btn.gameObject.SetActive(true);
                if (btn.name == "fightSoul")
                {
                    btn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("FightSoul") && MainWinUtil.isOpenFightSoul);
                }
            }

           
        }
        // Relayout follows every gate pass, so each add, remove or open ends with a packed grid.
        ResetAllIconPos();
    }

}

/// <summary>
/// Award variant whose icons come from the topRightIcon config plus notifications for welfare,
/// online rewards and level awards. The most recently constructed panel is stored in instance.
/// </summary>
public class AwardPanel : OtherIconPanel
{
    public static AwardPanel instance;
    public static string module = "AwardIcon";    
    public override void ShowSurfaceIcon()
    {
        base.ShowSurfaceIcon();
        // Opens the AwardIcon function as soon as one icon is active. With none active it does
        // nothing and does not undo an earlier call.
        for (int i = 0; i < iconList.Count; i++)
        {
            if (iconList[i].gameObject.activeSelf)
            {
                MainWinUtil.OpenFunction(module);
                return;
            }
        }        
    }
    public AwardPanel(GameObject parent, CustomInlayButton icon)
    {
        instance = this;
        CreatePanel(parent, icon);
        // Renames the content object after CreatePanel has named it content.
        content.name = "AwardPanel";
    }
    public override void RefreshIcon()
    {
        base.RefreshIcon();
        Dictionary<string, object> _data;        
        // Keys are the strings 1 through configData.Count, so only entries numbered contiguously
        // from 1 are visited, and missing keys are skipped. Each entry supplies res, lv and type.
        for(int i =1;i<=configData.Count;i++)
        {
            string index = i.ToString();
            object temp;
            if (!configData.TryGetValue(index, out temp))
                continue;
            _data = temp as Dictionary<string, object>;
            string iconName = _data["res"].ToString();
            // An icon whose level requirement is not met is removed if present, so it disappears
            // on the next refresh.
            if (!isEnoughLv(Convert.ToInt32(_data["lv"])))
            {
                if (GetIconByName(iconName) != null) RemoveIcon(GetIconByName(iconName));
                continue;
            }
            // The gameBox entry bypasses the existing-icon and type checks; refreshGameBox adds or
            // removes it itself.
            if (iconName == gameBox)
            {
                refreshGameBox();
                continue;
            }
            if (GetIconByName(iconName) != null) continue;
            // Only type 3 entries become icons here. Existing icons were skipped above, so a
            // refresh never duplicates one.
            if (Convert.ToInt32(_data["type"]) == 3)
            {
                if (iconName == extremeVIP)
                {
                    showExtremeVIP(iconName);
                }else{
                    CustomInlayButton btn = addNewIcon(iconName);                    
                    if(btn.name == "") btn.onClick = onClickHandler;
                }
            }
        }

    }
    private void showExtremeVIP(string iconName)
    {
        if (ExtremeVIPWindow.qq == -1) return;
        CustomInlayButton btn = addNewIcon(iconName);
        // After the icon is added, tip statuses are initialised and a tip update for id 1046 is
        // requested.
        TipsIconVo.InitStatues();
        AppFacade.getInstance().SendNotification("rUpdateSingleIconTips", 1046);
    }
    void refreshGameBox()
    {
        // The current market must appear under gameBox49.market in the sdkContact config. Contains
        // compares boxed values, so listed ids match only when stored as 64-bit integers like the
        // converted market.
        List<object> gameBoxMarkets = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("sdkContact"), "gameBox49.market") as List<object>;
        if (gameBoxMarkets == null) return;
        if (!gameBoxMarkets.Contains(Convert.ToInt64(ServerConfig.market))) return;
        CustomInlayButton btn = GetIconByName("gameBox");
        // Within a listed market the icon follows isOpenGameBox: it is added once while open and
        // removed while closed.
        if (MainWinUtil.isOpenGameBox)
        {
            if (btn == null)
            {
                btn = addNewIcon("gameBox");
                btn.onClick = onClickHandler;
            }

        }
        else
        {
            if (btn != null) RemoveIcon(btn);
        }
    }


    public void welfareNoti(System.Object data)
    {        
        // The payload is a Hashtable whose award_num must unbox as int. A missing welfare icon is
        // created, and the welfare function opened, before the tip is set.
        Hashtable hashtable = data as Hashtable;       
        CustomInlayButton btn = GetIconByName("welfare");
        if (btn == null)
        {
            btn = addNewIcon("welfare");
            MainWinUtil.OpenFunction("welfare");
            if (btn == null) return;
        }
        int awardCount =  (int)hashtable["award_num"];
        // Example: award_num 2 lights the welfare tip and 0 clears it. SetTipsData then updates
        // the surface marker.
        btn.ShowTips(awardCount > 0);
        SetTipsData();        
    }
    public void updateWelfareIcon(object data)
    {
        CustomInlayButton btn = GetIconByName("welfare");
        // Only an existing welfare icon is updated; its tip follows WelfareUtil.notice_num.
        if (btn == null) return;
        btn.ShowTips(WelfareUtil.notice_num > 0);
        SetTipsData();
    }
    public void onlineAwardNoti(System.Object data)
    {        
        Hashtable hashtable = data as Hashtable;
        CustomInlayButton btn = GetIconByName("onLineRewards");        
        int left_time =(int)hashtable["left_time"];
        int award_num = (int)hashtable["award_num"];
        // The icon exists while a countdown or unclaimed awards remain. Example: left_time 300 and
        // award_num 0 keeps it with a 300 countdown, the _enable sprite and no tip. Both at 0
        // removes it.
        if (btn == null && (left_time != 0 || award_num != 0))
        {
           btn= addNewIcon("onLineRewards");
        }
        if (left_time == 0 && award_num == 0)//如果没有奖励数目并且没有在线倒计时则移除按钮
        {
            // RemoveIcon returns at once when no icon exists.
            RemoveIcon(btn);            
        }
        else
        {            
            if (btn == null) return;
            btn.setCountDown(left_time);
            btn.setTextlabelPosition(new Vector3(-1,-30,0));
            if ((int)hashtable["award_num"] == 0)
            {
                btn.setSpriteName("icon_onLineRewards_enable", "icon_onLineRewards_enable", "icon_onLineRewards_enable", "MyUISettings");
            }
            else
            {
                 btn.setSpriteName("icon_onLineRewards", "icon_onLineRewards", "icon_onLineRewards", "MyUISettings");
            }
            btn.ShowTips((int)hashtable["award_num"] != 0);
            SetTipsData(); 
        }   
    }

    public void ShowLvAwardIcon(int awardCount)
    {        
         CustomInlayButton btn = GetIconByName("LevelAward");
         // The level-award icon follows whether LevelAward is opened: it is created on demand when
         // open and removed when not. Its tip shows for any positive awardCount.
         if (MainWinUtil.IsOpenedFunction("LevelAward"))
         {
             if (btn == null)
             {
                 btn = addNewIcon("LevelAward");
                 if (btn == null) return;
             }
             btn.ShowTips(awardCount>0);
         }
         else
         {
             if (btn != null)
             {
                 RemoveIcon(btn);
             }
         }
       SetTipsData();
    }
}
