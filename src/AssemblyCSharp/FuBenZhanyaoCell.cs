/*
 * Shows one level entry of a list, built as a ListCell, from a dictionary of level data. The atlas
 * loads asynchronously, so widgets only exist after initUI runs. Any setData call that arrives
 * before then is stored in objData and replayed at the end of initUI. A started level shows its
 * name in green, a cleared badge and up to three lit stars. A level that has not started shows a
 * red level-requirement text and a lock.
 */
using System;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
    public class FuBenZhanyaoCell : ListCell
    {
        private Image bg1;
        private UISprite bg2;
        private UISprite selectBg;
        private UISprite state;
        private UISprite star1;
        private UISprite star2;
        private UISprite star3;
        private UILabel lblName;
        private Button btnChallenge;
        /// <summary>
        /// Holds data passed to setData before the widgets exist; initUI reads it once the atlas
        /// has loaded.
        /// </summary>
        private object objData;

        protected override void createChildren()
        {
            // Widgets are built in the load callback, not here, so every widget field stays null
            // until initUI runs.
            LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?", ""), initUI, null, null, null, 2);
        }
        private void initUI(LoadParam param)
        {
            UIAtlas atlas = param.uiatlas;
            bg1 = UICreate.create<Image>(this.gameObject, 0f, 0f, 0f);
            bg1.enable = false;
            bg1.setLocation(58f, -40f, 0.01f);
            bg2 = UICreate.createUISprite(this.gameObject, "state1", 55, -38, null, atlas);
            bg2.depth = 1;
            selectBg = UICreate.createUISprite(this.gameObject, "fuben_item_selected", 65, -90, null, atlas);
            selectBg.depth = -1;
            state = UICreate.createUISprite(this.gameObject, "lock_bg", 63, -40, null, atlas);
            state.gameObject.SetActive(false);
            UICreate.createUISprite(this.gameObject, "bg2", 62, -140, null, atlas);
            star1 = UICreate.createUISprite(this.gameObject, "petSoulStar0", 32, -110);
            star2 = UICreate.createUISprite(this.gameObject, "petSoulStar0", 54, -110);
            star3 = UICreate.createUISprite(this.gameObject, "petSoulStar0", 75, -110);
            lblName = UICreate.createLabel(gameObject, "", 32, -140, 100, 30, 20);
            // Replays data that setData received while the atlas was still loading.
            if (objData != null)
                setData(objData);
        }

        protected override void setData(object obj)
        {
            // bg1 is the first widget initUI creates, so a null bg1 is the test for whether the UI
            // has been built yet.
            if (bg1 == null)
            {
                objData = obj;
            }
            else
            {
                Dictionary<string, object> dic = obj as Dictionary<string, object>;
                lblName.text = dic["name"].ToString();
                bg1.Url = UrlManager.GetImagesPath("fuben/zhanyao_item_bg" + dic["index"] + ".png");
                // The keys is_started, is_passed, start_level and lvl are read with
                // Convert.ToInt32, so they may arrive as any numeric JSON type.
                bool showed = Convert.ToInt32(dic["is_started"]) == 1;
                selectBg.gameObject.SetActive(showed);
                if (showed)
                {
                    lblName.color = new UnityEngine.Color(0, 1, 0);
                    bg2.gameObject.SetActive(Convert.ToInt32(dic["is_passed"]) == 1);
                    state.gameObject.SetActive(false);
                    bg1.gameObject.SetActive(true);
                    // start_level is the count of lit stars: star N lights when start_level > N-1.
                    // For example, start_level 2 lights star1 and star2 and leaves star3 dark; 0
                    // leaves all three dark.
                    if (Convert.ToInt32(dic["start_level"]) > 0)
                        star1.spriteName = "petSoulStar5";
                    else
                        star1.spriteName = "petSoulStar0";

                    if (Convert.ToInt32(dic["start_level"]) > 1)
                        star2.spriteName = "petSoulStar5";
                    else
                        star2.spriteName = "petSoulStar0";

                    if (Convert.ToInt32(dic["start_level"]) > 2)
                        star3.spriteName = "petSoulStar5";
                    else
                        star3.spriteName = "petSoulStar0";
                }
                else
                {
                    // Overwrites the name set above. If the player already meets the level
                    // requirement, one fixed text is shown; otherwise a formatted text that
                    // includes the required lvl.
                    if (PlayerData.getInstance().data.lvl >= Convert.ToInt32(dic["lvl"]))
                        lblName.text = LanUtil.getValue("102335");
                    else
                        lblName.text = string.Format(LanUtil.getValue("102336"), dic["lvl"]);
                    lblName.color = new UnityEngine.Color(1, 0, 0);
                    state.gameObject.SetActive(true);
                    bg1.gameObject.SetActive(false);
                    bg2.gameObject.SetActive(false);
                    star1.spriteName = "petSoulStar0";
                    star2.spriteName = "petSoulStar0";
                    star3.spriteName = "petSoulStar0";
                }
            }
        }
        /// <summary>
        /// Selection only swaps the highlight sprite and moves it between y -42 and y -90. It is
        /// ignored until initUI has created selectBg.
        /// </summary>
        public override void selected(bool b)
        {
            if (selectBg == null)
                return;
            if (b)
            {
                selectBg.spriteName = "fuben_item_selected2";
                selectBg.transform.localPosition = new UnityEngine.Vector3(65f, -42f);
            }
            else
            {
                selectBg.spriteName = "fuben_item_selected";
                selectBg.transform.localPosition = new UnityEngine.Vector3(65f, -90f);
            }
            selectBg.MakePixelPerfect();
        }
    }
}
