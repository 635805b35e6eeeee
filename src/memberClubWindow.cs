/*
 * Builds the member club panel: on start it lays out images, labels and a recharge button, sends
 * "sMemberClubInfo" and registers a MemberClubMediator bound to this window. setData writes the
 * received qq into the label and, when the reply's button is 0, switches to the alternate layout.
 * Clicking the number copies it, and closing removes the mediator and the atlas.
 */
using UnityEngine;


using ProtoBuf;
using Proto;
using AssemblyCSharp;

public class memberClubWindow : Window{

	/**背景图*/
	private SimpleBg memberClubBg;
	/**角色图标*/
	private SimpleBg memberClubRole;

	/**关闭按钮*/
	private CustomInlayButton closeBtn;
	//标题
	private UIAtlasSimpleBg memberClubTitle;
	//文本
	private UIAtlasSimpleBg memberClubText;
	//底部文本
	private UIAtlasSimpleBg bottomBg;
	//文本
	private UIAtlasSimpleBg textBg1;
	private UIAtlasSimpleBg textBg2;
	private UIAtlasSimpleBg textBg3;
	//文本
	private UILabel introduceText1;
	private UILabel introduceText2;
	private UILabel introduceText3;
	/**QQ群*/
	private UILabel QQ;
	//说明文本
	private UILabel Explain;
	//充值按钮
	private Button  Rechargebtn;


	protected override void OnStart(){
		// initUI runs first so that QQ, the text bars, Explain and Rechargebtn exist before
		// setData or InterfaceUI touch them.
		initUI();
		AppFacade.getInstance().SendNotification ("sMemberClubInfo");
		AppFacade.getInstance().RegisterMediator(new MemberClubMediator(this));
		setSize(978,510);
	}
	/**初始化界面*/
	private void initUI(){
		// The private closeBtn field hides the inherited one, so base.closeBtn reaches the
		// inherited button. That button and the default bg are turned off, and a custom close
		// button replaces them.
		base.closeBtn.gameObject.SetActive(false);
		bg.gameObject.SetActive(false);
		closeBtn = UICreate.createCustomInlayButton (content, "closeButton", "closeButton", "close_press", "", 829, -123, OnCloseClick ,"MyUISettings",true);
		closeBtn.setDepth (10);  
		memberClubTitle = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","memberClubTitle","uiatlas"), 590, -129, 214, 52,0);
		memberClubTitle.depth = 2;
		memberClubBg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/memberClubBg.png"),519,-301,0,0,0);
		memberClubRole = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/memberClubRole.png"),331,-264,0,0,0);
		memberClubRole.depth = 1;
		memberClubText = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","Text","uiatlas"), 608, -186, 402, 58,0);
		memberClubText.depth = 2;
		textBg1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","TextBG","uiatlas"), 592, -239, 340, 36,0);
		textBg1.depth = 2;
		// Each introduce label is a child of its text bar, offset to x -140, so moving a bar in
		// InterfaceUI carries its label along.
		introduceText1 = UICreate.createLabel (textBg1.gameObject, LanUtil.getValue (212030), 0, 0, 100, 30, 20);
		introduceText1.transform.localPosition = new Vector3 (-140, -2);
		introduceText1.depth = 3;
		textBg2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","TextBG","uiatlas"), 614, -280, 340, 36,0);
		textBg2.depth = 2;
		introduceText2 = UICreate.createLabel (textBg2.gameObject, LanUtil.getValue (212031), 0, 0, 100, 30, 20);
		introduceText2.transform.localPosition = new Vector3 (-140, -2);
		introduceText2.depth = 3;
		textBg3 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","TextBG","uiatlas"), 638, -322, 340, 36,0);
		textBg3.depth = 2;
		introduceText3 = UICreate.createLabel (textBg3.gameObject, LanUtil.getValue (212032), 0, 0, 100, 30, 20);
		introduceText3.transform.localPosition = new Vector3 (-140, -2);
		introduceText3.depth = 3;
		bottomBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("memberClub","bottom","uiatlas"), 678, -402, 342, 36,0);
		bottomBg.depth = 2;
		// Until setData runs, the placeholder argument is the text for id 212036. setData formats
		// the same template with data.qq instead.
		QQ = UICreate.createLabel (bottomBg.gameObject, string.Format(LanUtil.getValue (212033),LanUtil.getValue (212036)), 0, 0, 100, 30, 20);
		QQ.fontSize = 18;
		QQ.pivot = UIWidget.Pivot.Center;
		QQ.effectStyle = UILabel.Effect.Shadow;
		QQ.transform.localPosition = new Vector3 (0, -2);
		QQ.depth = 3;
		// UIEventListener clicks need a collider, so a 100 by 30 box is added, centred 120 units
		// right of the label origin, and routed to onBtnCopyClick.
		BoxCollider collider = QQ.gameObject.AddComponent<BoxCollider> ();
		collider.size = new Vector3 (100, 30);
		collider.center = new Vector3 (120, 2);
		UIEventListener.Get (collider.gameObject).onClick = onBtnCopyClick;
		// The bar starts hidden and only InterfaceUI shows it, so the copy click is reachable only
		// after setData gets button == 0.
		bottomBg.gameObject.SetActive (false);
		Explain = UICreate.createYellowLabel1 (content.gameObject, LanUtil.getValue (212034), 0, 0, 100, 30, 20);
		Explain.fontSize = 18;
		Explain.pivot = UIWidget.Pivot.Right;
		Explain.transform.localPosition = new Vector3 (870, -430);
		Explain.depth = 3;
		Rechargebtn = UICreate.createButton (content, LanUtil.getValue (212035), 646, -381, 125,60,24);
		Rechargebtn.setSize(160, 58);
		Rechargebtn.setDepth (3);
		Rechargebtn.styleName = "Button4";
		Rechargebtn.onClick = onBtnClick;
	}
	/**界面展示调整*/
	private void InterfaceUI(){
		// Nothing here reverses this swap, so it lasts for the window's life.
		memberClubRole.setLocation(305,-268,0);
		textBg1.setLocation(592,-248,0);
		textBg2.setLocation(614,-297,0);
		textBg3.setLocation(638,-345,0);
		bottomBg.gameObject.SetActive(true);
		Explain.gameObject.SetActive(false);
		Rechargebtn.gameObject.SetActive(false);
	}
	//更新数据
	internal void setData(Proto51400205 data){
 		// Kept for the copy handler; before any reply qq stays 0.
 		qq = data.qq;
		QQ.text = string.Format(LanUtil.getValue (212033),data.qq);
		if(data.button == 0)
			InterfaceUI();
		
	}
	//前去购买
	public void onBtnClick(GameObject obj){
		AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam(ModuleParam.PAY_WINDOW));
	}
	/**获取QQ群*/
	private void onBtnCopyClick(GameObject go) {

		if (sdkConfigVer < minSdkConfigVer)
			return;
		
		SDKInterface.copyToClipboard (qq.ToString ());
		OperateAlert.getInstance().show(LanUtil.getValue(110570));
	}
	private int sdkConfigVer{
		get{
			if(string.IsNullOrEmpty(SDKInterface.sdkConfigVersion))return 0;
			return System.Convert.ToInt32(SDKInterface.sdkConfigVersion.Replace(".",""));
		}
	}
	private long qq = 0;
	private int minSdkConfigVer = 1071;
	/**点击关闭时触发*/ 
	private void OnCloseClick(GameObject go) {
		destroy ();
	}
	public override void destroy (){
		// The removal uses the literal name "MemberClubMediator", which must equal the name the
		// mediator registered under. The atlas is unloaded before base.destroy runs.
		AppFacade.getInstance().RemoveMediator("MemberClubMediator");
		LoadManager.getInstance().removeResource (UrlManager.ModelPath("memberClub","uiatlas"));
		base.destroy ();
	}
}
