/*
 * A friend-list row for a drag list that shows one FriendVO's head image, name, level, intimacy,
 * position text and optional flower, strength and checkbox controls. createChildren builds the
 * fixed widgets once, and setData then fills them and shows or hides parts depending on which
 * friend window FriendUtil.currentWinIndex names at bind time. Clicks on the row or head image go
 * to onAllClick. When the row has a checkbox, the click toggles it. Otherwise the click sends the
 * row's data out as a notification and makes this row the single highlighted selection through
 * FriendWindow.instance.currentSelect. The static showSendFlowerButton flag and
 * MainWinUtil.isOpenStrength decide at creation time whether the flower and strength buttons exist
 * at all.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendItem : DragListCell
    {
        /// <summary>
        /// Shared by every row and read only in createChildren, so changing it affects only rows
        /// whose children are built afterwards.
        /// </summary>
        public static bool showSendFlowerButton = false;
        private UILabel playerNameLabel;
        private UILabel lvLabel;

        private UISprite headImage;
        private UIAtlasSimpleBg intimacyimg = null; //親密度
        private UILabel intimacylvl = null; // 親密度lvl

        /// <summary>
        /// Created lazily in setData, and only while the manage window is current; whether it
        /// exists decides whether onAllClick toggles a checkbox or does single selection.
        /// </summary>
        private CheckBox checkBox;
        private UISprite itemBg;
        private UILabel posLabel;

        private AtlasButton flowerBnt = null;
        private AtlasButton powerBtn = null; //赠送体力

        public FriendItem()
        {
        }

        /// <summary>
        /// Each widget is built only while its field is null, so calling this again adds no
        /// duplicates; the x values passed in are local offsets along the 419-wide row.
        /// </summary>
        protected override void createChildren()
        {
            // Routes a click anywhere on the row to the same handler the head image uses.
            this.onClick = this.onAllClick;

            if (this.itemBg == null)
            {
                this.itemBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 182, 0);
                this.itemBg.SetDimensions(419, 95);
                // CalculateNextDepth returns a depth above the widgets already under this object,
                // so creation order is stacking order and the background stays lowest.
                this.itemBg.depth = NGUITools.CalculateNextDepth(this.gameObject);
                this.itemBg.name = "itemBg";
            }
            if (this.headImage == null)
            {
                this.headImage = UICreate.createUISprite(this.gameObject, "u1_f", 13, 0);
                this.headImage.SetDimensions(PackUtil.packImageWidth + 8, PackUtil.packImageHeight + 8);
                this.headImage.name = "HeadImage";
                // The head image gets its own listener, which plays the click sound and then
                // defers to onAllClick.
                this.headImage.gameObject.AddComponent<UIEventListener>().onClick = this.onHeadImageClick;
                this.headImage.depth = NGUITools.CalculateNextDepth(this.gameObject);
            }

            if (this.playerNameLabel == null)
            {
                this.playerNameLabel = UICreate.createYellowLabel(this.gameObject, "label", 0, 0, 100, 30, 20);
                this.playerNameLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                this.playerNameLabel.name = "playerNameLabel";
                this.playerNameLabel.fontSize = 22;
                this.playerNameLabel.transform.localPosition = new Vector3(61.3f, 15f, 0f);
                this.playerNameLabel.SetDimensions(220, 30);
            }
            if (this.lvLabel == null)
            {
                this.lvLabel = UICreate.createYellowLabel(this.gameObject, "label", 0, 0, 100, 30, 20);
                this.lvLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                this.lvLabel.name = "lvLabel";
                this.lvLabel.fontSize = 20;
                this.lvLabel.transform.localPosition = new Vector3(65, -18, 0);
                this.lvLabel.SetDimensions(150, 30);
            }
            // 好友位置
            if (this.posLabel == null)
            {
                this.posLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
                this.posLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                this.posLabel.name = "posLabel";
                this.posLabel.overflowMethod = UILabel.Overflow.ClampContent;
                this.posLabel.SetDimensions(190, 20);
                this.posLabel.transform.localPosition = new Vector3(270, 0, 0);
                this.posLabel.gameObject.SetActive(false);
            }
            //亲密度
            if (this.intimacyimg == null)
            {
                this.intimacyimg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("wedding", "red", "uiatlas"), 187, 0, 72, 60);
                this.intimacyimg.type = UISprite.Type.Filled;
                this.intimacyimg.fillDirection = UISprite.FillDirection.Vertical;
                this.intimacyimg.depth = NGUITools.CalculateNextDepth(this.gameObject);
                // The UIButton below only receives clicks through a collider; it is sized to the
                // 72x60 image and then kept in step by autoResizeBoxCollider.
                this.intimacyimg.gameObject.AddComponent<BoxCollider>().size = new Vector3(72, 60, 0);
                this.intimacyimg.autoResizeBoxCollider = true;
                this.intimacyimg.name = "intimacyimg";

                UIButton button = this.intimacyimg.gameObject.AddComponent<UIButton>();
                button.onClick.Add(new EventDelegate(() =>
                {
                    TipsPanel.getInstance().ShowWindow(LanUtil.getValue(107900), "", 425, 325, 20, 0, 0, true);
                }));
            }

            if (this.intimacylvl == null)
            {
                this.intimacylvl = UICreate.createLabel(this.gameObject, "0", 159, 0, 100, 30, 20);
                this.intimacylvl.SetDimensions(58, 18);
                this.intimacylvl.overflowMethod = UILabel.Overflow.ShrinkContent;
                this.intimacylvl.alignment = NGUIText.Alignment.Center;
                // Assigns one new depth to both the intimacy label and the name label, so the name
                // label moves up to the same layer.
                this.intimacylvl.depth = this.playerNameLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
                this.intimacylvl.name = "intimacylvl";
            }

            if (FriendItem.showSendFlowerButton)
            {
                if (this.flowerBnt == null)
                {
                    this.flowerBnt = UICreate.createAtlasBtn(this.gameObject, UrlManager.ModuleAtlasPath("wedding", "flower", "uiatlas"), "", 267, 0, 65, 70);
                    this.flowerBnt.SetDepth(NGUITools.CalculateNextDepth(this.gameObject));
                    this.flowerBnt.onClick = OnClickFlowerButton;
                    this.flowerBnt.name = "flowerBnt";
                }
            }

            // 赠送体力按钮
            if (this.powerBtn == null && MainWinUtil.isOpenStrength)
            {
                this.powerBtn = UICreate.createAtlasBtn(this.gameObject, UrlManager.ModuleAtlasPath("wedding", "food", "uiatlas"), "", 349, 0, 70, 64);
                this.powerBtn.SetDepth(NGUITools.CalculateNextDepth(this.gameObject));
                this.powerBtn.onClick = OnClickPowerButton;
            }
            // Keeps the row's x and y but sets z to -10.
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, -10f);
            // The base class's own child setup runs after all of this row's widgets exist.
            base.createChildren();
        }

        /// <summary>
        /// Expects createChildren to have run, because intimacyimg is only assigned there.
        /// </summary>
        public void SetIntimacy(String spriteName)
        {
            this.intimacyimg.spriteName = spriteName;
        }

        private void onHeadImageClick(GameObject go)
        {
            AudioUtil.biaoqianClickBtnSound();
            this.onAllClick(go);
        }

        /// <summary>
        /// With a checkbox, only the checkbox state flips and the background is forced back to the
        /// unhighlighted sprite. Without one, the row notifies listeners, clears the highlight on
        /// the previously selected row and highlights itself.
        /// </summary>
        public void onAllClick(GameObject go)
        {
            AudioUtil.biaoqianClickBtnSound();
            if (this.checkBox != null)
            {
                this.Selected = !this.Selected;
                SetSelected(false);
            }
            else
            {
                // 如果是寻找好友，改变好友的推荐优先级
                if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FIND_FRIEND_WINDOW)
                {
                    // Writes into the shared FriendUtil.currentFriendPushInfo, so the clicked
                    // friend object itself gets the new priority value.
                    FriendUtil.currentFriendPushInfo = this.data as FriendVO;
                    FriendUtil.currentFriendPushInfo.priority = 4;
                }

                AppFacade.getInstance().SendNotification("sClickMainFriendItem", this.data);

                if (FriendWindow.instance.currentSelect != null)
                    FriendWindow.instance.currentSelect.SetSelected(false);
                FriendWindow.instance.currentSelect = this;
                SetSelected(true);
            }
        }

        /// <summary>
        /// Any value that is not a FriendVO is ignored, and the row keeps its previous data and
        /// display.
        /// </summary>
        protected override void setData(object v)
        {
            FriendVO vo = v as FriendVO;
            if (vo == null)
                return;

            this.data = vo;

            if (this.powerBtn != null)
            {
                // The button is grayed unless is_give_strength equals 1.
                this.powerBtn.SetBtnGray((this.data as FriendVO).is_give_strength != 1);
            }

            if (this.playerNameLabel != null)
                this.playerNameLabel.text = vo.name;

            if (this.lvLabel != null)
            {
                //添加转生
                if (vo.lvl > 1000)
                {
                    // Levels above 1000 are split into two numbers: for example 2035 gives 2035 /
                    // 1000 = 2 and 2035 % 1000 = 35, which fill the localized format. A level of
                    // exactly 1000 takes the else branch.
                    this.lvLabel.text = string.Format(LanUtil.getValue(100362), vo.lvl / 1000, vo.lvl % 1000);
                }
                else
                {
                    this.lvLabel.text = vo.lvl + LanUtil.getValue(100363);
                }
            }
            if (this.headImage != null)
            {
                // Career 1 selects sprite "u0_f" and career 2 selects "u1_f".
                this.headImage.spriteName = "u" + (vo.career - 1) + "_f";
                this.headImage.color = vo.isOnline == true ? Color.white : new Color(0, 1, 1, 1);
            }

            if (this.intimacylvl != null)
                this.intimacylvl.text = vo.intimacy.ToString();

            // Offline friends get a gray background, and online friends get white.
            this.SetBgGray(!vo.isOnline);

            //好友窗口
            if (FriendUtil.currentWinIndex != FriendUtil.TYPE_GOODFRIEND_WINDOW)
            {
                if (this.powerBtn != null)
                {
                    this.powerBtn.gameObject.SetActive(false);
                }
            }
            else if (this.powerBtn != null)
            {
                this.powerBtn.gameObject.SetActive(true);
            }

            if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FRIEND_MANAGE_WINDOW)
            {
                if (this.checkBox == null)
                {
                    this.checkBox = UICreate.createCheckBox(this.gameObject, "checkbox", 0, 0);
                    this.checkBox.setLocation(335, 0, 0);
                    this.checkBox.setText("");
                    this.checkBox.gameObject.SetActive(true);
                }
                // Every bind in the manage window starts with the box unchecked.
                this.checkBox.Selected = false;
            }
            else
            {
                if (this.checkBox != null)
                {
                    this.checkBox.Selected = false;
                    this.checkBox.gameObject.SetActive(false);
                }
            }
            if (FriendUtil.currentWinIndex == FriendUtil.TYPE_NEAR_WINDOW && this.posLabel != null)
            {
                this.posLabel.gameObject.SetActive(true);
                // The near-place text is used when the friend is in view or when the screen-width
                // distance truncates to 0. Otherwise the distance count is formatted into the
                // other text.
                if (SceneRange.isInView(vo.posX, vo.posY) || this.getDistance(GlobalVar.player._currentPoint, new Vector3(vo.posX, vo.posY)) == 0)
                    this.posLabel.text = LanUtil.getValue("100076");
                else
                    this.posLabel.text = string.Format(LanUtil.getValue("100077"), this.getDistance(GlobalVar.player._currentPoint, new Vector3(vo.posX, vo.posY)));
            }
            if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FOES_WINDOW)
            {
                this.intimacyimg.gameObject.SetActive(false);
                this.intimacylvl.gameObject.SetActive(false);
                // In the foes window the intimacy widgets are hidden and the position label moves
                // left from x=270 to x=200 into the space they leave.
                this.posLabel.transform.localPosition = new Vector3(200, 0, 0);
                this.posLabel.gameObject.SetActive(true);
                if (vo.isOnline)
                    this.posLabel.text = LanUtil.getValue("100075") + JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), vo.sceneId + ".name");
                else
                    this.posLabel.text = "";
                // The colour index is offset by 98, so a name_color of 100 reads
                // ToolUtil.nameColor[2].
                this.playerNameLabel.color = ToolUtil.nameColor[vo.name_color - 98];
            }
            else
            {
                if (this.intimacyimg != null)
                    this.intimacyimg.gameObject.SetActive(true);
                if (this.intimacylvl != null)
                    this.intimacylvl.gameObject.SetActive(true);
                if (this.posLabel != null)
                {
                    // Restores the default x=270 in case a foes-window bind moved the label. The
                    // label stays visible only in the near window.
                    this.posLabel.transform.localPosition = new Vector3(270, 0, 0);
                    if (FriendUtil.currentWinIndex != FriendUtil.TYPE_NEAR_WINDOW)
                        this.posLabel.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The getter reads checkBox directly, so it requires a row bound while the manage window
        /// was current. The setter does nothing when there is no checkbox.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.checkBox.Selected;
            }
            set
            {
                if (this.checkBox != null)
                {
                    this.checkBox.Selected = value;
                }
            }
        }

        public long GetId()
        {
            return (this.data as FriendVO).id;
        }

        /// <summary>
        /// Only drops the two references and leaves the widgets' GameObjects as they are; a later
        /// createChildren would build new ones, because the fields are null again.
        /// </summary>
        public override void clean()
        {
            if (this.headImage != null)
            {
                this.headImage = null;
            }
            if (this.itemBg != null)
            {
                this.itemBg = null;
            }
        }

        private void SetBgGray(bool isGray)
        {
            this.itemBg.color = isGray ? Color.gray : Color.white;
        }

        /// <summary>
        /// The width switches between 434 for the selected sprite and the 419 set at creation for
        /// the default sprite.
        /// </summary>
        private void SetSelected(bool isSelected)
        {
            this.itemBg.spriteName = isSelected ? "cellSelect" : "defaultBaseboard7";
            if (this.itemBg.spriteName == "cellSelect")
                this.itemBg.width = 434;
            else
                this.itemBg.width = 419;
        }

        private void OnClickFlowerButton(GameObject go)
        {
            // The chosen friend's id is stored in MarryUtil.selectedUserId before the notification
            // to open the flower window is sent.
            MarryUtil.selectedUserId = (this.data as FriendVO).id;

            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow", 0, ModuleParam.ACTION_AUTO, null));
        }

        private void OnClickPowerButton(GameObject go)
        {
            // The button is grayed immediately on click. A later setData recomputes the gray state
            // from is_give_strength.
            this.powerBtn.SetBtnGray(true);
            AppFacade.getInstance().SendNotification("sSendPower", (this.data as FriendVO).id);
        }

        /// <summary>
        /// Euclidean distance between the two points, including z, divided by the screen width and
        /// truncated. For example, a distance of 2500 with a width of 1000 gives 2.
        /// </summary>
        private int getDistance(Vector3 v0, Vector3 v1)
        {
            return (int)(Vector3.Distance(v0, v1) / GlobalVar.fullScreenWidth);
        }
    }
}
