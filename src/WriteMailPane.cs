/*
 * Modal window for composing a mail to one recipient, with a title and a body. The recipient can
 * be typed, prefilled from the static sendNameStr, or picked through the friend popup. Sending
 * filters the title and body and sends "sSendMail". The send button stays disabled until
 * retunWriteMail handles the result. WriteMailMediator is registered when the pane starts and
 * removed when it is destroyed.
 */
using System.Collections;
using UnityEngine;
using PureMVC.Patterns;
using AssemblyCSharp;

public class WriteMailPane : Window {
	/// <summary>
	/// Recipient to prefill. A reply from the read pane sets it before this pane opens, and destroy
	/// resets it to empty.
	/// </summary>
	public static string sendNameStr ="";
	private UISprite bgSprite = null;
	private UISprite titleBg = null;   
	private UILabel title = null;     

	private UILabel sendLb;
	private TextInput sendNameInput;
	private UILabel titleLb;
	private TextInput titleInput;
	private TextArea contentInput;
	private UILabel moneyMailCost;
	private UISprite friendListBtn;
	private UILabel frankLb;
	private UISprite moneyIcon;
	public PackViewWindow pack;
	public static WriteMailPane instance;
	public Button sendMailBtn;
	private Hashtable tempData;
	/// <summary>
	/// The pane is modal, and the static instance is set as soon as it is constructed.
	/// </summary>
	public WriteMailPane(){
		isDispose = true;
		isModel = true;
		instance = this;
	}
	override protected void OnStart()
	{
		z = -300;	

		
		setBGStyle("defaultBaseboard0");
		setSize(445,450);
		setLocation(-242f , 220f , -10f);
		this.name = "writeMail";

		// Called with a fixed value before the widgets are built.
		this.updateReaderQ(3450);

		bgSprite = UICreate.createUISprite(content,"defaultBaseboard10",222f,-140f,null,null);
		bgSprite.SetDimensions(394,344);
		bgSprite.depth = 1;
		bgSprite.name = "bgSprite";
		
		titleBg = UICreate.createUISprite(content,"titleBg7",220f,10f,null,null);
		titleBg.SetDimensions(395,32);
		titleBg.depth = 2;
		titleBg.name = "rightBg";
		
		title = UICreate.createLabel(content,LanUtil.getValue("100082"),190,10,100,30,20);
		title.depth = 3;
		title.name = "title";

		sendLb = UICreate.createYellowLabel(content,LanUtil.getValue("100083"),30,-30,100,30,20);
		sendLb.depth = 3;
		sendLb.name = "sendLb";
		titleLb = UICreate.createYellowLabel(content,LanUtil.getValue("100084"),30,-70,100,30,20);
		titleLb.depth = 3;
		titleLb.name = "titleLb";

		UISprite bottomBg = UICreate.createUISprite( content, "on_btn_icon", 384, -27,null,null);
		bottomBg.depth = 1;
		bottomBg.SetDimensions(55,34);
		friendListBtn = UICreate.createUISprite( bottomBg.gameObject, "chatFriend",0f,0f,null,null);
		friendListBtn.depth = 2;
		BoxCollider firendB = friendListBtn.gameObject.AddComponent<BoxCollider>();
		firendB.size = new Vector3( 44,24,1);
		firendB.center = new Vector3( 0, 0, -1 );
		// The friend icon is clickable through its own collider. A click opens the friend popup
		// tagged "writeMail", the tag the mediator checks.
		UIEventListener g = UIEventListener.Get(friendListBtn.gameObject);
		g.onClick = onSelectName;
		sendNameInput = UICreate.createInput(content,0,0,100,30);
		sendNameInput.name = "sendNameInput";
		sendNameInput.transform.localPosition = new Vector3(110,-10,-1);
		sendNameInput.setSize(240,30);
		// The recipient input accepts at most 14 characters and 14 bytes; the title input allows
		// 22 of each.
		sendNameInput.maxChars = 14;
		sendNameInput.maxBytes = 14;
		sendNameInput.setDepth(3);
		sendNameInput.setText(sendNameStr);
		
		
		titleInput = UICreate.createInput(content,0,0,100,30);
		titleInput.name = "titleInput";
		titleInput.transform.localPosition = new Vector3(110,-50,-1);
		titleInput.setSize(240,30);
		titleInput.SetoverflowMethod(UILabel.Overflow.ClampContent);
		titleInput.setText( LanUtil.getValue(100064) );
		titleInput.setDepth(3);
		titleInput.maxChars = 22;
		titleInput.maxBytes = 22;
		
		contentInput = UICreate.createArea( content , 0,0,100,30 );
		contentInput.name = "contentInput";
		contentInput.transform.localPosition = new Vector3(36,-90,-1);
		contentInput.setSize(370,210);
		contentInput.setText("");
		// The body input is limited to 200 characters, 400 bytes and 10 lines. The text grows in
		// height inside the clipped panel added next.
		contentInput.maxChars = 200;
		contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
		contentInput.maxBytes = 400;
		contentInput.maxLines = 10;
		contentInput.setDepth(3);
		contentInput.onTextChange = OnInPut;
		AddCompontentToContent();
		
		// Unlike the other widgets, the send button is parented to the window's own GameObject,
		// not to content.
		sendMailBtn = UICreate.createButton( gameObject , LanUtil.getValue(100021) , 360, -400 , 125 , 60,24 );
		sendMailBtn.name = "schemeBtn3";
		sendMailBtn.onClick = sendMailHandler;
		
		frankLb = UICreate.createYellowLabel(content,LanUtil.getValue("100085"),20,-335,100,30,20);
		frankLb.depth = 3;
		frankLb.name = "frankLb";
		
		moneyMailCost = UICreate.createYellowLabel( content, "100" , 0 , 0 ,100,30,20);
		moneyMailCost.transform.localPosition = new Vector3(70,-335,-1);
		moneyMailCost.pivot = UIWidget.Pivot.Left;
		moneyMailCost.name = "moneyMailCost";
		
		moneyIcon = UICreate.createUISprite(content,"money_0",130f,-335f,null,null);
		moneyIcon.name = "bangtong";
		moneyIcon.depth = 2;
		moneyIcon.SetDimensions(30,28);
		if(sendNameStr != "" && sendNameInput != null ){
			sendNameInput.setText(sendNameStr);
		}
		// Registered last, so notifications reach a pane whose widgets all exist.
		AppFacade.getInstance().RegisterMediator(new WriteMailMediator (this));
	}
	
	private void OnInPut( ){
	}
	private void AddCompontentToContent(){
		UIPanel contentPanel = contentInput.gameObject.AddComponent<UIPanel>();
		contentPanel.depth = PopupUtil.getNewDepth() + 1;
		contentPanel.clipping = UIDrawCall.Clipping.SoftClip;
		contentPanel.baseClipRegion = new Vector4(202,-110,410,220);
	}
	private void deleteItem(UnityEngine.GameObject go){
	}
	private void onSelectName(UnityEngine.GameObject go){
		AudioUtil.playClickBtnSound();
		FriendPopup.show("writeMail");
	}
	private void onOpenPack(UnityEngine.GameObject go){
		AudioUtil.playClickBtnSound();
		ShowWin.getInstance().showCoexistWins("writeMail","packView",11);
	}

	/// <summary>
	/// Resets the inputs and the static prefill, and removes the mediator. If a pack view was
	/// opened alongside, it is closed by sending "menuOpen" for "packView". Then the window is
	/// recentered before base.destroy.
	/// </summary>
	public override void destroy ()
	{
		moneyIcon = null;
		friendListBtn = null;
		sendMailBtn.enable = true;
		titleInput.setText("");
		sendNameInput.setText("");
		contentInput.setText("");
		sendNameStr = "";
		instance = null;
		AppFacade.getInstance().RemoveMediator ("WriteMailMediator");
		
		if(pack != null){
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("packView",-1,ModuleParam.ACTION_AUTO));
			pack = null;
		}
		setLocation(-w/2 , h/2  , -10f);
		base.destroy ();
	}
	/// <summary>
	/// Expects a Hashtable with an int under "count". A count of 1 sets the number wheel's value to
	/// 1 and continues at once. Any other count opens the number wheel, with setItemInPut as its
	/// callback.
	/// </summary>
	public void setItemMailNumber(object data){
		tempData = data as Hashtable;
		if((int)tempData["count"] == 1){
			NumberWheel.selectValue = 1;
			setItemInPut();
		}else
			NumberWheel.getInstance().showWindow((int)tempData["count"],1,setItemInPut);
	}
	private void setItemInPut(){
	}
	public void setSendMail( string str ){
		// A null or empty name leaves the current recipient unchanged.
		if(str == null || str == "")return ;
		sendNameInput.setText(str);
	}
	/// <summary>
	/// Re-enables sending in both cases. Result 1 shows the success message and closes the pane.
	/// Any other value shows the failure message and keeps the draft.
	/// </summary>
	public void retunWriteMail(int types){
		sendMailBtn.enable = true;
		if(types == 1){
			OperateAlert.getInstance().show(LanUtil.getValue(100065) );
			destroy();
		}else{
			OperateAlert.getInstance().show(LanUtil.getValue(100066) );
		}
	}
	private void sendMailHandler( UnityEngine.GameObject go ){
		// Nothing is sent while the recipient is empty. Title and body may be empty.
		if (sendNameInput.getText()=="" )return;
		MailInfoVO mailInfo = new MailInfoVO();
		mailInfo.gold = 0;
		mailInfo.copper = 0;
		//将玩家输入的名称和意见做过滤,参数:上行为需要过滤的字符串;0为返回转化数据带空格,1为返回消除空格数据
		mailInfo.mail_title = FilterText.GetInstance().GetFilterStr(titleInput.getText()  , 0 );
		mailInfo.role_name = sendNameInput.getText();
		mailInfo.mail_content = FilterText.GetInstance().GetFilterStr(contentInput.getText()  , 0);
		// Disabled until retunWriteMail runs, so the mail cannot be sent twice while a request is
		// pending.
		sendMailBtn.enable = false;
		AppFacade.getInstance().SendNotification("sSendMail",mailInfo);

	}
	
	public void SetLocalPos(){
		setLocation(-242f , 220f , -10f);
	}
	
}
