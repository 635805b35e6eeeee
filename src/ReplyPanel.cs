/*
 * Tab panel for customer-service feedback. It shows a draggable list of FeedBackItem entries on
 * the left, and the selected record's type, text and reply on the right. init builds the widgets
 * and sends sOpenReply, while setData and ReSort fill the list. ReadData shows one record and
 * marks it read; for answered records it also builds five rating dots and a commit button. The
 * commit sends sAssess, and rAssess keeps the score in Vo so a re-read shows the record as rated.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using com.game.vo;
public class ReplyPanel : BasePanel , ITabbed{
	DragList draglist;
	UISprite leftBg;
	UISprite rightBg;
	UISprite contentBg;
	UILabel contentLabel;
	BoxCollider contentBc;
	
	UISprite replyBg;
	UILabel contentType;
	UILabel replyLabel;
	BoxCollider replyBc;

	UILabel contentTitle;
	UILabel replyTitle;

	/// <summary>
	/// Set in the constructor to the most recently constructed panel.
	/// </summary>
	public static ReplyPanel instance;

	public FeedBackItem currentSelect;
	UIPanel contentUiP;
	UIPanel replyUiP;

	bool isFinish = false;
	

	UILabel assessLabel;
	CheckDots checkDot;
	List<CheckDots> dotList;
	Button commitBtn;
	/// <summary>
	/// Score to submit, from 1 to 5, taken as the clicked dot's index plus one; it is -1 after
	/// DisposeAssess clears the dots.
	/// </summary>
	int selectedDot  = -1;
	UISprite T1;
	UISprite T2;
	ReplyVO readVo;
	/// <summary>
	/// The record now shown. setData and rDelReply overwrite this same object with blank values
	/// rather than replacing it.
	/// </summary>
	Proto.ProtoCustomerSVCRecord data = new Proto.ProtoCustomerSVCRecord();
	/// <summary>
	/// Scores submitted this session. ReadData checks them before it uses the record's
	/// last_evaluate.
	/// </summary>
	List<ReplyVO> Vo = new List<ReplyVO>();	
	protected override void OnStart(){
		gameObject.name = "ReplyPanel";
		dotList = new List<CheckDots>();
		transform.localScale = Vector3.one;
	}
	public ReplyPanel(){
		instance = this;
	}
	/// <summary>
	/// Each widget is created only when its field is null, so repeated calls add only what is
	/// missing.
	/// </summary>
	private void InitUI(){
		if (leftBg == null){
			leftBg = UICreate.createUISprite(gameObject,"defaultBaseboard9",120,-213);
			leftBg.SetDimensions(234,406);
			leftBg.name = "leftBg";
		}
		if (rightBg == null){
			rightBg = UICreate.createUISprite(gameObject,"defaultBaseboard3",508,-213);
			rightBg.SetDimensions(530,406);
			rightBg.name = "rightBg";
		}
		if (contentTitle == null){
			contentTitle = UICreate.createNormalLabel(gameObject,LanUtil.getValue(106675),400,-28,100,30,20);
			contentTitle.name = "contentTitle";
			contentTitle.depth = 2;
		}
		if (contentType == null){
			contentType = UICreate.createNormalLabel(gameObject,LanUtil.getValue(106653),512,-28,100,30,20);
			contentType.name = "contentType";
			contentType.depth = 2;
		}
		if (contentBg == null){
			contentBg = UICreate.createUISprite(gameObject,"defaultBaseboard6",508,-120);
			contentBg.SetDimensions(510,127);
			contentBg.name = "contentBg";
		}
		if (T1 == null){
			T1 = UICreate.createUISprite(gameObject,"titleBg7",508,-38);
			T1.SetDimensions(440,30);
			T1.name = "contentTitleBg";
			T1.depth  = 1;
		}
		if (T2 == null){
			T2 = UICreate.createUISprite(gameObject,"titleBg7",508,-202);
			T2.SetDimensions(440,30);
			T2.name = "replyTitleBg";
			T2.depth = 1;
		}
		if (contentLabel == null){
			contentLabel = UICreate.createYellowLabel(gameObject,"",264,-70,492,100,20);
			contentLabel.pivot = UIWidget.Pivot.TopLeft;
			contentLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			contentLabel.SetDimensions(492,200);
			contentLabel.depth = 3;
			contentLabel.name = "contentLabel";
			// The label carries its own soft-clipped panel and drag components, so long text
			// scrolls inside the box. A drag scale of (0,1,0) allows vertical movement only, and
			// disableDragIfFits stops dragging when the text fits.
			contentUiP = contentLabel.gameObject.AddComponent<UIPanel>();
			contentUiP.depth = 105;
			contentUiP.clipping = UIDrawCall.Clipping.SoftClip;
			contentUiP.baseClipRegion = new Vector4(290,-47,594,110);
			UIDraggablePanel drag =contentLabel.gameObject.AddComponent<UIDraggablePanel>();
			contentLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = drag;
			drag.disableDragIfFits = true;
			drag.scale = new Vector3(0,1,0);
			contentBc = contentLabel.gameObject.AddComponent<BoxCollider>();
			contentBc.size= new Vector2(600,200);
			contentBc.center= new Vector2(291,-88);
		}
		if (replyTitle == null){
			replyTitle = UICreate.createNormalLabel(gameObject,LanUtil.getValue(106676),449,-192,100,30,20);
			replyTitle.name = "replyTitle";
			replyTitle.depth = 2;
		}
		if (replyBg == null){
			replyBg = UICreate.createUISprite(gameObject,"defaultBaseboard6",508,-284);
			replyBg.SetDimensions(510,127);
			replyBg.name = "replyBg";
		}
		if (replyLabel == null){
			replyLabel = UICreate.createYellowLabel(gameObject,"",264,-234,492,100,20);
			replyLabel.pivot = UIWidget.Pivot.TopLeft;
			replyLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
			replyLabel.SetDimensions(492,200);
			replyLabel.depth = 3;
			replyLabel.name = "replyLabel";
			replyUiP = replyLabel.gameObject.AddComponent<UIPanel>();
			replyUiP.depth = 105;
			replyUiP.clipping = UIDrawCall.Clipping.SoftClip;
			replyUiP.baseClipRegion  = new Vector4(290,-47,594,110);
			UIDraggablePanel drag =replyLabel.gameObject.AddComponent<UIDraggablePanel>();
			replyLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = drag;
			drag.scale = new Vector3(0,1,0);
			drag.disableDragIfFits = true;
			replyBc = replyLabel.gameObject.AddComponent<BoxCollider>();
			replyBc.size= new Vector2(600,110);
			replyBc.center= new Vector2(292,-49);
		}
		if (commitBtn == null){
			commitBtn = UICreate.createButton(gameObject,LanUtil.getValue(106677),698,-380,125,60,24);
			commitBtn.name = "commitBtn";
			// Hidden until ReadData shows a record with status 1.
			commitBtn.gameObject.SetActive(false);
			commitBtn.onClick = OnCommitClick;
		}
		if(draglist == null){
			draglist = new DragList(gameObject,new Vector4(0,-121,218,382),DragList.Horizontal,"dragList");
			draglist.setCell<FeedBackItem>(142,216,1,1,0);
			draglist.setLocation(120,-96,0);
			draglist.setBarVisible(false);
			draglist.depth = 105;
		}
		
	}
	void OnCommitClick(GameObject go){
		Hashtable assess = new Hashtable();
		// The score is selectedDot, so if the dots were never touched it is the default 5.
		assess["score"] = selectedDot;
		assess["id"] = data.record_id;
		AppFacade.getInstance().SendNotification("sAssess",assess);
	}
	void OnDotClick(GameObject go){
		CheckDots checkdot = go.GetComponent<CheckDots>();
		SetDotSelected(dotList.IndexOf(checkdot));
		// List order matches dot names: the first dot added is index 0 and score 1, and the fifth
		// is score 5.
		selectedDot = dotList.IndexOf(checkdot) + 1;
	}
	void SetDotSelected(int index){
		for (int i = 0; i < dotList.Count;i++){
			if (i == index) dotList[i].Selected = true;
			else dotList[i].Selected = false;
		}
	}

	/// <summary>
	/// A null or empty list shows a blank record with status -1 before the list is set.
	/// </summary>
	public override void setData(object body){
		List<object> feedl = body as List<object>;
		if (feedl == null  || feedl.Count <=0){
			data.record_id = 0;
			data.record_type = 0;
			data.record_status = -1;
			data.replay_content = "";
			data.content = "";
			ReadData(data);	
		}
		draglist.setListData(feedl);
	}

	
	public void ReadData(Proto.ProtoCustomerSVCRecord data){
		this.data = data;
		readVo = new ReplyVO();
		// Record types outside the four cases show an empty type label.
		switch (data.record_type){
		case (int)enumErrorColector.ROLE:
			contentType.text = LanUtil.getValue(106653);
			break;
		case (int)enumErrorColector.FACTION:
			contentType.text = LanUtil.getValue(106654);
			break;
		case (int)enumErrorColector.PET:
			contentType.text = LanUtil.getValue(106655);
			break;
		case (int)enumErrorColector.OTHER:
			contentType.text = LanUtil.getValue(106656);
			break;
		default:
			contentType.text = "";
			break;
		}
		contentLabel.text = data.content;
		// Dots from the previous record are destroyed first. They are rebuilt below for each
		// answered record, and other records show none.
		DisposeAssess();
		commitBtn.gameObject.SetActive(false);
		// Status 0 shows a placeholder reply, and status 1 shows the reply with rating controls.
		// Any other status, such as -1, leaves replyLabel's text as it was.
		if (data.record_status == 0){
			replyLabel.text = LanUtil.getValue(106678);
			commitBtn.gameObject.SetActive(false);
		}else if(data.record_status == 1){
			replyLabel.text = data.replay_content;
			commitBtn.gameObject.SetActive(true);
			if (assessLabel == null){
				assessLabel = UICreate.createYellowLabel(gameObject,LanUtil.getValue(106679),314,-333,100,30,20);
				assessLabel.fontSize = 18;
				assessLabel.depth = 1;
				assessLabel.name = "assessLabel";
			}else assessLabel.text = LanUtil.getValue(106679);
			if (checkDot == null){
				// Five dots are laid out in two rows; dot "5" starts selected and sets selectedDot
				// to 5.
				checkDot = UICreate.createCheckDots(gameObject,LanUtil.getValue(106680),396,-390);
				checkDot.name = "1";
				checkDot.onClick = OnDotClick;
				dotList.Add(checkDot);
				checkDot = UICreate.createCheckDots(gameObject,LanUtil.getValue(106681),270,-390);
				checkDot.name = "2";
				checkDot.onClick = OnDotClick;
				dotList.Add(checkDot);
				checkDot = UICreate.createCheckDots(gameObject,LanUtil.getValue(106682),508,-365);
				checkDot.name = "3";
				checkDot.onClick = OnDotClick;
				dotList.Add(checkDot);
				checkDot = UICreate.createCheckDots(gameObject,LanUtil.getValue(106683),396,-365);
				checkDot.name = "4";
				checkDot.onClick = OnDotClick;
				dotList.Add(checkDot);
				checkDot = UICreate.createCheckDots(gameObject,LanUtil.getValue(106684),270,-365);
				checkDot.name = "5";
				checkDot.Selected = true;
				selectedDot =5;//自己的想法是默认选择5星
				checkDot.onClick = OnDotClick;
				dotList.Add(checkDot);
			}
			// A score sent this session takes precedence over the record's own last_evaluate; if
			// there are several matches, the last one wins.
			for(int i = 0;i < Vo.Count ;i++){
				if (Vo[i].id == data.record_id){
					data.last_evaluate = Vo[i].score;
				}
			}
			// An unrated record (0) enables the commit button. A rated one disables it and selects
			// dot last_evaluate - 1; for example, 3 selects index 2, the dot named "3".
			if (data.last_evaluate == 0){
				commitBtn.enable = true;
				commitBtn.setText(LanUtil.getValue(106677));
			}else{
				commitBtn.enable = false;
				commitBtn.setText(LanUtil.getValue(106685));
				SetDotSelected(data.last_evaluate - 1);
			}
			
		}
		// Colliders are resized to the new label size. With the TopLeft pivot the center sits at
		// half the width and minus half the height, so 492x200 gives center (246,-100).
		contentBc.size = new Vector3(contentLabel.width,contentLabel.height);
		contentBc.center = new Vector3(contentLabel.width/2,-contentLabel.height/2);
		replyBc.size = new Vector3(replyLabel.width,replyLabel.height);
		replyBc.center = new Vector3(replyLabel.width/2,-replyLabel.height/2);
		// Panel position, clip offset and clip region are reset, so a record that was scrolled
		// starts again at the top.
		contentUiP.transform.localPosition = new Vector3(264,-70,0);
		contentUiP.clipOffset = Vector2.zero;
		contentUiP.baseClipRegion  = new Vector4(290,-47,594,110);
		replyUiP.transform.localPosition = new Vector3(264,-234,0);
		replyUiP.clipOffset = Vector2.zero;
		replyUiP.baseClipRegion  = new Vector4(290,-47,594,110);
		// The blank record (id 0) is not reported as read.
		if (data.record_id != 0)AppFacade.getInstance().SendNotification("sReadReply",data.record_id);
	}
	void DisposeAssess(){
		if (assessLabel != null){
			assessLabel.text = "";
		}
		if (this.dotList.Count > 0 || dotList != null){
			CheckDots dot;
			int len = dotList.Count;
			for (int i = 0;i < len;i++){
				dot = dotList[i];
				GameObject.Destroy(dot.gameObject);
				dot = null;
			}
			dotList.Clear();
			checkDot = null;
		}
		// Reset even when there are no dots to destroy.
		selectedDot = -1;
	}
	void OnDeleteClick(GameObject go){
	}
	void DeleteReply(){
		AppFacade.getInstance().SendNotification("sDelReply",data.record_id);
	}
	/// <summary>
	/// InitUI has to run before ReadData or setData, because both use the widgets it creates.
	/// </summary>
	public void init(){
		if (!isFinish) InitUI();
		AppFacade.getInstance().SendNotification("sOpenReply");
	}
	public void dispose(){
		if(draglist != null){
			draglist.dispose();
			draglist = null;
		}
		if (leftBg){
			leftBg = null;
		}
		if (rightBg){
			rightBg = null;
		}
		if(contentBg)contentBg = null;
		if (replyBg)replyBg = null;
		if (currentSelect != null){
			currentSelect.clean();
			currentSelect = null;
		}
		DisposeAssess();
	}
	public bool isCreated (){
		return true;
	}
	public string getTitle (){
		return LanUtil.getValue(106674);
	}
	public string getEnglishTitle(){
		return "Reply";
	}
	
	/// <summary>
	/// Replaces the list only when data["list"] is a non-empty list; otherwise the current list
	/// stays.
	/// </summary>
	internal void ReSort (Hashtable data){
		List<object> _list = new List<object> ();
		_list = data ["list"] as List<object>;
		if (_list != null && _list.Count > 0)draglist.setListData(_list);
	}
	
	/// <summary>
	/// After a deletion the detail area shows a blank record with status -1, and the deleted
	/// record's reply is cleared, as status -1 leaves the reply label as it was.
	/// </summary>
	internal void rDelReply (){
		data.record_id = 0;
		data.record_type = 0;
		data.record_status = -1;
		data.replay_content = "";
		data.content = "";
		replyLabel.text = "";
		ReadData(data);
	}

	/// <summary>
	/// Expects a Hashtable with "id" and "score". The stored entry lets ReadData show this record
	/// as rated, and the button is disabled here so the current view changes without a re-read.
	/// </summary>
	internal void rAssess (object body){
		Hashtable ha = body as Hashtable;
		ReplyVO Re = new ReplyVO();
		Re.id = Convert.ToInt64(ha["id"]);
		Re.score = Convert.ToInt32(ha["score"]);
		Vo.Add(Re);
		if (commitBtn != null){
			commitBtn.enable = false;
			commitBtn.setText(LanUtil.getValue(106685));
		}
	}

}
