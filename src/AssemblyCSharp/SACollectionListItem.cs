/*
 * Displays one reward row of a collection activity inside a scrolling list: the required items in
 * a small nested vertical list, the first reward item with its claimable count, a line of
 * remaining claims, and an action button. setData(object) reads the row's PRewardItem together
 * with the shared activity type and config, then fills the button, the text and the lists in that
 * order. The parameterless setData re-applies the data field after the owning panel replaces it. A
 * click sends an award request through the app facade. coolDown runs a 30-second button countdown
 * whose remaining time is kept in a static field shared by every row, so a rebuilt row resumes it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
    public class SACollectionListItem:DragListCell
    {
        /// <summary>
        /// Length of the countdown in seconds; it is also passed as a size argument when the
        /// one-line labels and the condition background are created.
        /// </summary>
        private const int CD = 30;

        private int type;

        private List<UIEffect> effectList = new List<UIEffect>();
        private List<ToolImage> imageList = new List<ToolImage>();
        public PRewardItem data;
        private UIAtlasSimpleBg bg;
        private UILabel lblMark;
        private UIAtlasSimpleBg getAwardConditionBg;
        private UILabel lblGetAwardCondition;
        private DragList dragList;
        private Button btnOperate;
        private Dictionary<string,object> config ; 

        /// <summary>
        /// Once the row is enabled, the nested condition list is sprung back to its origin after a
        /// 0.1 s delay; the null check is there because dragList exists only after createChildren.
        /// </summary>
        private void OnEnable()
        {
            Invoke("springpanel", 0.1f);
        }
        private void springpanel()
        {
            if (dragList != null)
                SpringPanel.Begin(dragList.uiDPanel.gameObject, Vector3.zero, 10);
        }
		protected override void createChildren ()
		{
			base.createChildren ();
            bg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb1", "uiatlas"), 0, 0, 760, 125);
            getAwardConditionBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("servingActivity", "bb2", "uiatlas"), -157, 42, 446, CD, 0);
            getAwardConditionBg.depth = 1;
            lblGetAwardCondition = UICreate.createLabel(gameObject, "", -351, 42, 100, CD, 20);
            lblGetAwardCondition.depth = 2;
            lblGetAwardCondition.name = "lblGeAwardCondition";
            lblGetAwardCondition.effectStyle = UILabel.Effect.None;

            lblMark = UICreate.createLabel(gameObject, "", 0, 0, 100, CD, 20);
            lblMark.pivot = UIWidget.Pivot.Center;
            lblMark.transform.localPosition = new Vector3(292, 42);
            lblMark.depth = 2;

            btnOperate = UICreate.createButton(gameObject, "", 289, 0, 125, 60, 24);
            btnOperate.setSize(125, 60);
            btnOperate.setDepth(2);
            btnOperate.styleName = "Button4";
            btnOperate.onClick = onBtnClick;
            
            // Nested vertical list of SACollectionListCell entries for the required items;
            // setListData turns its panel dragging on only when there are more than four of them.
            dragList = new DragList(gameObject, new Vector4(166, 0, 340, 82), DragList.Vertical, "dragList");
            dragList.setCell<SACollectionListCell>(75, 100, 1, 1, 38);
            dragList.setLocation(-346, -19, 0);
            dragList.depth = 50;
            dragList.setBarVisible(false);
            dragList.autoShowAndHideEffect(50, 40, 0);

            UISprite rightArrow = UICreate.createUISprite(gameObject, "rightArrow", 42f, -17f);
            rightArrow.depth = 3;
            rightArrow.SetDimensions(60, 50);

            image = UICreate.create<ToolImage>(gameObject, 117, -14, 0);
            image.name = "image";
            image.gameObject.AddComponent<UIDragPanelContents>();
            image.cellType = CellType.Cell_Prop;
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.setPackImageDepth(3);
            image.Value = null;

            lblCount = UICreate.createLabel(gameObject, "", 157, -39, 100, CD, 20);
            lblCount.name = "lblCount";
            lblCount.depth = 10;
            lblCount.effectStyle = UILabel.Effect.None;
		}
        /// <summary>
        /// The activity index comes from the shared ServingActivityUtil.currActivityData, not from
        /// this row, so it must be set before a click. Whether a click is possible at all depends
        /// only on the enabled state that setButtonText gives the button.
        /// </summary>
        void onBtnClick(GameObject go)
        {
            Hashtable ht = new Hashtable();
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.index;
            ht["reward_count"] = data.reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
        }
        void refreshLabel()
        {
            AppFacade.getInstance().SendNotification("sOpenActivity" , 1047);
        }
        string btnText;
        /// <summary>
        /// Static, so every row reads and writes the same remaining countdown; time0 is the
        /// per-instance working copy.
        /// </summary>
        private static float time = 0;
        float time0 = 0;
        private ToolImage image;
        private UILabel lblCount;
        /// <summary>
        /// Saves the current caption so it can be restored later. It starts from the shared
        /// remaining time if one is running, or else from the full CD of 30, and registers cd with
        /// the frame timer.
        /// </summary>
        public void coolDown()
        {
            btnText = btnOperate.getText();
            time0 = time <= 0 ? CD : time ;
            FrameTimerManager.getInstance().add(0, int.MaxValue, cd, null, -1);
        }
        void cd()
        {
            // Each call takes 1/30 off and writes the result back to both copies, so 30 calls
            // remove one displayed second. Example: time 29.99 shows (int)30.99 = 30s, and time
            // 0.5 shows 1s.
            time = time0 = time0 - 1f / 30;
            // Only activity type 10004 shows the countdown and disables the button; for other
            // types the time still runs down without any visible change.
            if (ServingActivityUtil.getType() == 10004
                && btnOperate != null)
            {
                btnOperate.setText(btnText + "(" + (int)(time+1) + "s)");
                btnOperate.enable = false;
            }
            // At zero the saved caption is restored, the button is re-enabled whatever the type,
            // and cd is unregistered.
            if (time <= 0)
            {
                if (btnOperate != null)
                {
                    btnOperate.setText(btnText);
                    btnOperate.enable = true;
                }
                FrameTimerManager.getInstance().remove(cd);
            }
        }
        public void setData()
        {
            setData(data);
        }
		/// <summary>
		/// The order matters: type and config must be set before setButtonText reads them. The
		/// light-item list is loaded once per row and then kept. If the shared countdown is still
		/// positive, this row restarts its own countdown from it.
		/// </summary>
		protected override void setData (object v)
		{
			data = v as PRewardItem;
            type = ServingActivityUtil.getType();
            config = ServingActivityConfig.getActivity();
            if (lightItemIdList == null)
                lightItemIdList = ServingActivityConfig.getLightItemIdList();
			setButtonText ();
            showRankName();
			setListData ();
            if (time > 0)
                coolDown();
		}
        List<object> lightItemIdList;
        private void setListData()
        {
            List<object> condItems = new List<object>();
            ToolVO vo;
            // cond is a flat sequence of triples (item id, bind, required count), so the loop
            // steps by three and its length must be a multiple of three.
            for (int i = 0; i < data.cond.Count; i+=3)
            {
                vo= new ToolVO();
                vo.id = data.cond[i].ToString();
                vo = MoreUtil.PackVo(vo.id);
                vo.counts = (int)data.cond[i + 2];
                vo.bind = (int)data.cond[i + 1];
                condItems.Add(vo);
            }
            for (int i = 0; i < imageList.Count; i++)
            {
                imageList[i].Clean();
                UnityEngine.Object.Destroy(imageList[i].gameObject);
            }
            dragList.setListData(condItems);
            dragList.uiDPanel.enabled = condItems.Count > 4;

            // Only the first entry of reward_set is shown; an empty set leaves the image's
            // previous value in place.
            if (data.reward_set.Count > 0)
            {
                ProtoItem protoItem = data.reward_set[0];
                vo = MoreUtil.PackVo(protoItem.id.ToString());
                vo.counts = protoItem.amount;
                vo.bind = protoItem.bind;
                image.Value = vo;
            }


            // Shows the claimable count arrive minus drawed: arrive 3 and drawed 1 give "x2". When
            // drawed is larger than arrive, the label keeps its old text.
            if (data.arrive >= data.drawed)
                lblCount.text = "x" + (data.arrive - data.drawed);
        }
        void showRankName()
        {
            // Remaining claims are times minus drawed, wrapped in NGUI colour tags, yellow while
            // positive and red otherwise: times 5 and drawed 5 append [ff0000]0[-] to the content
            // text.
            int remainingClaims = data.times - data.drawed;
            string remainingText = (remainingClaims > 0 ? "[ffff00]" : "[ff0000]") + remainingClaims + "[-]";
            lblGetAwardCondition.text = data.content + remainingText;
        }

		public override void clean ()
		{
            // Only the background widget is cleaned and its reference dropped.
            if (bg != null)
			{
				bg.Clean ();
			    bg = null;
			}
		}


        private void setButtonText()
        {
            if (data == null)
                return;
            // Flag 2, or flag 1 on a repeatable activity, turns the button into an enabled link
            // with the config's getway caption, hidden for type 1027. Any other flag leaves the
            // button enabled unless the flag is 1, and takes the caption from language key 110060
            // + flag, so flag 0 uses 110060.
            if (data.draw_flag == 2 || ( ServingActivityUtil.isRepeated() && data.draw_flag == 1))
            {
                btnOperate.enable = true;
                btnOperate.gameObject.SetActive(!(type == 1027));
                btnOperate.setText(config["getway"] as string);
            }
            else
            {
                btnOperate.enable = data.draw_flag != 1;
                btnOperate.gameObject.SetActive(true);
                btnOperate.setText(LanUtil.getValue(110060 + data.draw_flag));
            }
            // For type 1047 the flag-0 caption is replaced with the getway text, and the button
            // stays enabled.
            if (type == 1047 && data.draw_flag == 0)
            {
                btnOperate.setText(config["getway"] as string);
            }
        }

		public override void showEffect (bool show)
		{
            for (int i = 0; i < effectList.Count ; i ++)
            {
                effectList [i].gameObject.SetActive (show);
            }
            // The nested cells are told whether to show their effects as well; this step is
            // skipped until the nested list and its tile list exist.
            if (dragList == null || dragList.getTileList == null)
                return;
            List<ListCell> cellList = dragList.getTileList.cellList;
            for (int i = 0; i < cellList.Count; i++)
            {
                (cellList[i] as SACollectionListCell).showTogether = show;
            }
            return;
		}
	}
}
