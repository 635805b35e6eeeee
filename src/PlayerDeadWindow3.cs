/*
 * Shows a death dialog with a countdown and revive buttons, then sends the chosen revive request.
 * getInstance creates the single window; showWindow stores the type, builds the message strings
 * and starts the countdown, and OnStart builds the widgets through initUI. Killer and drop data
 * live in static fields, so they can arrive before the widgets exist; the setters store them, and
 * initUI applies them later. countDown runs once a second and, at zero, revives automatically or
 * exits the instance. check closes the window once the player is alive, and destroy clears the
 * statics.
 */
using System;
using UnityEngine;
using System.Collections;
using Proto;
using AssemblyCSharp;

public class PlayerDeadWindow3 : Window
{

	/// <summary>
	/// Values for revialType. For the main button and for the automatic revive, POINT means a point
	/// revive and any other value means an item revive. SAFE and TopWarDead can also select the
	/// two-button layout in SetType.
	/// </summary>
	public const int POINT = 1;
	public const int TOOL = 2;
	public const int POINT_TOOL = 3;
	public const int SAFE = 6;
	public const int TopWarDead = 4;
	public const int BonfireDead = 5;
	public  static PlayerDeadWindow3 instance;
	/// <summary>
	/// Static so that data can be stored before the window is built; initUI applies both fields,
	/// and destroy resets them to null.
	/// </summary>
	public static Proto80401102 killedData;
	public static Proto80400232 dropData;
	
	private string str1 = "";
	private string str2 = LanUtil.getValue("107463");
	private string str3 = "";
	private string descString = "";
	private ToolImage toolImg;
	private Button revialBtn;
	private UILabel lblType;
	private UILabel desLabel;
	private UILabel revialLabel;
	private UILabel lblSpend;
	private CheckBox box;
	/// <summary>
	/// showWindow assigns this, and initUI then uses it to pick the tool image, the button text and
	/// the layout.
	/// </summary>
	private int revialType = POINT;
	private Proto50400916 data;
	private UILabel revialTips1;
	private UILabel revialTips2;
	private UILabel lblCount;
	/// <summary>
	/// Separate counter shown in lblCount. Starting from 3, the ticks show 3, 2 and 1, then blank
	/// the label on the tick that drops it below zero.
	/// </summary>
	private int leftTime2=3;
	private Button safeBtn;
	/// <summary>
	/// Seconds left on the main countdown, set by setCountDown and decremented by countDown.
	/// </summary>
	private int time;
	private bool isDelayed=false;
	private static bool selected = false;

	protected override void OnStart(){
		initUI ();
	}

	#region init
	private void initUI(){
		
		base.bg.depth = -2;
		setBGStyle("defaultBaseboard0");
		setSize(500, 252);
		base.closeBtn.gameObject.SetActive (false);
		UICreate.createUISprite(content, "titleBg1", 261, 15).SetDimensions(315, 30);
		UISprite di = UICreate.createUISprite(content, "defaultBaseboard10", 250, -84);
		di.SetDimensions(446, 158);
		di.depth = -1;
		UISprite di1 = UICreate.createUISprite(content, "defaultBaseboard6", 250, -84);
		di1.SetDimensions(432, 146);
		di1.depth = -1;

		UICreate.createNormalLabel (content, LanUtil.getValue ("107464"), 236, 25,100, 30, 20).fontSize = 20;
		toolImg = UICreate.create<ToolImage> (content, 87, -105);
		toolImg.Value = MoreUtil.PackVo("200000016");
		toolImg.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		toolImg.cellType = CellType.Cell_Prop;
		toolImg.showItemCount = false;
		// The revive-item image is shown only for types other than POINT.
		toolImg.gameObject.SetActive(revialType!=POINT);

		// Shows how many of the item are held, read from the same entry that toolRevial checks
		// before it falls back to buying.
		UILabel lbl2 = UICreate.createLabel (toolImg.gameObject, PackListUtil.getInstance().getDragInfoVO("200000016").counts + 
		                                "", 0, 0, 100, 30, 20); //复活丹数量
		lbl2.depth = 2;
		lbl2.pivot = UIWidget.Pivot.TopRight;
		lbl2.transform.localPosition = new Vector3 (33f, -15, 0);

		revialBtn = UICreate.createButton (gameObject, LanUtil.getValue("107424"), 312, -144,254, 50, 24);
		revialBtn.FontSize = 20;
		revialBtn.onClick = onRevial;
		// onRevial chooses its action by GameObject name, so this name and "safeBtn" must match
		// the cases in its switch.
		revialBtn.name = "revialBtn";

		lblSpend = UICreate.createLabel (content, string.Format (LanUtil.getValue("107441"), 1), 315, -149,100, 30, 20);
		lblSpend.color = Color.white;
		lblSpend.fontSize = 19;
		lblSpend.name = "lblSpend";
		lblSpend.depth = 2;
		lblSpend.gameObject.SetActive(false);

		lbl2 = UICreate.createYellowLabel (content, LanUtil.getValue("107442"), 24, -176, 100, 30, 20); 
		lbl2.name = "lbl";
		lbl2.fontSize = 22;
		desLabel = UICreate.createYellowLabel1 (content, descString, 0, 0,100, 30, 20);
		desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		desLabel.fontSize = 22;
		desLabel.name = "desLabel";
		desLabel.SetDimensions(478, 80);
		desLabel.alignment = NGUIText.Alignment.Center;
		desLabel.transform.localPosition = new Vector3(26, -38);
		desLabel.gameObject.SetActive(false);

		revialTips1 = UICreate.createLabel (content, LanUtil.getValue("107265"), 0, 0,100, 30, 20);
		revialTips1.fontSize = 22;
		revialTips1.effectStyle = UILabel.Effect.None;
		revialTips1.pivot = UIWidget.Pivot.Center;
		revialTips1.name = "revialTips1";
		revialTips1.color = new Color ((float) 27 / 255, (float)36/255, (float)27/255);
		revialTips1.transform.localPosition = new Vector3 (385, -166);
		revialTips1.gameObject.SetActive (false);
		safeBtn = UICreate.createButton (gameObject, LanUtil.getValue("107267"), 388, -255, 254, 50, 24);
		safeBtn.onClick = onRevial;
		safeBtn.name = "safeBtn";
		safeBtn.gameObject.SetActive(false);

		revialTips2 = UICreate.createLabel (content, LanUtil.getValue("107266"), 0, 0,100, 30, 20);
		revialTips2.fontSize = 20;
		revialTips2.pivot =UIWidget.Pivot.Center;
		revialTips2.effectStyle = UILabel.Effect.None;
		revialTips2.name = "revialTips2";
		revialTips2.color = new Color ((float) 27 / 255, (float)36/255, (float)27/255);
		revialTips2.transform.localPosition = new Vector3 (400, -235);
		revialTips2.gameObject.SetActive (false);
		revialLabel = UICreate.createLabel (content, "",310, -69,100, 30, 20);
		revialLabel.depth = 2;
		revialLabel.name = "revialLabel";

		lblCount=UICreate.createLabel (content, "",355, -150,100, 30, 20);
		lblCount.fontSize = 20;
		lblCount.color = Color.red;;
		lblCount.effectStyle = UILabel.Effect.None;
		// The red counter shows only when drop data exists or the type is BonfireDead.
		lblCount.gameObject.SetActive(dropData != null);

		UILabel lblSetting = UICreate.createNormalLabel (content, LanUtil.getValue("107268"), 385, -166,100, 30, 20); 
		BoxCollider collider= lblSetting.gameObject.AddComponent<BoxCollider>();
		collider.center=new Vector3(45,-10,0);
		collider.size=new Vector3(103,30,0);
		UIEventListener.Get (lblSetting.gameObject).onClick = onOpen;
		if(revialType==BonfireDead){
			//乱斗活动复活只倒计时复活，2017-4-15
			leftTime2=3;
			lblCount.gameObject.SetActive(true);
		}

        UILabel.Effect effect;
        // Chained assignment that removes the effect from four labels with one value.
        lblSpend.effectStyle = effect = UILabel.Effect.None;
        revialLabel.effectStyle = effect = effect;
        desLabel.effectStyle = effect = effect;
        lbl2.effectStyle = effect;


		SetType();
		if (revialType == POINT) {
			revialBtn.setText (LanUtil.getValue("107269"));
			lblSpend.text = "";
		}
		else {
				// Free revives from VIP data take priority over the item-cost text on the button.
				if (VipDataCenter.vipInfo.freeReliveTimes > 0)
					revialBtn.setText(string.Format("免费原地复活x{0}", VipDataCenter.vipInfo.freeReliveTimes));
				else
					revialBtn.setText(string.Format (LanUtil.getValue("107270"), 1));
			lbl2.gameObject.SetActive(true);
		}
		if (killedData != null) {
			str1 = string.Format (LanUtil.getValue("107271"), killedData.killer_name);
		}
		if (dropData != null)
			setDropData (dropData);
		// setData only stores its argument while the widgets are missing, so this call applies it
		// to the button and the cost label.
		setData (data);
		// The description label appears half a second later. The alive check starts after five
		// seconds and then repeats every second.
		Invoke ("showLabel", 0.5f);
		InvokeRepeating ("check", 5f, 1f);

	}
	private void showLabel(){
		desLabel.gameObject.SetActive (true);
	}
	private void check(){
		// Covers the player being revived by any other path; the dialog closes once the dead flag
		// is clear and hp is positive.
		if(!GlobalVar.player.isDead&&GlobalVar.player.usData.hp>0){
			destroy();
		}
	}
	public void setDropData(Proto80400232 data){
		dropData = data;
		// Aligns the small counter with the remaining main countdown, and clears str3 so the
		// message no longer includes the showWindow suffix.
		leftTime2 = time;
		if(lblCount!=null)lblCount.gameObject.SetActive (true);
		// Reads only the first entry of item_list, so at least one entry is needed.
		ToolVO tool = MoreUtil.props (data.item_list [0].id + "");
		string name = JsonUtil.getString (ConfigManager.getInstance().getMiniJson("item"), data.item_list [0].id + ".name");
		str2 = string.Format (LanUtil.getValue("107272"), ToolUtil.getItemNameWithColor(tool) , data.item_list [0].amount );
		str3 = "";
		setCountDown (time);
	}
	public void setKilledData(Proto80401102 data){
		killedData = data;
		str1 = string.Format (LanUtil.getValue("107271"), killedData.killer_name);
		// SetType moves and toggles widgets, so it runs only once initUI has created them.
		if (revialBtn != null)
			SetType ();
	}
	public void setData(Proto50400916 data){
		this.data = data;
		if(revialLabel!=null&&data!=null){
				if (VipDataCenter.vipInfo.freeReliveTimes > 0)
					revialBtn.setText(string.Format("免费原地复活x{0}", VipDataCenter.vipInfo.freeReliveTimes));
				else
					revialBtn.setText(string.Format (LanUtil.getValue("107270"), data.item_num));
			// The revive button is hidden when relive_n is zero. The cost label is also hidden in
			// the instance checked by isBeiJiFuBen.
			revialBtn.gameObject.SetActive(data.relive_n>0);
			revialBtn.gameObject.SetActive(data.relive_n>0);
			
			lblSpend.gameObject.SetActive(data.relive_n> 0&&!FuBenUtil.isBeiJiFuBen());
		}
	}
	private void SetType()
	{
		// Two-button layout: outside the kill-people and faction-VS modes, when the type is SAFE
		// or TopWarDead or a killer is known. Otherwise one centred revive button is used.
		if (!FuBenUtil.isKillPeople() && !FuBenUtil.isFactionVS()
			&& (revialType == SAFE || revialType == TopWarDead || killedData != null))
		{
			leftTime2 = time;
			safeBtn.transform.localPosition = new Vector3(304, -178);
			revialBtn.transform.localPosition = new Vector3(304, -128);
			lblSpend.transform.localPosition = new Vector3(245, -150);
			safeBtn.gameObject.SetActive(true);

			// In the five-element mode both buttons and the item image are hidden, and the text
			// moves down to fill the space.
			if (FuBenUtil.isFiveElement())
			{
				//没有遁出困境和确认按钮
				revialBtn.gameObject.SetActive(false);
				safeBtn.gameObject.SetActive(false);
				toolImg.gameObject.SetActive(false);
				desLabel.transform.localPosition = new Vector3(26, -80);
			}

		}
		else
		{
			revialBtn.transform.localPosition = new Vector3(260, -165);
			lblSpend.transform.localPosition = new Vector3(315, -149);
			lblCount.transform.localPosition = new Vector3(440, -115, 0);
			safeBtn.gameObject.SetActive(false);
		}
	}
	#endregion

	#region setup
	/// <summary>
	/// Defaults give a 15-second countdown with the POINT_TOOL type. show() runs before revialType
	/// is set, so the layout relies on OnStart running afterwards.
	/// </summary>
	public void showWindow(int time = 15, int type =POINT_TOOL ){
		show();
		revialType = type;
		if(AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId))){
			
			str2 = LanUtil.getValue("107273");
		}
		if(FuBenUtil.isBeiJiFuBen()){
			str3 = LanUtil.getValue("107274");;
		}
		if (killedData != null) {
			str1 = string.Format (LanUtil.getValue("107271"), killedData.killer_name);
		} else {
			// The light flag is consumed here, so its message appears for only one death.
			if(ThingProxy.light){
				
				str1 = LanUtil.getValue("107275");
				ThingProxy.light = false;
			} else{
				str1 = LanUtil.getValue("107447");
			}
		}
		if (FuBenUtil.isShushan ()) {
			str2 = LanUtil.getValue("107276");
		}
		if(AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId))){
			AppFacade.getInstance ().SendNotification ("sFubenReveiveInfo",2);
		}
		if(MapUtil.isBaseScene()){
			AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
		}

		setCountDown (time);

		AudioManager.play("death_"+PlayerData.getInstance().data.career, false);
	}

	#endregion

	#region callbacks

	private void onRevial(GameObject g){
		// A null sender means the automatic revive from countDown, which follows the same type
		// rule as the main button.
		if (g != null) {
			switch(g.name){
			case "revialBtn":
				if (revialType == POINT) {
					pointRevial();
				}else{
					toolRevial();
				}
				break;
			case "safeBtn":
				pointRevial();
				break;
			}
		} else {
			if (revialType == POINT) {
				pointRevial();
			} else {
				toolRevial();
			}
		}
	}
	private void pointRevial(){
		Hashtable h = new Hashtable ();
		// The relive type depends on the current instance: 4 for Xianzhong, 2 for BeiJi, otherwise
		// 1. Item id 0 means no item is used.
		if (FuBenUtil.isXianzhong ()) {
			h.Add ("reliveType", 4);
		}else if (FuBenUtil.isBeiJiFuBen ()) {
			h.Add ("reliveType", 2);
		} else {
			h.Add ("reliveType", 1);
		}
		h.Add ("itemId", 0);
		PlayerConnect.sPlayerRevive (h);
	}
	private void toolRevial(){
		// With no revive item and no free revives, the player is offered a paid revive instead of
		// an item revive.
		if(PackListUtil.getInstance().getDragInfoVO("200000016").counts == 0&&VipDataCenter.vipInfo.freeReliveTimes<=0){
			//没复活丹花元宝复活
			bool isshow = true;
			// The confirmation popup appears unless the tips dictionary holds true for this key,
			// in which case the purchase goes ahead directly.
			if (!NoMoreTipsWindow.tipsDic2.TryGetValue ("bubenReveive", out isshow) || !isshow) {
				NoMoreTipsWindow.boxShow = true;
			
				// The shown price is ten times max(1, item_num); for example item_num 3 gives 30,
				// and 0 or missing data gives 10.
				NoMoreTipsWindow.showPopup ("bubenReveive", string.Format (LanUtil.getValue("107450"), Math.Max(1, data == null ? 1 : data.item_num ) * 10), 
			                        buyAndUse, null, LanUtil.getValue("101300"), LanUtil.getValue("107427"));
			}
			else
			{
				    buyAndUse();
			}
			
		}
		else{
			Hashtable h = new Hashtable ();
			h.Add ("reliveType", 2);
			h.Add ("itemId", 200000016);
			PlayerConnect.sPlayerRevive (h);
			// Decremented after every item revive request from this branch, whether or not a free
			// revive was available.
			VipDataCenter.vipInfo.freeReliveTimes --;
		}
	}
	private void buyAndUse(){
		AppFacade.getInstance ().SendNotification ("sFubenBuyUse", 2);
	}
	#endregion

	private void setCountDown(int sec){
		time = sec;
		// The template joins str1, a comma, str2 and str3, with {0} taking the seconds; for
		// example time 15 fills in 15.
		if (time > 0)
			setText (string.Format (str1 + "," + str2+str3, time));
		
		// Guarded so that calling again from setDropData does not start a second repeating invoke.
		if (time > 0 && !IsInvoking ("countDown")) {
			InvokeRepeating ("countDown", 1, 1);
		}
	}
	private void countDown(){
		// With time 15, the ticks at 1 to 15 seconds count down to 0, and the tick at 16 seconds
		// performs the timeout action.
		if (time <= 0) {
			// CancelInvoke with no arguments stops every pending invoke on this component,
			// including check.
			CancelInvoke ();
			if(AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId))){
				AppFacade.getInstance ().SendNotification ("sFubenExit");
			}else if (FuBenUtil.isFactionVS()) {
				pointRevial ();
			}
			else if (revialType == TOOL) {
				onRevial (null);
			} else {
				pointRevial();
			}
		} else {
			time--;
		}
		// Post-decrement shows the value first; when 0 is shown the counter becomes -1, and the
		// label is cleared in the same tick.
		if(lblCount!=null&&leftTime2 >= 0){
			lblCount.text=string.Format(LanUtil.getValue("107465"),leftTime2--);
			if (leftTime2 < 0)
				lblCount.text = "";
		}
		setText (string.Format (str1 + "," + str2+str3, time));
	}
	public void  setText(string str){
		// Before desLabel exists the text is kept in descString, which initUI uses as the label's
		// first text.
		if (desLabel != null)
			FontConfig.changeNumLabel (desLabel, str, 20);
		else descString = str;
	}

	public override void destroy(){
		if(MapUtil.isBaseScene()){
			AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
		}
		// Clearing the static instance and data lets the next getInstance call build a fresh
		// window.
		instance = null;
		killedData = null;
		dropData = null;
		base.destroy ();
	}
	private void onOpen(GameObject g){
		SettingWindow.tabIndex = 1;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
	}
	public static PlayerDeadWindow3 getInstance(){
		if (instance == null) {
			// Creates a new GameObject to host the window only when no instance is alive.
			GameObject go = new GameObject();
			instance = go.AddComponent<PlayerDeadWindow3>();
			go.name = "PlayerDeadWindow";
		}
		return instance;
	}


}
