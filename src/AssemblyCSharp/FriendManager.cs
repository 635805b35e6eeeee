/*
 * A friend-management tab that lists the player's friends as checkbox rows and offers bulk actions
 * on them. init marks the manage window as current before InitUI builds the background, the
 * DragList of FriendItem cells and five action buttons. The current-window value has to be set
 * first so that each row creates its checkbox while it binds. The delete buttons collect friend
 * ids from the rows' checkbox states and pass them to delFriend, which asks for confirmation
 * before delCallBack sends the ids. The blacklist button sends its ids straight away, and dispose
 * tears down everything InitUI built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The ITabbed members below supply the tab's title, English name and created state.
    /// </summary>
    public class FriendManager : MonoBehaviour, ITabbed
    {
        private Button invertDelBtn;
        private Button chooseDelBtn;
        private Button allDelBtn; //全部删除
        private Button moveToBlackBtn; // 移动到黑名单
        private Button allCancelBtn;
        private GameObject thisObject;
        private UIPanel uiPanel;
        private UIDraggablePanel uiDPanel;
        private DragList dragList;
        /// <summary>
        /// Holds the ids from the last delFriend call, because the confirmation callback takes no
        /// arguments and reads them from here.
        /// </summary>
        private List<long> currentDelList;
        /// <summary>
        /// Holds the friend list so that data given to setData before the list exists can be bound
        /// once InitUI creates it.
        /// </summary>
        private object data;
        private UISprite bgSprite;

        private void Start()
        {
            this.name = "FriendManager";
            this.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Starts by reading the player's friend list into data, which replaces anything setData
        /// stored earlier. The list is then bound only when dragList is created in this call.
        /// </summary>
        protected void InitUI() {

            data = PlayerData.getInstance().data.friendList.friendList;
            if (this.bgSprite == null)
            {
                this.bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard9", 456, -186);
                this.bgSprite.SetDimensions(908, 343);
                this.bgSprite.depth = 1;
            }

            if (this.dragList == null)
            {
                // Set before the DragList creates its cells, because FriendItem reads the flag
                // only when it builds its children, so manage-window rows have no flower button.
                FriendItem.showSendFlowerButton = false;
                this.dragList = new DragList(
                        this.gameObject,
                        new Vector4(400, -105, 886, 310),
                    DragList.Horizontal,
                        "dragList");
                this.dragList.setCell<FriendItem>(105, 443, 2, 1, 183, 0);
                this.dragList.setLocation(53, -81, -2);
                this.dragList.isHorizontalPage = false;
                this.dragList.setBarVisible(false);
                this.dragList.depth = PopupUtil.getNewDepth();
                if (this.data != null)
                    this.setData(this.data);
            }

            if (this.invertDelBtn == null)
            {
                this.invertDelBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
                this.invertDelBtn.setText(LanUtil.getValue("100012"));
                this.invertDelBtn.setLocation(135, -393, -10);
                this.invertDelBtn.setSize(125, 60);
                this.invertDelBtn.name = "invertDelBtn";
                this.invertDelBtn.onClick = new UIEventListener.VoidDelegate(this.oninvertDelBtnBtnClick);
            }
            if (this.chooseDelBtn == null)
            {
                this.chooseDelBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
                this.chooseDelBtn.setText(LanUtil.getValue("100013"));
                this.chooseDelBtn.setLocation(285, -393, -10);
                this.chooseDelBtn.setSize(125, 60);
                this.chooseDelBtn.name = "chooseDelBtn";
                this.chooseDelBtn.onClick = new UIEventListener.VoidDelegate(this.onchooseDelBtnBtnClick);
            }
            if (this.allDelBtn == null)
            {
                this.allDelBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
                this.allDelBtn.setText(LanUtil.getValue("100014"));
                this.allDelBtn.setLocation(435, -393, -10);
                this.allDelBtn.setSize(125, 60);
                this.allDelBtn.name = "allDelBtn";
                this.allDelBtn.onClick = new UIEventListener.VoidDelegate(this.onallDelBtnBtnClick);
            }
            if (this.moveToBlackBtn == null)
            {
                this.moveToBlackBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
                this.moveToBlackBtn.setText(LanUtil.getValue("100015"));
                this.moveToBlackBtn.setLocation(585, -393, -10);
                this.moveToBlackBtn.setSize(125, 60);
                this.moveToBlackBtn.name = "moveToBlackBtn";
                this.moveToBlackBtn.onClick = new UIEventListener.VoidDelegate(this.onmoveToBlackBtnBtnClick);
            }
            if (this.allCancelBtn == null)
            {
                this.allCancelBtn = UICreate.createButton(this.gameObject, "button", 0, 0, 125, 60, 24);
                this.allCancelBtn.setText(LanUtil.getValue("100016"));
                this.allCancelBtn.setLocation(735, -393, -10);
                this.allCancelBtn.setSize(125, 60);
                this.allCancelBtn.name = "allCancelBtn";
                this.allCancelBtn.onClick = new UIEventListener.VoidDelegate(this.onallCancelBtnBtnClick);
            }
        }

        /// <summary>
        /// 反选删除===
        /// </summary>
        /// <param name="btn"></param>
        private void oninvertDelBtnBtnClick(GameObject btn)
        {
            // Flips every row's checkbox and then deletes the rows that are now checked. With
            // three rows and only the first checked, rows two and three are submitted. The flipped
            // state stays even if the confirmation is cancelled.
            List<long> result = new List<long>();

            List<ListCell> cellList = this.dragList.list.cellList;
            ListCell item;
            int count = cellList.Count;
            for (int i = 0; i < count; i++)
            {
                item = cellList[i];
                (item as FriendItem).Selected = !(item as FriendItem).Selected;
                if ((item as FriendItem).Selected)
                {
                    result.Add((item as FriendItem).GetId());
                }
            }
            this.delFriend(result);
        }

        /// <summary>
        /// 选择删除====
        /// </summary>
        /// <param name="btn"></param>
        private void onchooseDelBtnBtnClick(GameObject btn)
        {
            // Collects the ids of checked rows; when none are checked, delFriend shows a message
            // instead of a confirmation.
            List<long> result = new List<long>();

            List<ListCell> cellList = this.dragList.list.cellList;
            ListCell item;
            int count = cellList.Count;
            for (int i = 0; i < count; i++)
            {
                item = cellList[i];
                if ((item as FriendItem).Selected)
                {
                    result.Add((item as FriendItem).GetId());
                }
            }
            this.delFriend(result);
        }

        /// <summary>
        /// 全部-删除====
        /// </summary>
        /// <param name="btn"></param>
        private void onallDelBtnBtnClick(GameObject btn)
        {
            // Checks every row and submits all their ids; an empty list still falls through to
            // delFriend's empty-list message.
            List<long> result = new List<long>();
            List<ListCell> cellList = this.dragList.list.cellList;
            ListCell item;
            int count = cellList.Count;
            for (int i = 0; i < count; i++)
            {
                item = cellList[i];
                (item as FriendItem).Selected = true;
                result.Add((item as FriendItem).GetId());
            }
            this.delFriend(result);
        }

        /// <summary>
        /// 移至黑名单
        /// </summary>
        /// <param name="btn"></param>
        private void onmoveToBlackBtnBtnClick(GameObject btn)
        {
            // Collects the checked rows' ids and sends them without any confirmation step, with
            // the list under "list" and a type of 3.
            List<long> result = new List<long>();

            List<ListCell> cellList = this.dragList.list.cellList;
            ListCell item;
            int count = cellList.Count;
            for (int i = 0; i < count; i++)
            {
                item = cellList[i];
                if ((item as FriendItem).Selected)
                {
                    result.Add((item as FriendItem).GetId());
                }
            }
            Hashtable table = new Hashtable();
            table.Add("list", result);
            table.Add("type", 3);
            AppFacade.getInstance().SendNotification("sAddFriendToList", table);
        }

        /// <summary>
        /// A non-empty list is kept in currentDelList and a confirmation window opens with
        /// delCallBack as its confirm action; an empty list only shows the localized notice.
        /// </summary>
        private void delFriend(List<long> result)
        {
            if (result.Count > 0)
            {
                this.currentDelList = result;
                MyAlert.getInstance().showWindow(LanUtil.getValue(100031), delCallBack, LanUtil.getValue(100032));
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue("100017"));
            }
        }

        /// <summary>
        /// Runs only when the confirmation is accepted, and sends the ids stored by the most recent
        /// delFriend call.
        /// </summary>
        private void delCallBack()
        {
            if (this.currentDelList != null)
            {
                AppFacade.getInstance().SendNotification("sDelFriend", this.currentDelList);
            }
        }

        /// <summary>
        /// 全部-取消
        /// </summary>
        /// <param name="btn"></param>
        private void onallCancelBtnBtnClick(GameObject btn)
        {
            // Only clears the checkboxes, and sends nothing.
            List<ListCell> cellList = this.dragList.list.cellList;
            ListCell item;
            int count = cellList.Count;
            for (int i = 0; i < count; i++)
            {
                item = cellList[i];
                (item as FriendItem).Selected = false;
            }
        }

        /// <summary>
        /// When the list has not been created yet, the value is only stored. A value that is not a
        /// List&lt;object&gt; reaches setListData as null because of the as cast.
        /// </summary>
        public void setData(object d)
        {
            this.data = d;
            if(this.dragList == null){
                return;
            }
            this.dragList.setListData(d as List<object>);
            this.dragList.refresh();
        }

        /// <summary>
        /// currentWinIndex must be set before rows bind so they create checkboxes, so it is set
        /// here before InitUI binds.
        /// </summary>
        public void init()
        {
            FriendUtil.currentWinIndex = FriendUtil.TYPE_FRIEND_MANAGE_WINDOW;
            this.InitUI();
            FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
        }

        /// <summary>
        /// Always reports the tab as created.
        /// </summary>
        public bool isCreated()
        {
            return true;
        }

        public string getTitle()
        {
            return LanUtil.getValue(100004);
        }

        public string getEnglishTitle()
        {
            return "FriendManager";
        }

        /// <summary>
        /// dragList is disposed and the other widgets are destroyed; the fields are cleared so the
        /// next InitUI recreates them.
        /// </summary>
        public void dispose()
        {
            if (this.dragList != null)
            {
                this.dragList.dispose();
                this.dragList = null;
            }
            if (this.invertDelBtn != null)
            {
                Destroy(this.invertDelBtn.gameObject);
                this.invertDelBtn = null;
            }
            if (this.chooseDelBtn != null)
            {
                Destroy(this.chooseDelBtn.gameObject);
                this.chooseDelBtn = null;
            }
            if (this.allCancelBtn != null)
            {
                Destroy(this.allCancelBtn.gameObject);
                this.allCancelBtn = null;
            }
            if (this.moveToBlackBtn != null)
            {
                Destroy(this.moveToBlackBtn.gameObject);
                this.moveToBlackBtn = null;
            }
            if (this.allDelBtn != null)
            {
                Destroy(this.allDelBtn.gameObject);
                this.allDelBtn = null;
            }
            if (this.bgSprite != null)
            {
                Destroy(this.bgSprite.gameObject);
                this.bgSprite = null;
            }
        }
    }
}
