/*
 * Shows an icon and a label on the task panel that announce the next locked feature, taken from
 * the ordered functionNotice config list. Each entry holds the level at which its notice appears
 * (noticeLvl), the feature's moduleName, its openLvl, a title and tips. The constructor scans the
 * list from the start and shows the first entry whose feature is still locked. LevelUp and
 * OpenFunction later move curNoticeIndex forward as the player gains levels or unlocks the shown
 * feature. Tapping the icon opens a tips bubble, and tapping the bubble closes it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    /// <summary>
    /// 下个功能预告面板
    /// </summary>
    public class FunctionNotice
    {
        private static FunctionNotice instance;
        public static FunctionNotice Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FunctionNotice();
                }
                return instance;
            }
        }
        public static bool CanShow = false;

        /// <summary>
        /// Every scan stops at the first entry whose noticeLvl is above the player's level, so
        /// later entries are not looked at until LevelUp.
        /// </summary>
        private List<object> config;

        /// <summary>
        /// Points at the shown entry or at the next candidate; once the list is used up it equals
        /// config.Count.
        /// </summary>
        private int curNoticeIndex;
        /// <summary>
        /// Set by ShowNotice to the module of the current entry; null means no notice is pending,
        /// and LevelUp depends on that.
        /// </summary>
        private string curNoticeModuleName;

        private GameObject content;
        private Image functionIcon;
        private UILabel description;
        private UISprite tipsBg;
        private UILabel tipsContent;

        private FunctionNotice()
        {
            object jo = ConfigManager.getInstance().getMiniJson("functionNotice");
            config = JsonUtil.getMiniObject(jo, "functionNotice") as List<object>;

            // In scene 60100 nothing is chosen: curNoticeIndex stays 0 and nothing shows until
            // LevelUp rescans.
            if (PlayerData.getInstance().data.sceneId == 60100)
            {
                return;
            }

            object info;
            int lvl = PlayerData.getInstance().data.lvl;
            // Example: at level 20, with noticeLvl values 10, 15 and 25 and the first feature
            // already open, index 0 is skipped and index 1 is shown. If index 1 were also open,
            // the loop would break at index 2 because 20 < 25, leaving the index at 2 with nothing
            // shown.
            for (curNoticeIndex = 0; curNoticeIndex < config.Count; curNoticeIndex++)
            {
                info = config[curNoticeIndex];
                if (lvl < JsonUtil.getInt(info, "noticeLvl"))
                {
                    break;
                }
                if (!MainWinUtil.IsOpenedFunction(JsonUtil.getString(info, "moduleName"), false))
                {
                    ShowNotice();
                    break;
                }
            }
        }

        private void InitUI()
        {
            // The content starts hidden at (144, 125) under the task panel; ShowNotice activates
            // it.
            content = UICreate.createGameObject(TaskAndTeamPanel.instance.taskPanel.gameObject, 144, 125);
            content.name = "FunctionNotice";
            content.SetActive(false);

            functionIcon = UICreate.createImage(content, "", 0, 0, 50, 50);
            functionIcon.setSize(70, 70);
            functionIcon.onClick = OnIconClick;

            description = UICreate.createColorLabel(content, "", 0, 0, 400, 30, 20);
            description.fontSize = 16;
            description.pivot = UIWidget.Pivot.Center;
            description.transform.localPosition = new Vector3(0, -48, 0);
            description.depth = 2;
            description.applyGradient = false;
            description.color = new Color32(97, 215, 41, 255);

            // The background strip sits at depth 1, under the description label at depth 2.
            UISprite bg = UICreate.createUISprite(content, "notice", 0, -48);
            bg.SetDimensions(150, 28);
            bg.depth = 1;
        }

        private void OnIconClick(GameObject go)
        {
            PopupUtil.showTransparentBg(0, true);
            // The bubble is built on the first tap and reused after that. Its text is set again on
            // every tap because the current entry may have changed.
            if (tipsBg == null)
            {
                tipsBg = UICreate.createUISprite(content, "defaultBaseboard0", 275, -40, OnTipsPanelClick);
                tipsBg.SetDimensions(400, 100);

                // Its own panel takes a fresh popup depth and a render queue starting at 3410, so
                // the bubble draws over other UI.
                UIPanel panel = tipsBg.gameObject.AddComponent<UIPanel>();
                panel.depth = PopupUtil.getNewDepth();
                panel.renderQueue = UIPanel.RenderQueue.StartAt;
                panel.startingRenderQueue = 3410;

                tipsContent = UICreate.createLabel(tipsBg.gameObject, "", 0, 0, 100, 30, 20);
                tipsContent.effectStyle = UILabel.Effect.None;
                tipsContent.color = Color.black;
                tipsContent.spacingY = 5;
                tipsContent.overflowMethod = UILabel.Overflow.ResizeHeight;
                tipsContent.SetDimensions(350, 100);
                tipsContent.transform.localPosition = new Vector3(-175, -4, 0);

                // The sprite's collider is widened to the whole screen, so a tap anywhere reaches
                // OnTipsPanelClick.
                BoxCollider bg = tipsBg.gameObject.GetComponent<BoxCollider>();
                bg.size = new Vector3(GlobalVar.fullScreenWidth, GlobalVar.fullScreenHeight);
            }
            else tipsBg.gameObject.SetActive(true);
            tipsContent.text = JsonUtil.getString(config[curNoticeIndex], "tips");
        }

        private void OnTipsPanelClick(GameObject go)
        {
            PopupUtil.showTransparentBg(0, false);
            tipsBg.gameObject.SetActive(false);
        }

        public void LevelUp(int lvl)
        {
            if (curNoticeIndex == config.Count) return;

            // Only runs the scan while no notice is pending; a shown notice moves on through
            // OpenFunction instead.
            if (curNoticeModuleName == null)
            {
                // Skips every entry whose feature is already open, then shows the next one only if
                // its noticeLvl has been reached. Otherwise the index waits there for a later
                // level-up.
                while (curNoticeIndex < config.Count
                    && MainWinUtil.IsOpenedFunction(JsonUtil.getString(config[curNoticeIndex], "moduleName"), false)) curNoticeIndex++;
                if (curNoticeIndex < config.Count
                    && lvl >= JsonUtil.getInt(config[curNoticeIndex], "noticeLvl")) ShowNotice();
            }
        }

        public void OpenFunction(string funName)
        {
            if (string.IsNullOrEmpty(funName)) return;
            // Only unlocking the feature that is currently announced moves the notice on.
            if (funName == curNoticeModuleName)
            {
                ShowNextNoticeIfCan();
            }
        }

        private void ShowNextNoticeIfCan()
        {
            // Moves forward one entry only. If that entry's feature is already open, CanShowNotice
            // rejects it and the notice is hidden.
            curNoticeIndex++;

            if (CanShowNotice()) ShowNotice();
            else
            {
                // With the module name cleared, a later LevelUp resumes the scan from the new
                // index.
                curNoticeModuleName = null;
                if (functionIcon != null) functionIcon.Url = null;
                content.SetActive(false);
            }
        }

        private bool CanShowNotice()
        {
            // True only for an entry inside the list whose noticeLvl has been reached and whose
            // feature is still locked.
            if (curNoticeIndex < config.Count)
            {
                object info = config[curNoticeIndex];
                int lvl = PlayerData.getInstance().data.lvl;
                return
                    JsonUtil.getInt(info, "noticeLvl") <= lvl
                    && !MainWinUtil.IsOpenedFunction(JsonUtil.getString(info, "moduleName"), false);
            }
            else return false;
        }

        private void ShowNotice()
        {
            // The UI is built the first time a notice is shown.
            if (content == null) InitUI();

            object info = config[curNoticeIndex];
            curNoticeModuleName = JsonUtil.getString(info, "moduleName");
            string iconName = NewBieUtil.GetIconName(curNoticeModuleName);
            // With no icon name from NewBieUtil, the module decides. The _11 modules return early
            // when their MainWinUtil flag is off, and unknown modules are logged and return. Both
            // returns leave curNoticeModuleName set and the content unchanged.
            if (iconName == null)
            {
                switch (curNoticeModuleName)
                {
                    case "newbieWing":
                        iconName = "Role";
                        // The wing notice is skipped if the player already owns a wing. Each skip
                        // recurses to the next entry; past the end of the list the notice hides.
                        if (PlayerData.getInstance().data.wingId != 0) //已经有翅膀
                        {
                            curNoticeIndex++;
                            if (curNoticeIndex < config.Count) ShowNotice();
                            else
                            {
                                curNoticeModuleName = null;
                                content.SetActive(false);
                            }
                            return;
                        }
                        break;
                    case "pk":
                        iconName = "PK";
                        break;
                    case "masterpiece_11":
                        if (!MainWinUtil.isOpenMasterpiece)
                        {
                            return;
                        }
                        break;
                    case "pifeng_11":
                        if (!MainWinUtil.isOpenPiFeng)
                        {
                            return;
                        }
                        break;
                    case "soulweapon_11":
                        if (!MainWinUtil.isOpenSoulWeapon)
                        {
                            return;
                        }
                        break;
                    case "spoor_11":
                        if (!MainWinUtil.isOpenSpoor)
                        {
                            return;
                        }
                        break;
                    case "fightSoul_11":
                        if (!MainWinUtil.isOpenFightSoul)
                        {
                            return;
                        }
                        break;
                    default:
                        Debug.Log("没图标的的功能预告:" + curNoticeModuleName);
                        return;
                }
            }
            else
            {
                // Any suffix from the first underscore on is dropped, so a name such as abc_1
                // becomes abc.
                int extFlagIndex = iconName.IndexOf('_');
                if (extFlagIndex != -1) iconName = iconName.Substring(0, extFlagIndex);
            }

            // The language string 106012 is formatted with the converted openLvl and the title.
            functionIcon.Url = UrlManager.GetImagesPath("newbie/" + iconName + ".png");
            description.text = string.Format(LanUtil.getValue(106012)
                , PlayerInfoUtil.ChangeLvl(JsonUtil.getInt(info, "openLvl"))
                , JsonUtil.getString(info, "title"));

            content.SetActive(true);
        }
    }
}
