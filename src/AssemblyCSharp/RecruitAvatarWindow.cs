/*
 * Lists recruitable roles in a scrollable one-column list and sends a recruit notification for
 * each checked row. OnStart sizes the window, creates the scroll container and registers a
 * RecruitAvatarMediator. The rest of the UI is built in initUI once the container reports
 * completion, and initUI ends by sending "sRecruitNewbie". The mediator forwards replies to
 * onAvatarList, onAvatarClick and onChooseFirst, which use lstRecruit, so they rely on initUI
 * having run. destroy removes the mediator by name and show registers it again. RecruitListCell
 * draws a team member or teamer row whose button sends an apply or invite notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
    public class RecruitAvatarWindow : Window
    {
        private RecruitAvatarMediator mediator;
        private ScrollContainer container = null;
        private TileList lstRecruit = null;
        private Button btnRecruit = null;
        private Button btnClear = null;

        protected override void OnStart()
        {
            setSize(583, 510);
            setBGStyle("defaultBaseboard0");

            container = UICreate.createScrollContainer(this.content);
            container.dragable = true;
            container.setSize(490, 280);
            container.setLocation(36, -82, 0);
            // initUI runs only when the container fires onComplete, so lstRecruit, btnRecruit and
            // the labels stay null until then.
            container.onComplete = initUI;

            // The window is passed as the view component, which the mediator casts back through
            // its view property.
            mediator = new RecruitAvatarMediator("RecruitAvatarMediator", this);
            AppFacade.getInstance().RegisterMediator(mediator);
        }

        private void initUI(GameObject gameobjec)
        {
            this.content.transform.localPosition = Vector3.zero;

            UISprite panelBg = UICreate.createUISprite(this.content, "defaultBaseboard10", 290, -226);
            panelBg.transform.localScale = new Vector3(534, 320, 1);

            UISprite temp = UICreate.createUISprite(this.content, "titleBg1", 290, -40);
            temp.SetDimensions(534, 30);
            temp.depth = 0;
            temp.type = UISprite.Type.Sliced;

            temp = UICreate.createUISprite(this.content, "defaultBaseboard6", 290, -226);
            temp.SetDimensions(518, 300);
            temp.depth = 0;
            temp.type = UISprite.Type.Sliced;

            UICreate.createLabel(this.content, LanUtil.getValue("102600"), 60, -40).effectStyle = UILabel.Effect.None;
            UICreate.createLabel(this.content, LanUtil.getValue("102601"), 281, -40).effectStyle = UILabel.Effect.None;
            UICreate.createLabel(this.content, LanUtil.getValue("102602"), 395, -40).effectStyle = UILabel.Effect.None;
            UICreate.createLabel(this.content, LanUtil.getValue(110313), 175, -40).effectStyle = UILabel.Effect.None;

            // The list is parented to the container's content so it scrolls with it. One item per
            // line at 36 high stacks the rows vertically, and maxSelectCount caps how many rows
            // can be picked at FuBenTeamWindow.canRecruitNum.
            lstRecruit = UICreate.createTileList(this.container.content.gameObject, 0, 0);
            lstRecruit.setCell<RecruitAvatarCell>();
            lstRecruit.maxPerLine = 1;
            lstRecruit.selectedRule = 1;
            lstRecruit.maxSelectCount = FuBenTeamWindow.canRecruitNum;
            lstRecruit.cellWidth = 480;
            lstRecruit.cellHeight = 36;
            container.setBarLocation(new Vector3(395, -153, 0));
            // The container is placed one depth above the parent so it draws over the window
            // background.
            container.setDepth(this.getParentDepth() + 1);

            btnRecruit = UICreate.createButton(content, LanUtil.getValue("102624"), 485, -450, 135, 60);
            btnRecruit.onClick = onRecruit;
            UILabel lblContent = UICreate.createLabel(content, "", 0, 0);
            lblContent.alignment = NGUIText.Alignment.Left;
            lblContent.text = LanUtil.getValue("102625");
            lblContent.transform.localPosition = new Vector3(27, -420, 0);
            lblContent.fontSize = 24;
            lblContent.effectStyle = UILabel.Effect.None;


            // This is sent at the end of initUI, after lstRecruit exists.
            AppFacade.getInstance().SendNotification("sRecruitNewbie", 0);
        }

        /// <summary>
        /// Copies each role, in order, into an ArrayList for setListData. A null list, which the
        /// mediator's "as" cast can pass, throws at list.Count.
        /// </summary>
        public void onAvatarList(List<ProtoRpmRoleInfo> list)
        {
            ArrayList arr = new ArrayList();
            ProtoRpmRoleInfo role;
            for (int i = 0, max = list.Count; i < max; i++)
            {
                role = list[i];

                arr.Add(role);
            }
            lstRecruit.setListData(arr);
            // With 6 rows or fewer, 6 * 36 = 216 is under the container's 280 height, so dragging
            // is switched off.
            if (arr.Count <= 6)
                container.dragPanel.GetComponent<UIDraggablePanel>().enabled = false;
            // setBox is invoked by name half a second later, after the list has taken its data.
            Invoke("setBox", 0.5f);
        }

        private void setBox()
        {
            BoxCollider box = container.dragPanel.gameObject.GetComponent<BoxCollider>();
            // The height is the full list height. For example, 8 items at 36 give 8 * 36
            // = 288.
            box.size = new Vector3(lstRecruit.cellWidth, lstRecruit.cellHeight * lstRecruit.items.Count, 1);
            // The centre sits half a cell right and half the height down, because rows grow
            // downward. For 480 wide and 288 high the centre is (240, -144).
            box.center = new Vector3(lstRecruit.cellWidth / 2, -box.size.y / 2);
        }

        /// <summary>
        /// A confirm from the mediator behaves the same as pressing the recruit button.
        /// </summary>
        public void onAvatarClick()
        {
            onRecruit(null);
        }

        /// <summary>
        /// Selects the first row's cell. If the list has not been built or has no rows, nothing
        /// happens.
        /// </summary>
        public void onChooseFirst()
        {
            if (lstRecruit == null || lstRecruit.transform == null || lstRecruit.transform.childCount==0)
                return; 
            RecruitAvatarCell cell = lstRecruit.transform.GetChild(0).GetComponent<RecruitAvatarCell>();
            if (cell != null)
            {
                cell.selected(true);
            }
        }

        /// <summary>
        /// Walks the list's child transforms, not its items, and sends "sFubenRecruit" with the
        /// role_id of each checked cell. The window closes only if at least one was sent. With none
        /// checked, nothing happens.
        /// </summary>
        private void onRecruit(GameObject g)
        {
            int count = 0;
            for (int i = 0; i < lstRecruit.transform.childCount; i++)
            {
                RecruitAvatarCell cell = lstRecruit.transform.GetChild(i).GetComponent<RecruitAvatarCell>();
                if (cell.isChecked())
                {
                    count++;
                    AppFacade.getInstance().SendNotification("sFubenRecruit", (cell.data as ProtoRpmRoleInfo).role_id);
                }
            }
            if (count > 0)
                destroy();
        }

        /// <summary>
        /// Registers the mediator again, because destroy removes it.
        /// </summary>
        public override void show()
        {
            base.show();
            if (mediator != null)
            {
                AppFacade.getInstance().RegisterMediator(mediator);
            }
        }

        public override void destroy()
        {
            base.destroy();
            // Removal uses the NAME constant, which equals the name the mediator was created with
            // in OnStart.
            AppFacade.getInstance().RemoveMediator(RecruitAvatarMediator.NAME);
        }
    }

    /// <summary>
    /// A row with name, level and power labels and two buttons at the same position. setData
    /// decides which button is visible and which notification onInvite sends.
    /// </summary>
    public class RecruitListCell : ListCell
    {

        UISprite bg;
        UISprite lineBg;
        UILabel lblName;
        UILabel lblLvl;
        UILabel lblBattle;
        Button btnReceive;
        Button btnInvite;


        protected override void createChildren()
        {
            lblName = UICreate.createLabel(base.gameObject, LanUtil.getValue("101411"), 33, -25);
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.gameObject.name = "lblName";

            lblLvl = UICreate.createLabel(base.gameObject, LanUtil.getValue("102601"), 137, -25);
            lblLvl.pivot = UIWidget.Pivot.Center;
            lblLvl.gameObject.name = "lblLvl";

            lblBattle = UICreate.createLabel(base.gameObject, LanUtil.getValue("102602"), 264, -25);
            lblBattle.pivot = UIWidget.Pivot.Center;
            lblBattle.gameObject.name = "lblBattle";
            lblBattle.gameObject.transform.localPosition = new Vector3(264, -25);

            // Both buttons sit at (356, -25) and both call onInvite; showMember and showFriend
            // keep only one of them active.
            btnReceive = UICreate.createButton(base.gameObject, LanUtil.getValue("102626"), 356, -25, 83, 49);
            btnReceive.onClick = onInvite;
            btnReceive.setDepth(1);

            btnInvite = UICreate.createButton(base.gameObject, LanUtil.getValue("102627"), 356, -25, 83, 49);
            btnInvite.onClick = onInvite;
            btnInvite.setDepth(2);

            // A highlight behind the row, hidden until selected(true).
            bg = UICreate.createUISprite(base.gameObject, "defaultBaseboard6", 0, 0);
            bg.SetDimensions(385, 45);
            bg.transform.localPosition = new Vector3(193, -25, 0.5f);
            bg.gameObject.SetActive(false);
            bg.depth = -1;
        }

        /// <summary>
        /// A TeamMemVo is drawn as a member. Any other object is cast to ProtoTeamer, which gives
        /// null for other types.
        /// </summary>
        protected override void setData(System.Object obj)
        {
            if (obj is TeamMemVo)
                showMember(obj as TeamMemVo);
            else
                showFriend(obj as ProtoTeamer);
        }

        /// <summary>
        /// The thousands part and the remainder are split. For example, 2045 gives 2 and 45,
        /// formatted with text 110215, while 87 gives "87".
        /// </summary>
        private string ChangeLvl(int lv)
        {
            int huan = lv / 1000; //转生
            int level = lv % 1000;
            if (huan == 0)
                return level.ToString();
            else
                return string.Format(LanUtil.getValue(110215), huan, level);
        }

        private void showMember(TeamMemVo vo)
        {
            lblName.text = vo.name;
            lblLvl.text = ChangeLvl(vo.lv);
            lblBattle.text = vo.fighting.ToString();
            btnReceive.gameObject.SetActive(true);
            btnInvite.gameObject.SetActive(false);
        }

        private void showFriend(ProtoTeamer vo)
        {
            lblName.text = vo.role_name.ToString();
            lblLvl.text = ChangeLvl(vo.role_level);
            lblBattle.text = vo.role_force.ToString();
            btnReceive.gameObject.SetActive(false);
            btnInvite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Toggles the highlight and plays the click sound only when selecting.
        /// </summary>
        public override void selected(bool b)
        {
            bg.gameObject.SetActive(b);
            if (b)
            {
                AudioUtil.playClickBtnSound();
            }
        }

        /// <summary>
        /// A ProtoTeamer row sends its role_id for an invite. A TeamMemVo row sends its id wrapped
        /// in a one-element list.
        /// </summary>
        private void onInvite(GameObject g)
        {
            if (data is ProtoTeamer)
                AppFacade.getInstance().SendNotification("sFubenInviteToTeam", (data as ProtoTeamer).role_id);
            else
                AppFacade.getInstance().SendNotification("sFubenApplyToTeam", new List<long>() { (data as TeamMemVo).id });
        }
    }
}
