/*
 * Builds and drives a bar of menu icons that slides up above the bottom UI. A lazily created
 * singleton lays out nine icon buttons and shows only those whose functions are open. The visible
 * icons are packed left to right over a background sprite sized to fit them. callShow tweens the
 * bar up and schedules an automatic hide, while a full-screen collider and onFrame catch taps that
 * close the bar and pass the click on to what lies beneath. A newbie-guide path (GetIcon,
 * AddNewIcon, ShowNewbie) turns auto-hiding off and slides in a newly opened icon. Icon clicks
 * either unfold a submenu or send a menuOpen notification.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class ExpPanel : MonoBehaviour {

	/// <summary>
	/// Set at the end of initUI; updateOpenIconData does nothing before then because the icon list
	/// is not yet filled.
	/// </summary>
	private bool isInitComplete = false;

	private NumTextInput glodInput;
	private static ExpPanel instance;
	/// <summary>
	/// Holds the icons in display order; refreshPos, getBtnIndexByName and AddNewIcon take slot
	/// positions from this order, not from creation order.
	/// </summary>
	private List<CustomInlayButton> iconList;
	private UIPanel uipanel;	
	private BottomMenuNode nodeSocialize;
	private BottomMenuNode nodeJewel;
	
	private bool showArrow= false;
	/// <summary>
	/// Static flag for whether the bar is shown; callShow sets it and hide clears it.
	/// </summary>
	public static bool isShow = false;
	/// <summary>
	/// When false, hide and the hiding branch of showEverything return at once, so the bar stays up
	/// during a guide; GetIcon clears it, and ShowNewbie(true) or a click on a non-submenu icon
	/// sets it again.
	/// </summary>
	private bool isAutoHide = true;
	/// <summary>
	/// Guards onFrame so a held mouse button is handled once; hide clears it, as does a ray that
	/// misses the panel.
	/// </summary>
	private bool isClick = false;
	private BoxCollider boxC;
	private UIEventListener listener;
	
	private GameObject bgGo;
	private UISprite BG;

	protected void initUI(){		
		iconList = new List<CustomInlayButton>();
		if(bgGo == null){
			bgGo = UICreate.createGameObject(gameObject,0,0,0);
			bgGo.name = "ExpPanel";
		}
		if(boxC == null)
		        {
			// A collider covering the whole screen, so a tap anywhere while the bar is shown
			// reaches onClick and closes it.
			boxC = gameObject.AddComponent<BoxCollider>();
			boxC.center = new Vector3(0,GlobalVar.fullScreenHeight/2,0);
			boxC.size = new Vector3(GlobalVar.fullScreenWidth,GlobalVar.fullScreenHeight,0);
			listener = UIEventListener.Get(gameObject);
			listener.onClick = onClick;
		}
		if(uipanel == null)
		{
			uipanel = gameObject.AddComponent<UIPanel>();
		}
		BG = UICreate.createUISprite(gameObject,"bg_icon",0,0);
		BG.pivot = UIWidget.Pivot.Right;
		// Right-pivoted, so SetDimensions in refreshPos and AddNewIcon grows the background
		// leftwards from this edge.
		BG.transform.localPosition = new Vector2(-56 - 450 * GlobalVar.winScale, 60);
		
		nodeSocialize = new BottomMenuNode(gameObject, BottomMenuNode.SOCIALIZE);
		nodeSocialize.setVisible(false);
		
		nodeJewel = new BottomMenuNode(gameObject, BottomMenuNode.JEWEL_BOX);
		nodeJewel.setVisible(false);
		
	    CustomInlayButton packIcon = CreateBtn(gameObject, "ExpPack", "icon_pack");
	    CustomInlayButton roleIcon = CreateBtn(gameObject, "ExpRole", "icon_role_normal");
	    CustomInlayButton petIcon = CreateBtn(gameObject, "ExpPet", "icon_pet");
		CustomInlayButton jewelIcon = CreateBtn(gameObject, "ExpJewel", "icon_jewel");
		CustomInlayButton facIcon = CreateBtn(gameObject, "ExpFaction", "icon_faction");
		CustomInlayButton socializeIcon = CreateBtn(gameObject, "ExpSocialize", "icon_socialize");	
		CustomInlayButton auctionIcon = CreateBtn(gameObject, "ExpAuction", "icon_auction");
		CustomInlayButton mallIcon = CreateBtn(gameObject, "ExpMall", "icon_mall");
		CustomInlayButton strengeIcon = CreateBtn(gameObject, "ExpEquip", "icon_forge");
	    
	    iconList.Add(roleIcon);
	    iconList.Add(packIcon);
		iconList.Add(strengeIcon);
	    iconList.Add(petIcon);
	    iconList.Add(jewelIcon);
	    iconList.Add(facIcon);
		iconList.Add(socializeIcon);
		iconList.Add(auctionIcon);
		iconList.Add(mallIcon);
	    
		// Must be set before the call below, which otherwise returns early.
		isInitComplete = true;
		
		updateOpenIconData();
	}
	
	private CustomInlayButton CreateBtn(GameObject gameObject,string iconName,string spriteName){
		CustomInlayButton icon = MainWinUtil.getInlayIcon(gameObject , iconName, "expBtnNormal", "expBtnSelect", "", 78, 78, 0, 0, true);
		icon.setDepth(1);
		
		UISprite iconFg = UICreate.createUISprite(icon.gameObject, spriteName, 0, 0);
		// The foreground icon sprite sits two depths above its button.
		iconFg.depth = icon.depth+2;
		iconFg.name = "btnFg";
		
		return icon;
	}
	
	/// <summary>
	/// Polled from outside: on the first frame the left button is down, casts a ray from the
	/// pointer. If it hits the object named ExpPanel, the bar hides and the click is re-sent to
	/// what is under it; otherwise isClick is released so the next press is checked.
	/// </summary>
	public void onFrame(){
		if(Input.GetMouseButton(0) && !isClick){//避免重复点击
			isClick = true;
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f))
		            {
				
				if(hit.collider != null && ((hit.transform.parent != null && hit.transform.name=="ExpPanel") || hit.collider.name=="ExpPanel"))
				{
					hide();//触碰到窗口之外
					clickAgain();
				}else{
					isClick = false;	
				}
				
			}	
		}
	}
	
	/// <summary>
	/// Shared raycast output for onFrame and clickAgain.
	/// </summary>
	RaycastHit hit;
	/// <summary>
	/// Re-casts the pointer ray with a longer reach and forwards a click to the collider it hits:
	/// its UIEventListener.onClick if set, otherwise OnClick and OnPress messages. Colliders
	/// without a UIEventListener get nothing.
	/// </summary>
	private void clickAgain(){//click again
		Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit, 500.0f))
		{
			if(hit.collider != null){
				UIEventListener l = hit.collider.transform.GetComponent<UIEventListener>();
				if(l != null){
					if(l.onClick != null){
						l.onClick(hit.collider.gameObject);
					}else{
						hit.collider.gameObject.SendMessage("OnClick",hit.collider.gameObject,SendMessageOptions.DontRequireReceiver);
						hit.collider.gameObject.SendMessage("OnPress",true,SendMessageOptions.DontRequireReceiver);	
					}
					
				}
			}
		}
	}
	
	private void Update()
	{
		
	}

	private void Start(){
	}
	
	private void Awake(){
		initUI();
	}
	
	/// <summary>
	/// Tap on the full-screen collider: hide disables that collider when auto-hiding, and the 0.1 s
	/// delay lets clickAgain's ray reach whatever lies under the bar.
	/// </summary>
	void onClick (GameObject go)
	{
		hide();
		Invoke("clickAgain", 0.1f);
	}
	
	/// <summary>
	/// Returns the pet, faction, socialize, role and pack icons to normal state and unit scale; the
	/// other icons are left as they are.
	/// </summary>
	private void resetExpIconNormal(){
		
		CustomInlayButton icon = null;
	
		icon = getBtnByName("ExpPet");
		if(icon != null){
			icon.showNormalState();
			icon.setScale(Vector3.one);
		}
	
		icon = getBtnByName("ExpFaction");
		if(icon != null){
			icon.showNormalState();
			icon.setScale(Vector3.one);
		}
		
		icon = getBtnByName("ExpSocialize");
		if(icon != null){
			icon.showNormalState();
			icon.setScale(Vector3.one);
		}

		icon = getBtnByName("ExpRole");
		if(icon != null){
			icon.showNormalState();
			icon.setScale(Vector3.one);
		}
		
		icon = getBtnByName("ExpPack");
		if(icon != null){
			icon.showNormalState();
			icon.setScale(Vector3.one);
		}
	}
	
	/// <summary>
	/// Runs resetExpIconNormal one second later rather than at once.
	/// </summary>
	public void showNormalStata ()
	{
		Invoke("resetExpIconNormal", 1);
	}
	
	/// <summary>
	/// Shows or hides six icons by whether their function is open; role, pack and mall keep their
	/// state. The bar is then laid out again.
	/// </summary>
	public void updateOpenIconData ()
	{
		if (!isInitComplete) return;
		getBtnByName("ExpEquip").gameObject.SetActive ( MainWinUtil.IsOpenedFunction("equipintensify",false) );
		getBtnByName("ExpPet").gameObject.SetActive ( MainWinUtil.IsOpenedFunction("cutePet",false) );
		getBtnByName("ExpFaction").gameObject.SetActive ( MainWinUtil.IsOpenedFunction("faction",false) );
		getBtnByName("ExpSocialize").gameObject.SetActive ( MainWinUtil.IsOpenedFunction("friend",false) );
		getBtnByName("ExpAuction").gameObject.SetActive( MainWinUtil.IsOpenedFunction("auction",false) );
		getBtnByName("ExpJewel").gameObject.SetActive( MainWinUtil.IsOpenedFunction("Artifact",false) );
		refreshPos();
	}

	/// <summary>
	/// Places each active icon in the next free slot, so hidden icons leave no gaps. Background
	/// width is 115 per gap plus 112: five icons open at winScale 1 give 115*4+112 = 572. Click
	/// handler and depth are set on all icons, visible or not.
	/// </summary>
	private void refreshPos ()
	{
		int length = iconList.Count;
		int openedCount = 0;
		for(int i=0;i<length;i++){
			if(iconList[i].gameObject.activeSelf){
				iconList[i].setLocation( getPosXByIndex(openedCount), 60, -10);
				openedCount ++;
			}
			iconList[i].onClick = btnClick;
			iconList[i].setDepth(3);
		}
		BG.SetDimensions((int)(115 * (openedCount-1) * GlobalVar.winScale + 112),100);
	}

	/// <summary>
	/// Slot the named icon holds or would take: counts active icons up to it, and an inactive
	/// target counts itself as the next slot. With icons active, inactive, then an inactive target,
	/// the result is 1. A name not in the list gives 0.
	/// </summary>
	private int getBtnIndexByName(string name){

		int length = iconList.Count;
		int result = 0;
		int curIndex = -1;
		for ( int i=0; i<length; i++ ){
			
			if (iconList[i].gameObject.activeSelf)
			{
				curIndex++;
			}	
			
			if (iconList[i].name == name){
				
				if (!iconList[i].gameObject.activeSelf)
					curIndex++;
				result = curIndex;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Linear search on the GameObject name; returns null when no icon matches.
	/// </summary>
	public CustomInlayButton getBtnByName(string name)
	{
		int length = iconList.Count;
		CustomInlayButton result = null;
		for ( int i=0; i<length; i++ ){			
			if (iconList[i].name == name){
				result = iconList[i];
				break;
			}
		}
		return result;
	}
	
	//获取按钮的位置unity坐标
	private int getPosXByIndex(int index){
		// Slot 0 is at -450 and each slot is 115 further right, then scaled: slot 2 at winScale 1
		// gives -450+230 = -220.
		float iconZero = -450;
		float posX = iconZero + 115*index;
		//按钮是根据3dui的位置来设定的所以还要*gui的缩放比值		
		return (int)(posX*GlobalVar.winScale);
	}
	
	/// <summary>
	/// Socialize and jewel unfold their submenu 100 units above the icon and hide the other
	/// submenu, leaving the bar open. Every other icon hides the bar, restores auto-hide and
	/// requests its module with the icon's window position.
	/// </summary>
	private void btnClick (GameObject btn)
	{	
		CustomInlayButton icon = btn.GetComponent<CustomInlayButton>();
		MyVector pos = MainWinUtil.getGoPosInWindow(icon.gameObject);
		if (icon.name == "ExpSocialize")
		{
			nodeSocialize.folded();
			nodeSocialize.setLocation(icon.transform.localPosition + new Vector3 (0,100,0));
			
			nodeJewel.setVisible(false);
		}
		
		else if (icon.name == "ExpJewel")
		{
			nodeJewel.folded();
			nodeJewel.setLocation(icon.transform.localPosition + new Vector3 (0,100,0));
			
			nodeSocialize.setVisible(false);
		}
		
		else {		
			hide();
			isAutoHide = true;

			// During a newbie guide the role icon opens the guided function instead of player
			// info.
			if(icon.name == "ExpRole"){
				if (NewBieUtil.IsGuiding())
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam( NewBieUtil.curGuideFun , 0 , ModuleParam.ACTION_OPEN, pos));
				else
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("playerInfo", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpPack"){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpEquip") {
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("equipintensify", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpPet"){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpFaction"){
				// Faction goes through FactionUtil rather than menuOpen, then reports the tip icon
				// click.
				FactionUtil.targetPos = pos;
				FactionUtil.clickFactionIcon();
				AppFacade.getInstance().SendNotification("sClickTipIcon", TipsIconVo.GetModuleIdByName("faction"));
			} else if(icon.name == "ExpMall"){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpRank"){
				if (MainWinUtil.IsOpenedFunction("ranking",false))
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("ranking", 0 , ModuleParam.ACTION_OPEN , pos ));
				else
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("achievement", 0 , ModuleParam.ACTION_OPEN , pos ));
			} else if(icon.name == "ExpAuction"){
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("auction", 0 , ModuleParam.ACTION_OPEN , pos ));
			}
		}
	}
	
	/// <summary>
	/// Parks the bar 250 below the bottom anchor so showEverything tweens it up from there; z puts
	/// the panel one depth above the caller's.
	/// </summary>
	public void callShow (int z)
	{
		
		gameObject.transform.localScale = new Vector3(1,1,1);
		gameObject.transform.localPosition = new Vector3(0,DataUtils.getBottomMiddleGo.transform.localPosition.y-250,0);//四个状态中余钱和死亡最高250
		gameObject.SetActive(true);
		isShow = true;
		if(uipanel == null)
		{
			uipanel = gameObject.AddComponent<UIPanel>();
		}
		uipanel.depth = z + 1;
		showEverything(true);
		// After five seconds the bar hides itself, unless a guide has turned auto-hide off.
		if ( isAutoHide ){
			Invoke("hide",5.0f);
		}
		
		//看箭头
		GameObject arrow = DataUtils.getTaskTraceArrawGo;
		// Remembers that the task arrow was showing and hides it; hide sends showArrow back to
		// restore it.
		if(arrow != null && arrow.activeSelf)
		{
			showArrow = arrow.activeSelf;
			AppFacade.getInstance().SendNotification("hideTaskTishi", false);
		}
	}
	
	/// <summary>
	/// True if any visible icon has a tip; hidden icons are ignored.
	/// </summary>
	public bool isHasTips()
	{
		for (int i=0;i<iconList.Count;i++)
		{
			if(iconList[i].gameObject.activeSelf)
			{
				if(iconList[i].isHasTips)
					return true;
			}	
		}
		return false;
	}
	
	/// <summary>
	/// Lazily creates the panel under the window UI root. AddComponent runs Awake, and so initUI,
	/// before the object is deactivated and moved 250 below the bottom anchor, so the bar starts
	/// hidden and out of view.
	/// </summary>
	public static ExpPanel getInstance(){
		if(instance == null){
			GameObject go = new GameObject();
			GameObject nGui = DataUtils.getWindowUIGo;
			instance = go.AddComponent<ExpPanel>();
			go.layer = nGui.layer;
			go.name = "ExpPanel";
			go.transform.parent = nGui.transform;
			go.transform.localPosition = new Vector3(0,0,0);
			
			go.transform.localScale = Vector3.one * GlobalVar.winScale;
			
			instance.gameObject.SetActive(false);
			instance.gameObject.transform.localPosition = new Vector3(0,DataUtils.getBottomMiddleGo.transform.localPosition.y-250,0);
		}
		return instance;
	}

	public void hide(){
		if (!isAutoHide) return;
		// Cancels any pending timed hide so a manual hide and the five-second one do not both run.
		CancelInvoke("hide");
		isShow = false;
		isClick = false;
		nodeSocialize.setVisible(false);
		nodeJewel.setVisible(false);
		AppFacade.getInstance().SendNotification("hideOrShowBottom",true);
		showEverything(false);
		
		AppFacade.getInstance().SendNotification("hideTaskTishi", showArrow);
	}

	/// <summary>
	/// Tweens to 6 below the bottom anchor to show or 250 below to hide, and enables the
	/// full-screen collider only while shown.
	/// </summary>
	private void showEverything (bool isShow)
	{
		if (!isAutoHide && !isShow) return;
		if(boxC != null){
			boxC.enabled = isShow;
		}
		if(isShow){		
			iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(0,DataUtils.getBottomMiddleGo.transform.localPosition.y-6,0), "time", MainWinUtil.flashShowTime,"islocal",true, "oncomplete","SwithOutEnd"));
		}else{
			iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(0,DataUtils.getBottomMiddleGo.transform.localPosition.y-250,0), "time", MainWinUtil.flashHideTime,"islocal",true, "oncomplete","SwithOutEnd"));
		}
	}
	
	private string newbieIconName = null;
	private CustomInlayButton newbieIcon = null;
	/// <summary>
	/// Finds the icon named Exp plus iconName for the guide and turns auto-hide off so the bar
	/// stays up. Slides the icon in if it is still hidden; logs and returns null if it does not
	/// exist.
	/// </summary>
	public CustomInlayButton GetIcon (string iconName)
	{
		newbieIconName = "Exp"+iconName;
		newbieIcon = getBtnByName (newbieIconName);
		isAutoHide = false;
		if (newbieIcon == null)
		{
			DebugManager.LogError("no icon: "+newbieIconName);
		}
		else if (!newbieIcon.gameObject.activeSelf)
		{
			AddNewIcon();
		}
		return newbieIcon;
	}
	
	/// <summary>
	/// With isOnlyTip the guide ends and auto-hide comes back; otherwise the guide points at the
	/// icon found by GetIcon.
	/// </summary>
	public void ShowNewbie (bool isOnlyTip = false)
	{
		if (isOnlyTip)
		{
			isAutoHide = true;
			NewBieUtil.GuideOver();
		}
		else if (newbieIcon != null)
			NewBieUtil.ShowGuiding(newbieIcon);
	}
	
	/// <summary>
	/// Needs GetIcon first for newbieIconName and newbieIcon. Each active icon after the new one
	/// tweens one slot right. The background is sized for openedCount plus the new icon, hence no
	/// -1 here, unlike refreshPos.
	/// </summary>
	public void AddNewIcon ()
	{
		int index = getBtnIndexByName ( newbieIconName );
		int length = iconList.Count;
		int plus = 0;
		int openedCount = 0;
		for ( int i=0; i<length; i++ )
		{		
			if(iconList[i].gameObject.activeSelf)
			{
				openedCount++;
				if(i>iconList.IndexOf(newbieIcon))
				{
					plus++;//平移的次数
					iTween.MoveTo(iconList[i].gameObject,
					              iTween.Hash("position", new Vector3(getPosXByIndex( (index + plus) ), 60, -10),
					              "time", MainWinUtil.newIconShowTime,
					              "islocal",true));
				}
			}
		}
		
		BG.SetDimensions((int)(115 * openedCount * GlobalVar.winScale + 112),100);
	
		newbieIcon.gameObject.SetActive(true);
		newbieIcon.setLocation ( getPosXByIndex ( index ), 63, -10 );
	}
	
	/// <summary>
	/// Reads the tip ids listed under expTips.btnName in the tips config. The button shows a tip
	/// when an id has a module, a status of 1 in TipsIconVo.tipsStatue, and nodeJewel reports that
	/// module open. Returns without change if no button has that name.
	/// </summary>
	public void SetTipsData(string btnName)
	{
		List<object> JAarr = JsonUtil.getMiniObject( TipsConfig.getConfig (), "expTips."+btnName) as List<object>;
		string funName = "";
		bool isShowTip = false;
		CustomInlayButton btn = getBtnByName(btnName);
		if(btn == null)
			return;
		for ( int i=0;i<JAarr.Count;i++)
		{
			funName = JsonUtil.getString( TipsConfig.getConfig (),"singleTip."+JAarr[i]+".module");
			if (!string.IsNullOrEmpty(funName))
			{
				if(TipsIconVo.tipsStatue.ContainsKey(Convert.ToInt32(JAarr[i])))
				{
					if(TipsIconVo.tipsStatue[Convert.ToInt32(JAarr[i])] == 1 && nodeJewel.isOpen(funName))
					{
						isShowTip = true;
						break;
					}			
				}			
			}		
		}
		btn.ShowTips(isShowTip);
	}
}
