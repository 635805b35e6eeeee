/*
 * Shows one mail in a popup window: its sender, title, body, four currency amounts and attached
 * items, with buttons to take the attachments, reply and delete. showWindow stores the requested
 * id and sends "sMailDetailInfo". setMailData then fills the widgets, but only for the answer
 * whose id matches. The mail id of the shown data sits in a static field that the attachment,
 * refresh and delete requests read. destroy clears that id and the static instance and open flag,
 * so getInstance builds a fresh pane next time.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;

public class ReadMailPane : Window {
	/// <summary>
	/// Set by the constructor and by getInstance, and cleared in destroy, so it is non-null only
	/// while a pane exists.
	/// </summary>
	public static ReadMailPane instance;
	/// <summary>
	/// Id of the mail whose details were last shown. It stays 0 until setMailData accepts a
	/// response, so requests sent before then carry 0.
	/// </summary>
	private static long thisMailId = 0;
	public static bool isOpened;

	UISprite bgSprite = null;//背景
	UISprite titleBg = null;   //标题条
	UILabel title = null;      //普通邮件

	UILabel sendLb;
	UILabel titleLb;
	UILabel sendName;
	UISprite vipSprite;
	private UILabel mailTitle;          //邮件标题
	private UILabel MailContent;     //邮件内容
	UnityEngine.GameObject contentArea = null;
	private UILabel yblab;
	private UILabel ljLab;
	private UILabel tbLab;
	private UILabel btLab;
	private Button tiquBtn;
	private Button replyBtn;
	private Button deleteBtn;
	private UILabel itemLb;
	private DragList dragList;
	List<object> itemList;
	private UILabel moneyLb;
	private UISprite moneyIcon;
	private UISprite textBg;
	/// <summary>
	/// Id requested by showWindow. setMailData drops any detail response carrying a different id.
	/// </summary>
	private long mailId = 0;
	private BoxCollider contentBc = null;
	private BoxCollider titleBc = null;
	/// <summary>
	/// isDispose is set here, before OnStart, and the static instance points at the pane as soon as
	/// it is constructed.
	/// </summary>
	public ReadMailPane (){
		isDispose = true;
		instance = this;
	}
	override protected void OnStart()
	{
		this.name = "readMail";
		setSize(441,520);
		setBGStyle("defaultBaseboard0");
		
		itemList = new List<object>();

		initUI();
	}
	/// <summary>
	/// Builds every widget once. setMailData later only changes their text, sprites and collider
	/// sizes.
	/// </summary>
	private void initUI(){
		bgSprite = UICreate.createUISprite(content,"defaultBaseboard10",221f,-98f,null,null);
		bgSprite.SetDimensions(394,251);
		bgSprite.depth = 1;
		bgSprite.name = "bgSprite";
		
		titleBg = UICreate.createUISprite(content,"titleBg7",225f,-1f,null,null);
		titleBg.SetDimensions(393,30);
		titleBg.depth = 2;
		titleBg.name = "rightBg";
		
		title = UICreate.createLabel(content,LanUtil.getValue("100086"),194,-2,100,30,20);
		title.depth = 3;
		title.fontSize = 24;
		title.name = "title";

		Color borderColor = new Color32(67,38,15,255);
		sendLb = UICreate.createBlackLabel(content,LanUtil.getValue("100089"),40,-42,100,30,20);
		sendLb.depth = 3;
		sendLb.name = "sendLb";
		sendLb.color = borderColor;
		titleLb = UICreate.createBlackLabel(content,LanUtil.getValue("100084"),0,0,100,30,20);
		titleLb.pivot = UIWidget.Pivot.Right;
		titleLb.depth = 3;
		titleLb.name = "titleLb";
		titleLb.color = borderColor;
		titleLb.transform.localPosition = new Vector3(120,-78,0);
		// textBg and moneyIcon are reused for several sprites. Only the last sprite assigned stays
		// referenced, and each sprite stays in the layout because it is parented to content.
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",226f,-38f,null,null);
		textBg.name = "fromNameBg";
		textBg.depth = 3;
		textBg.SetDimensions(226,29);
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",226f,-75f,null,null);
		textBg.name = "headLineBg";
		textBg.depth = 3;
		textBg.SetDimensions(226,29);

		moneyIcon = UICreate.createUISprite(content,"money_3",95f,-333f,null,null);
		moneyIcon.name = "yuanbao";
		moneyIcon.depth = 2;
		moneyIcon.SetDimensions(35,25);
		moneyIcon = UICreate.createUISprite(content,"money_2",278f,-333f,null,null);
		moneyIcon.name = "lijin";
		moneyIcon.depth = 2;
		moneyIcon.SetDimensions(32,27);

		
		moneyIcon = UICreate.createUISprite(content,"money_1",95f,-374f,null,null);
		moneyIcon.name = "tongbi";
		moneyIcon.depth = 2;
		moneyIcon.SetDimensions(27,26);
		moneyIcon = UICreate.createUISprite(content,"money_0",276f,-374f,null,null);
		moneyIcon.name = "bangtong";
		moneyIcon.depth = 2;
		moneyIcon.SetDimensions(30,25);
		
		tiquBtn = UICreate.createButton( content ,LanUtil.getValue(100067) , 0, 0, 125, 60,24 );
		tiquBtn.FontSize = 22;
		tiquBtn.setSize(120,55);
		tiquBtn.name = "tiquBtn";
		tiquBtn.transform.localPosition = new Vector3(85,-427,0);
		tiquBtn.onClick = extractAttachment; 
		// The reply button exists only when MainWinUtil.isOpenMail is true at build time. That is
		// why setMailData null-checks replyBtn.
		if(MainWinUtil.isOpenMail){
			replyBtn = UICreate.createButton( content ,LanUtil.getValue(100068) , 0, 0, 125, 60 ,24);
			replyBtn.name = "replyBtn";
			replyBtn.FontSize = 22;
			replyBtn.setSize(120,55);
			replyBtn.transform.localPosition = new Vector3(220,-427,0);
			replyBtn.onClick = replyMail;
		}
		deleteBtn = UICreate.createButton( content ,LanUtil.getValue(100069) , 0, 0, 125, 60 ,24);
		deleteBtn.FontSize = 22;
		deleteBtn.name = "deleteBtn";
		deleteBtn.setSize(120,55);
		deleteBtn.transform.localPosition = new Vector3(355,-427,0);
		deleteBtn.onClick = deleteMail;
		
		sendName = UICreate.createLabel(content,"",0,0,100,30,20);
		sendName.name = "sendName";
		sendName.transform.localPosition = new Vector3(118,-40,-1);
		sendName.text = "";
		sendName.depth = 4;
		
		vipSprite = UICreate.createUISprite(content,"vip-0",200,-37,null,null);
		vipSprite.SetDimensions(52,42);
		vipSprite.depth = 4;
		vipSprite.name = "vipSprite";
		
		
		mailTitle = UICreate.createLabel(content,"",0,0,100,30,20);
		mailTitle.name = "mailTitle";
		mailTitle.overflowMethod = UILabel.Overflow.ResizeFreely;
		mailTitle.SetDimensions(282,18);
		mailTitle.transform.localPosition = new Vector3(118,-77,-1);
		mailTitle.maxLineCount = 1;
		mailTitle.text = LanUtil.getValue(100064);
		// Must run after mailTitle is created, because it attaches the clip panel and collider to
		// that label.
		AddCompontentToTitle();

		contentArea = UICreate.createGameObject(content,25f,-5f,0f);
		contentArea.name = "contentArea";
		
		// The body label sits inside contentArea, so the clip and drag components added to
		// contentArea apply to it. With a TopLeft pivot and ResizeHeight, longer text grows
		// downward.
		MailContent = UICreate.createLabel(contentArea,"",0,0,100,30,20);
		MailContent.name = "MailContent";
		MailContent.pivot = UIWidget.Pivot.TopLeft;
		MailContent.text = "" ;
		MailContent.overflowMethod = UILabel.Overflow.ResizeHeight;
		MailContent.transform.localPosition = new Vector3(15,-100,-1);
		MailContent.SetDimensions(370,126);
		
		MailContent.gameObject.AddComponent<HreflLabel>();
		// Called only after MailContent exists, because the collider and drag contents are
		// attached to that label.
		AddCompontentToContent();


		textBg = UICreate.createUISprite(content,"defaultBaseboard14",221,-157,null,null);
		textBg.name = "contentBg";
		textBg.depth = 3;
		textBg.SetDimensions(374,119);


		moneyLb = UICreate.createBlackLabel(content,LanUtil.getValue("100088"),20,-335,100,30,20);
		moneyLb.depth = 3;
		moneyLb.name = "moneyLb";
		moneyLb.color = borderColor;
		
		yblab = UICreate.createLabel(content,"",0,0,100,30,20);
		yblab.name = "yblab";
		yblab.transform.localPosition = new Vector3(120,-337,-1);
		yblab.text = "0";
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",154f,-335f,null,null);
		textBg.name = "yblabBg";
		textBg.SetDimensions(159,30);
		
		ljLab = UICreate.createLabel(content,"",0,0,100,30,20);
		ljLab.name = "ljLab";
		ljLab.transform.localPosition = new Vector3(310,-335,-1);
		ljLab.text = "0";
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",335f,-335f,null,null);
		textBg.name = "ljLabBg";
		textBg.SetDimensions(159,30);
		
		tbLab = UICreate.createLabel(content,"",0,0,100,30,20);
		tbLab.name = "tbLab";
		tbLab.transform.localPosition = new Vector3(120,-376,-1);
		tbLab.text = "0";
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",154f,-375f,null,null);
		textBg.name = "tbLabBg";
		textBg.SetDimensions(159,30);
		
		btLab = UICreate.createLabel(content,"",0,0,100,30,20);
		btLab.name = "btLab";
		btLab.transform.localPosition = new Vector3(300,-376,-1);
		btLab.text = "0";
		textBg = UICreate.createUISprite(content,"defaultBaseboard14",335f,-375f,null,null);
		textBg.name = "btLabBg";
		textBg.SetDimensions(159,30);
		
		itemLb = UICreate.createBlackLabel(content,LanUtil.getValue("100087"),20,-271,100,30,20);
		itemLb.depth = 3;
		itemLb.name = "itemLb";
		itemLb.color = borderColor;
		// The goods list fills a region 352 by 84 with 80-by-88 cells. setMailData turns its
		// dragging on only when there are more than four entries.
		dragList = new DragList( content , new Vector4( 130, -3 , 352, 84 ) , DragList.Vertical , "dragList" );
		dragList.setCell<MainItemCell>( 80, 88, 1, 1 , 0 , -10 );
		dragList.setLocation(113 , -268 , -1 );
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth() ;
		
	}
	/// <summary>
	/// Makes the mail body a vertically scrolling area: a soft-clipped panel on contentArea, a
	/// draggable panel limited to the Y axis by scale Vector3.up, and a collider the size of the
	/// printed text so that drags on the text reach the panel. The collider's center is (width/2,
	/// -height/2) because the label grows down from its top-left corner. For example, printed text
	/// 370 by 200 gives center (185, -100).
	/// </summary>
	private void AddCompontentToContent(){
		UIPanel contentPanel = contentArea.AddComponent<UIPanel>();
		contentPanel.depth = PopupUtil.getNewDepth() + 1;
		contentPanel.clipping = UIDrawCall.Clipping.SoftClip;
		contentPanel.baseClipRegion = new Vector4(201f,-153, 388f,120);
		
		UIDraggablePanel contentDraggablePanel = contentArea.AddComponent<UIDraggablePanel>();
		contentDraggablePanel.scale = Vector3.up;
		contentDraggablePanel.disableDragIfFits = true;
		contentBc = MailContent.gameObject.AddComponent<BoxCollider>();
		// The label is empty at this point. setMailData recomputes the center and size once real
		// text is set.
		contentBc.center = new Vector3( MailContent.printedSize.x/2,-MailContent.printedSize.y/2);
		contentBc.size = new Vector3( MailContent.printedSize.x , MailContent.printedSize.y );
		UIDragPanelContents contentContents = MailContent.gameObject.AddComponent<UIDragPanelContents>();
		contentContents.draggablePanel = contentDraggablePanel;
	}
	/// <summary>
	/// Gives the one-line title horizontal scrolling: Vector3.right limits dragging to X.
	/// disableDragIfFits turns dragging off when the text fits the 258-wide clip region.
	/// </summary>
	private void AddCompontentToTitle(){
		
		UIPanel titlePanel = mailTitle.gameObject.AddComponent<UIPanel>();
		titlePanel.depth = PopupUtil.getNewDepth() + 1;
		titlePanel.clipping = UIDrawCall.Clipping.SoftClip;
		titlePanel.baseClipRegion = new Vector4(121f,3, 258f,30);
		
		UIDraggablePanel titleDraggablePanel = mailTitle.gameObject.AddComponent<UIDraggablePanel>();
		titleDraggablePanel.scale = Vector3.right;
		titleDraggablePanel.disableDragIfFits = true;
		titleBc = mailTitle.gameObject.AddComponent<BoxCollider>();
		titleBc.center = new Vector3( mailTitle.printedSize.x/2 , 0 );
		titleBc.size = new Vector3( mailTitle.printedSize.x , mailTitle.printedSize.y );
		UIDragPanelContents titleContents = mailTitle.gameObject.AddComponent<UIDragPanelContents>();
		titleContents.draggablePanel = titleDraggablePanel;
	}
	/// <summary>
	/// Fills the pane from a detail response. Only the response for the id stored by showWindow is
	/// accepted, so showWindow must run first.
	/// </summary>
	public void setMailData( MailInfoVO mailInfo ){
		if(mailInfo.mail_id!=mailId)return;
		// For mail type 302, the sender name comes from a localized string, the reply button is
		// disabled and the VIP badge is hidden. Any other type shows the sender's role name and
		// enables reply.
		if(mailInfo.mail_type == 302){

			sendName.text = LanUtil.getValue(100060);
			if(replyBtn!=null)replyBtn.enable = false;

			vipSprite.gameObject.SetActive(false);
		}else{
			if(replyBtn!=null)replyBtn.enable = true;
			sendName.text = mailInfo.role_name;
			
			vipSprite.gameObject.SetActive(true);

			// With roleVipType 0, the badge keeps its previous sprite and position but is still
			// shown.
			if(mailInfo.roleVipType!=0){
				int t;
				// The sprite number is the value mod 100, plus one when the value is 100 or more.
				// For example, 105 gives 5 + 1 = 6, so "vip-6"; 7 stays 7.
				t = mailInfo.roleVipType%100 + (mailInfo.roleVipType>=100 ? 1 : 0);
				
				vipSprite.spriteName = "vip-"+t;
				// Places the badge 25 units past the end of the name, which starts at x 118. A
				// name printed 60 wide puts the badge at x 203.
				vipSprite.transform.localPosition =new Vector3(118+sendName.printedSize.x+25,-37);
			}
		}
		mailTitle.text = mailInfo.mail_title;
		// The colliders are resized after each text change so the drag area matches the new
		// printed size.
		titleBc.center = new Vector3( mailTitle.printedSize.x/2,0,0);
		titleBc.size = new Vector3( mailTitle.printedSize.x,mailTitle.printedSize.y,0);
		MailContent.text = mailInfo.mail_content;
		contentBc.center = new Vector3( MailContent.printedSize.x/2,-MailContent.printedSize.y/2);
		contentBc.size = new Vector3( MailContent.printedSize.x , MailContent.printedSize.y );
		thisMailId = mailInfo.mail_id;
		yblab.text = mailInfo.gold.ToString();
		ljLab.text = mailInfo.coupon.ToString();
		tbLab.text = mailInfo.copper.ToString();
		btLab.text = mailInfo.bind_copper.ToString();
		
		// A new list is built for each response, so items from an earlier mail never carry over.
		itemList = new List<object>();
		if(mailInfo.goods_list.Count >0){
			for(int i = 0; i < mailInfo.goods_list.Count ; i ++){
				// Each attachment is turned into a tool VO by id and given the entry's index,
				// amount and bind. Equipment entries also receive their equipment data through
				// SetEquipWashInfo.
				ToolVO vo = MoreUtil.getVoById(mailInfo.goods_list[i].id.ToString());
				vo.index = mailInfo.goods_list[i].index;
				vo.counts = mailInfo.goods_list[i].amount;
				vo.bind = mailInfo.goods_list[i].bind;
				EquipVO ev = vo as EquipVO;
				if(ev != null)
				{
					PackUtil.SetEquipWashInfo(ev,mailInfo.goods_list[i].equipment) ; 
				}
				itemList.Add(vo);
			}
		}else{
			// With no attachments, four null entries are passed to the list in place of items.
			for(int i = 0; i < 4;i++){
				itemList.Add(null);
			}
		}
		this.dragList.setListData(itemList);
		// Dragging is allowed only above four entries. The four-null case and up to four
		// attachments leave it off; five attachments turn it on.
		this.dragList.uiDPanel.enabled = (itemList.Count > 4);
		
	}
	/// <summary>
	/// Requests the details of the shown mail again. The answer passes setMailData's id check only
	/// if mailId still equals thisMailId.
	/// </summary>
	public void requestInfoAgain(){
		Facade.Instance.SendNotification("sMailDetailInfo",thisMailId);
	}
	
	private void extractAttachment(UnityEngine.GameObject go){
		AppFacade.getInstance().SendNotification("sSubmitAttachment",thisMailId);
	}
	
	/// <summary>
	/// mailId is assigned before the request is sent, so the matching response is not dropped by
	/// setMailData.
	/// </summary>
	public void showWindow(long mailID ){
		name = "readMail";
		show();
		isOpened = true;
		mailId = mailID;
		Facade.Instance.SendNotification("sMailDetailInfo",mailID);
		
	}
	/// <summary>
	/// The sender name is handed to the write pane through its static field before it opens. This
	/// pane then closes itself.
	/// </summary>
	private void replyMail(UnityEngine.GameObject go){
		WriteMailPane.sendNameStr = sendName.text;
		AppFacade.getInstance().SendNotification("menuOpen" , new ModuleParam("writeMail",0,ModuleParam.ACTION_AUTO));
		destroy();
	}
	/// <summary>
	/// When MailDataCenter reports that this mail has an attachment, a confirm dialog is shown, and
	/// its callback is the parameterless deleteMail overload. Otherwise that overload runs at once.
	/// </summary>
	private void deleteMail(UnityEngine.GameObject go){
		if(MailDataCenter.isOneHaveFJ(thisMailId)){
			MyAlert.getInstance().showWindow( LanUtil.getValue(100045), deleteMail ,LanUtil.getValue(100046),  null , 0, false,24,400,250);
		}else
			deleteMail();
	}
	/// <summary>
	/// Sends one delete request, with type 3 and a list holding only this mail's id, then closes
	/// the pane.
	/// </summary>
	public void deleteMail(){
		deleteMailVO vo = new deleteMailVO();
		vo.del_type = 3;
		vo.del_list =  new List<long>();
		vo.del_list.Add(thisMailId);
		AppFacade.getInstance().SendNotification("sDeleteMail",vo);
		destroy();
	}
	/// <summary>
	/// Runs base.destroy first, then resets the static open flag, mail id and instance. After this,
	/// getInstance creates a new pane.
	/// </summary>
	public override void destroy ()
	{
		base.destroy ();
		isOpened = false;
		if( dragList != null )
		{
			dragList.dispose();
			dragList = null;
		}
		textBg = null;
		moneyIcon = null;
		sendName.text = "";
		mailTitle.text = "";	
		MailContent.text = "";
		thisMailId = 0;
		instance = null;
	}
	/// <summary>
	/// Lazily creates the pane on a new GameObject when no instance exists. Otherwise it returns
	/// the live one.
	/// </summary>
	public static ReadMailPane getInstance()
	{
		if(instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ReadMailPane>();
			go.name = "ReadMailPane";
		}
		return instance;
	}
}
