/*
 * Runs the feedback tab: four checkboxes choose a category, and there are a title input, a content
 * area and a submit button. init builds the widgets once and sends "sOpenFeedBack" on every open.
 * setData fills the form and contact text from the reply, and rSubmit shows a notice when the
 * result code is 1. OnSubmit sends the form with isSubmit 1 and clears the inputs. dispose sends
 * any unfinished draft with isSubmit 0, destroys the boxes and inputs, and clears isFinish so a
 * later init builds them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using com.game;
using UnityEngine;
using com.game.vo;
using Proto;

namespace com.game.open {
	public class FeedBackPanel : MonoBehaviour,ITabbed 
	{
        /// <summary>
        /// True once CreateUI has built every widget, and false again after dispose.
        /// </summary>
        private bool isFinish;
        private UILabel typeLabel;

        private CheckBox bugCk;
        private CheckBox suggestCk;
        private CheckBox feedCK;
        private CheckBox otherCk;

        /// <summary>
        /// The order of the list gives the category index: bug 0, feed 1, suggest 2, other 3.
        /// GetType and SetCheckSelect both rely on that order.
        /// </summary>
        private List<CheckBox> ckList;

        private UISprite backFrame;
        private UILabel titleLabel;
        private TextInput titleInput;
        private UILabel contentLabel;
        private TextArea contentInput;
        private UILabel introLabel;
        private Button submitBtn;
        private UILabel contactLabel;
        /// <summary>
        /// Contact text for each channel, read from the "sdkContact" config. setData uses it when
        /// the reply has no contact text.
        /// </summary>
        private Dictionary<string, object> contactConfig;

        /// <summary>
        /// Start makes ckList, but dispose sets it to null, so init checks for that before building
        /// again.
        /// </summary>
        void Start() {
            gameObject.name = "FeedBackPanel";
            transform.localScale = Vector3.one;
            ckList = new List<CheckBox>();
            contactConfig = ConfigManager.getInstance().getMiniJson("sdkContact");
        }

        private void CreateUI() {
            if (typeLabel==null) {
                typeLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(106652), 30, -37, 100, 30, 20);
                typeLabel.name = "typeLabel";
                typeLabel.fontSize = 24;
            }
            if (bugCk == null) {
                bugCk = UICreate.createCheckBox(gameObject, LanUtil.getValue(106653), 135, -35);
                bugCk.onClick = OnCheckClick;
                bugCk.name = "BUGCk";
                // The order of these Add calls decides each box's index. Moving a block changes
                // the type numbers sent to and read from the server.
                ckList.Add(bugCk);
            }
            if (feedCK == null) {
                feedCK = UICreate.createCheckBox(gameObject, LanUtil.getValue(106654), 285, -35);
                feedCK.name = "feedCK";
                feedCK.onClick = OnCheckClick;
                ckList.Add(feedCK);
            }
            if (suggestCk == null) {
                suggestCk = UICreate.createCheckBox(gameObject, LanUtil.getValue(106655), 435, -35);
                suggestCk.name = "suggestCk";
                suggestCk.onClick = OnCheckClick;
                ckList.Add(suggestCk);
            }
            if (otherCk == null) {
                otherCk = UICreate.createCheckBox(gameObject, LanUtil.getValue(106656), 585, -35);
                otherCk.name = "otherCk";
                otherCk.onClick = OnCheckClick;
                ckList.Add(otherCk);
            }

            if (backFrame == null) {
                backFrame = UICreate.createUISprite(gameObject, "defaultBaseboard3", 387f, -234f);
                backFrame.SetDimensions(770, 368);
                backFrame.name = "backFrame";
                backFrame.depth = 0;
            }
            if (titleLabel == null) {
                titleLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(106657), 30, -90, 100, 30, 20);
                titleLabel.name = "titleLabel";
                titleLabel.fontSize = 24;
            }
            if (titleInput==null) {
                titleInput = UICreate.createInput(gameObject, 90, -75);
                titleInput.setSize(440, 27);
                // The title allows at most 40 characters and 40 bytes. The content area below
                // allows 200 characters but 400 bytes.
                titleInput.maxBytes = 40;
                titleInput.maxChars = 40;
                titleInput.maxLines = 1;
                titleInput.setText("");
                titleInput.name = "titleInput";
            }
            if (contentLabel==null) {
                contentLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(106658), 30, -140, 100, 30, 20);
                contentLabel.name = "contentLabel";
                contentLabel.fontSize = 24;
            }
            if (contentInput==null) {
                contentInput = UICreate.createArea(gameObject, 90, -123, 440, 231);
                contentInput.name = "contentInput";
                contentInput.maxBytes = 400;
                contentInput.maxChars = 200;
                contentInput.maxLines = 10;
                contentInput.setText("");
                contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
            }
            
            if (introLabel==null) {
                introLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(106659), 90, -383, 400, 30, 20);
                introLabel.pivot = UIWidget.Pivot.TopLeft;
                introLabel.spacingY = 3;
                introLabel.name = "introLabel";
            }
            if (contactLabel==null) {
                contactLabel = UICreate.createLabel(this.gameObject, "", 540, -170, 100, 30, 20);
                contactLabel.spacingY = 10;
                contactLabel.name = "contactLabel";
                contactLabel.fontSize = 18;
            }
            if (submitBtn==null) {
                submitBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(106670), 605, -331, 104, 52, 24);
                submitBtn.onClick = OnSubmit;
                submitBtn.name = "submitBtn";
            }
            // Set only after every widget exists, so init builds the UI once until dispose clears it.
            isFinish = true;
        }

        /// <summary>
        /// The title is checked before the content, so only one alert shows at a time.
        /// </summary>
        private void OnSubmit(GameObject go) {
            if (titleInput.getText()==null||string.IsNullOrEmpty(titleInput.getText())) {
                OperateAlert.getInstance().show(LanUtil.getValue(106671));
            } else if(contentInput.getText()==null||string.IsNullOrEmpty(contentInput.getText())){
                OperateAlert.getInstance().show(LanUtil.getValue(106672));
            }
            else {
                Hashtable hashTable = new Hashtable();
                // The list index becomes a 1-based type. With the suggest box selected the index
                // is 2, so type 3 is sent. With no box selected the index is 0, so type 1 is sent.
                hashTable["type"] = GetType()+1;
                hashTable["title"] = titleInput.getText();
                hashTable["content"] = contentInput.getText();
                hashTable["isSubmit"] = 1;
                AppFacade.getInstance().SendNotification("sSubmitFb", hashTable);
                // The inputs are cleared by destroying them and building new ones, not by setting
                // their text.
                Destroy(titleInput.gameObject);
                Destroy(contentInput.gameObject);
                titleInput = null;
                contentInput = null;
                if (titleInput == null) {
                    titleInput = UICreate.createInput(gameObject, 90, -75);
                    titleInput.setSize(440, 27);
                    titleInput.maxBytes = 40;
                    titleInput.maxChars = 40;
                    titleInput.maxLines = 1;
                    titleInput.setText("");
                    titleInput.name = "titleInput";
                }
                if (contentInput == null) {
                    contentInput = UICreate.createArea(gameObject, 90, -117, 440, 231);
                    contentInput.name = "contentInput";
                    contentInput.maxBytes = 400;
                    contentInput.maxChars = 200;
                    contentInput.maxLines = 10;
                    contentInput.setText("");
                    contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
                }
            }
        }

        /// <summary>
        /// Works like a radio group: every box is cleared, then the clicked box's CheckBox is
        /// selected, so one box stays chosen.
        /// </summary>
        private void OnCheckClick(GameObject go) {
            CheckBox ck;
            for (int i = 0, len = ckList.Count; i < len; i++) {
                ck = ckList[i];
                ck.Selected = false;
            }
            go.GetComponent<CheckBox>().Selected = true;
        }
        /// <summary>
        /// Goes through every box and keeps the last selected one, so the result is that box's
        /// index in ckList, or 0 when none is selected.
        /// </summary>
        private int GetType() {
            int type = 0;
            for (int i = 0, len = ckList.Count; i < len; i++) {
                CheckBox ck = ckList[i];
                if (ck.Selected) {
                    type = ckList.IndexOf(ck);
                }
            }
            return type;
        }
        public void init() {
            // init may run on every tab open; widgets are built on the first open and after a
            // dispose, but the open request is sent each time.
            if (!isFinish) {
                if (ckList == null) {
                    ckList = new List<CheckBox>();
                }
                CreateUI();
            }
            // Sent even when the widgets already exist.
            AppFacade.getInstance().SendNotification("sOpenFeedBack");
        }

		public void dispose() {
            // Already disposed (the tab was left before the window closed): nothing to send.
            if (!isFinish) {
                return;
            }
            // The empty branch skips the send when both fields are null or both are empty. If
            // either field has text, the draft is sent.
            if ((titleInput.getText()==null&&contentInput.getText()==null)||(string.IsNullOrEmpty(titleInput.getText())&&string.IsNullOrEmpty(contentInput.getText()))) {
            }
            else {
                Hashtable hashTable = new Hashtable();
                hashTable["type"] = GetType()+1;
                hashTable["title"] = titleInput.getText();
                hashTable["content"] = contentInput.getText();
                // isSubmit 0 marks the data as a saved draft, not a submit, which uses 1.
                hashTable["isSubmit"] = 0;
                AppFacade.getInstance().SendNotification("sSubmitFb", hashTable);
            }
            // Boxes, inputs and the list are destroyed and nulled; isFinish is cleared, so init
            // rebuilds them on a later open.
            if (ckList != null && ckList.Count > 0) {
                CheckBox ck;
                for (int i = 0, len = ckList.Count; i < len; i++) {
                    ck = ckList[i];
                    Destroy(ck.gameObject);
                    ck = null;
                }
                ckList.Clear();
                ckList = null;
            }
            bugCk = null;
            feedCK = null;
            suggestCk = null;
            otherCk = null;
            isFinish = false;
            if (titleInput != null) {
                Destroy(titleInput.gameObject);
                titleInput = null;
            }
            if (contentInput != null) {
                Destroy(contentInput.gameObject);
                contentInput = null;
            }
		}

		/////////////////////////////////////
		/// ITab 实现方法
		///////////////////////////////////// 
		
		/// <summary>
		/// 是否创建
		/// </summary>
		public bool isCreated() {
			// Always true, whatever state the widgets are in.
			return true;
		}
		
		/// <summary>
		/// 获取标题
		/// </summary>
		public string getTitle() {
			return LanUtil.getValue(106651);		
		}

        public string getEnglishTitle() {
            return "FeedBack";
        }

        /// <summary>
        /// Expects an index from 0 to ckList.Count - 1. Any other value makes the ckList[type]
        /// access throw.
        /// </summary>
        private void SetCheckSelect(int type) {
            CheckBox ck;
            for (int i = 0, len = ckList.Count; i < len; i++) {
                ck = ckList[i];
                ck.Selected = false;
            }
            ckList[type].Selected = true;
        }

        internal void setData(Hashtable data) {
            // A null or non-positive type selects the first box. Other values are the 1-based
            // type sent by OnSubmit and are turned back into a list index.
            if (data==null||Convert.ToInt32(data["type"])<=0) {
                SetCheckSelect(0);
            }
            else{
                SetCheckSelect(Convert.ToInt32(data["type"]) - 1);
            }
            // Convert and ToString run on these entries without a null check, so the reply must
            // hold title, content and contact.
            titleInput.Value = data["title"].ToString();
            contentInput.Value = data["content"].ToString();
            // Contact text in the reply comes first. If it is empty, the channel's entry in
            // contactConfig is used, and "other" is the fallback.
            if (data["contact"].ToString()!= "") {
                contactLabel.text = data["contact"].ToString();
            }
            else if (contactConfig.Keys.Contains(ServerConfig.channel)) {
                // The key was already found by Contains. The loop finds it again, sets the label
                // from "<channel>.contact" and returns.
                for (int i = 0; i < contactConfig.Keys.Count; i++) {
                    if (contactConfig.Keys.ToArray()[i].ToString()==ServerConfig.channel) {
                        contactLabel.text = JsonUtil.getString(contactConfig, ServerConfig.channel + ".contact");
                        return;
                    }
                }
            }
            else{
                // Used when the current channel has no entry of its own in the config.
                contactLabel.text = JsonUtil.getString(contactConfig, "other.contact");
            }
            
        }

        /// <summary>
        /// The body is unboxed straight to int, so it must be a boxed int. Only code 1 shows a
        /// message, and other codes show nothing.
        /// </summary>
        internal void rSubmit(object body) {
            int code = (int)body;
            if (code==1) {
                OperateAlert.getInstance().show(LanUtil.getValue(106673));
            }
        }
	}
}
