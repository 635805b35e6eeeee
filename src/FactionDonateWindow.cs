/*
 * Lets the player donate copper and gold to their faction. OnStart registers FactionDonateMediaor,
 * sets the background and size, then builds the UI; initUI ends by filling the balance labels and
 * sending "sDonateLeft". Each donate button only opens its number input. Donations happen in that
 * input's confirm callback: Confirm for copper and Confirm1 for gold. Each callback clamps the
 * value, checks the remaining allowance kept in FactionUtil and the player's balance, then sends
 * "sFactionDonate" with count, isBroadcast and type (0 copper, 1 gold) and asks for "sDonateLeft"
 * again. rDonateLeft clamps the inputs to the allowance and shows the donated and total amounts.
 * destroy requests "sMyFactionInfo" and removes the mediator.
 */
using System;
using AssemblyCSharp;
using System.Collections;
using UnityEngine;

public class FactionDonateWindow : Window {
	private NumTextInput copperInput;
	private NumTextInput glodInput;
	private UILabel descLabel;
	private CheckBox checkBox;
	private UILabel moneyLabel;
	private UILabel goldLabel;
	private UILabel copperNumTips;
	private UILabel donateMoney;
	private UILabel donateSycee;
	private UISprite bg1 ;
	private UISprite tipsbg;
	private UISprite moneyIcon;
	private UISprite syceeIcon ;
	private UISprite moneyIconBg ;
	private UISprite syceeIconBg ;
	private UISprite titleBg ;
	private UILabel titleLabel1 ;
	private UILabel copperLabel;

	private UILabel mygoldLabel;
	/// <summary>
	/// Running totals built from each input value at send time. They are not the capped counts
	/// actually sent.
	/// </summary>
	public int allgold;
	public int allcopper = 0;
	private bool is_first = true;

	public FactionDonateWindow() {

	}

	protected override void OnStart() 
	{
		updateReaderQ(3400);

		AppFacade.getInstance().RegisterMediator(new FactionDonateMediaor(this));

		base.bg.spriteName = "defaultBaseboard0";
		this.setSize (370, 405);
		initUI ();
	}

	protected void initUI() 
	{

		//标题
		titleBg = UICreate.createUISprite (this.content, "titleBg7", 185, 18);
		titleBg.SetDimensions (300, 30);
		titleBg.name = "titleBg";
		titleBg.depth = 1;
		titleLabel1 = UICreate.createLabel (this.content, "盟会捐献",145,18,122,26, 24);
		titleLabel1.depth = 2;

		bg1 = UICreate.createUISprite (this.imageContain.gameObject, "defaultBaseboard10", 185, -218);
		bg1.SetDimensions(330, 336);
		bg1.depth = 0;

		tipsbg = UICreate.createUISprite (this.imageContain.gameObject, "defaultBaseboard6", 185, -130);
		tipsbg.SetDimensions(310, 150);
		tipsbg.depth = 1;


		//  货币图标
		moneyIconBg = UICreate.createUISprite(this.imageContain.gameObject, "defaultBaseboard14",110, -364); 
		moneyIconBg.SetDimensions (145, 25);

		moneyIcon = UICreate.createUISprite(moneyIconBg.gameObject, "money_0", -55, 0);

		syceeIconBg = UICreate.createUISprite(this.imageContain.gameObject, "defaultBaseboard14",270, -364); 
		syceeIconBg.SetDimensions (145, 25);
		syceeIcon = UICreate.createUISprite(syceeIconBg.gameObject, "money_3", -55, 0);




		donateMoney = UICreate.createYellowLabel(this.imageContain.gameObject,"捐献铜钱",40,-239,100,30,20);
		donateMoney.depth = 1;

		donateSycee = UICreate.createYellowLabel(this.imageContain.gameObject,"捐献元宝",40,-289,100,30,20);
		donateSycee.depth = 1;


		//  文本说明
		descLabel = UICreate.createYellowLabel1(this.content, "", 0, 0, 100, 30, 20);
		descLabel.depth = NGUITools.CalculateNextDepth (this.content);

		descLabel.name = "descLabel";
		descLabel.text += FactionUtil.config ["factionDonateTips"].ToString ();
		descLabel.lineWidth = 300;
		descLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		descLabel.SetDimensions(295,140);
		descLabel.transform.localPosition = new Vector3 (40,-75,0);
		descLabel.spacingY = 5;
		descLabel.effectStyle = UILabel.Effect.None;


		//  文本数量
		copperNumTips = UICreate.createLabel (this.content, "", 0, 0, 100, 30, 20);
		copperNumTips.depth = NGUITools.CalculateNextDepth (this.content);
		copperNumTips.name = "copperNumTips";
		copperNumTips.text = "X10";
		copperNumTips.transform.localPosition = new Vector3 (210,-150,0);
		// Created hidden, and nothing in this class makes it visible.
		copperNumTips.gameObject.SetActive (false);


		//  捐钱输入框
		copperInput = UICreate.CreateNumTextInput(this.content, "copperInput", 120, 30, 120, -191);
		// Copper input allows up to 100000 and starts at 100. Gold input below allows up to 50 and
		// starts at 1.
		copperInput.setMax (100000);
		copperInput.text = 100;
		copperInput.confirmCallBack = Confirm;
		copperInput.onComplete = Complete;
		//  捐钱数量	
		copperLabel = UICreate.createLabel(this.content,"",180,-191,100,30,20);
		copperLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		copperLabel.pivot = UIWidget.Pivot.Center;
		copperLabel.gameObject.transform.localPosition = new Vector3 (180,-191,0); 
		copperLabel.SetDimensions(111, 20);
		copperLabel.depth = 10;
		// Placeholder text that rDonateLeft replaces with donated/total values.
		copperLabel.text = "0/100000";
		mygoldLabel  = UICreate.createLabel(this.content,"",180,-240,100,30,20);
		mygoldLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		mygoldLabel.pivot = UIWidget.Pivot.Center;
		mygoldLabel.gameObject.transform.localPosition = new Vector3 (180,-239,0);
		mygoldLabel.SetDimensions(111, 20);
		mygoldLabel.depth = 10;
		mygoldLabel.text = "0/100";

		//  元宝输入框
		glodInput = UICreate.CreateNumTextInput(this.content, "glodInput", 120, 30, 120, -240);
		glodInput.setMax (50);
		glodInput.text = 1;
		glodInput.onComplete = Complete1;
		glodInput.confirmCallBack = Confirm1;

		Button copperDonateBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 24);
		copperDonateBtn.styleName = "Button2";
		copperDonateBtn.name = "copperDonateTipsBtn";
		copperDonateBtn.setText (LanUtil.getValue("100619"));
		copperDonateBtn.setLocation (294, -190, -10);
		copperDonateBtn.setSize (80, 36);
		copperDonateBtn.onClick = oncopperDonateTipsBtnClick;
		copperDonateBtn.effectStyle (UILabel.Effect.None, new Color(96 / 255.0f, 36 / 255.0f,0));


		//  捐元宝按钮
		Button glodDonateBtn = UICreate.createButton(this.content, "button", 0, 0, 125, 60, 24);
		glodDonateBtn.styleName = "Button2";
		glodDonateBtn.name = "goldDonateBtn";
		glodDonateBtn.setText (LanUtil.getValue("100619"));
		glodDonateBtn.setLocation (294, -239, -10);
		glodDonateBtn.setSize (80, 36);
		glodDonateBtn.onClick = ongoldDonateBtnClick;
		glodDonateBtn.effectStyle (UILabel.Effect.None, new Color(96 / 255.0f, 36 / 255.0f,0));


		// 2014年6月4日 新加两个标签，提示当前有多少铜钱和多少元宝 start
		moneyLabel = UICreate.createLabel (this.content, "", 0, 0, 100, 30, 20);
		moneyLabel.depth = NGUITools.CalculateNextDepth (this.content);
		moneyLabel.name = "moneyLabel";
		moneyLabel.transform.localPosition = new Vector3 (73, -315, 0);

		goldLabel = UICreate.createLabel (this.content, "", 0, 0, 100, 30, 20);
		goldLabel.depth = NGUITools.CalculateNextDepth (this.content);
		goldLabel.name = "goldLabel";
		goldLabel.transform.localPosition = new Vector3 (232, -315, 0);
		// 2014年6月4日 新加两个标签，提示当前有多少铜钱和多少元宝 end


		// 勾选广播标识 start
		checkBox = UICreate.createCheckBox(this.content, "checkbox", 0, 0);
		checkBox.setLocation (50, -279, 0);
		checkBox.setText (LanUtil.getValue("100621"));
		// 勾选广播标识 end
		refresh ();

		AppFacade.getInstance ().SendNotification ("sDonateLeft");
	}

	public void Confirm1(){

		// The input is first lowered to the total gold allowance. sendGold is then the smaller of
		// the input and the remaining allowance; for example, an input of 30 with 20 left sends
		// 20.
		if(glodInput.text >=FactionUtil.toalGlod )
			glodInput.text =FactionUtil.toalGlod;
		int sendGold = 0;
		if(glodInput.text >=FactionUtil.donateGlodLeft)
			sendGold = FactionUtil.donateGlodLeft;
		else
			sendGold = glodInput.text;
		// Checks run in this order: allowance used up, input not positive, not enough gold. The
		// first check that fails shows an alert and returns before anything is sent.
		if(FactionUtil.donateGlodLeft <= 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100675"));
			return;
		}
		if (glodInput.text <= 0) 
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100616"));
			return;
		}
		
		// Compares the gold balance with the input value, not with sendGold. For example, a
		// balance of 25 with input 30 fails even when only 20 would be sent.
		if ( PlayerData.getInstance().data.moneyData.gold < glodInput.text) 
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100614"));
			return;
		}
		
		Hashtable ht = new Hashtable ();
		ht.Add ("count", sendGold);
		ht.Add ("isBroadcast",checkBox.Selected==true ? 1 : 0);// 1 代表播报 0 代表不播报
		ht.Add ("type",1);
		
		AppFacade.getInstance ().SendNotification ("sFactionDonate",ht);
		// Requests the remaining allowance right away so the labels and clamps reflect this
		// donation.
		AppFacade.getInstance ().SendNotification ("sDonateLeft");
		
		allgold += glodInput.text;
	}

	public void Complete(){
		// Moves the input's number text to local x -800 once entry completes.
		copperInput.numTxt.gameObject.transform.localPosition = new Vector3(-800, 0, 0);
	}
	public void Complete1(){
		glodInput.numTxt.gameObject.transform.localPosition = new Vector3(-800, 0, 0);
	}

	/// <summary>
	/// 捐银币回调
	/// </summary>
	private void Confirm() {
		// Rounds to the nearest hundred: 1249 gives 12 with remainder 49, so 1200, while 1250
		// gives 13, so 1300. The rounded value is then raised to 100 if it is 100 or less and
		// lowered to 100000 if it is 100000 or more; for example, an input of 30 rounds to 0 and
		// becomes 100.
		int temp = Convert.ToInt32 (copperInput.text) / 100;
		if(copperInput.text % 100 >= 50)
			temp ++;
		temp = temp * 100;
		
		copperInput.text = temp;
		
		
		if(temp <=100 )
		{
			copperInput.text = 100;
		}
		if(temp >= 100000 )
		{
			copperInput.text = 100000;
		}
		
		if(FactionUtil.donateCopperLeft<= 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100674"));
			return;
		}
		if (copperInput.text <= 0) 
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100615"));
			return;
		}
		
		// Bound copper and unbound copper together must cover the input value.
		if ( (PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper) < copperInput.text) 
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100613"));
			return;
		}

		int sendCopper = 0;
		// The amount sent is capped at the remaining allowance; for example, an input of 5000 with
		// 3000 left sends 3000.
		if(copperInput.text >=FactionUtil.donateCopperLeft)
			sendCopper = FactionUtil.donateCopperLeft;
		else
			sendCopper = copperInput.text;

		Hashtable ht = new Hashtable ();
		ht.Add ("count", sendCopper);
		ht.Add ("isBroadcast",checkBox.Selected==true ? 1 : 0);// 1 代表播报 0 代表不播报
		ht.Add ("type",0);
		
		AppFacade.getInstance ().SendNotification ("sFactionDonate",ht);
		AppFacade.getInstance ().SendNotification ("sDonateLeft");

		allcopper += copperInput.text;
	}

	public void rDonateLeft(){
		// Lowers each input to its remaining allowance. The labels show the donated amount (total
		// minus left) over the total; for example, total 100000 with 40000 left shows
		// "60000/100000".
		if (copperInput.text> FactionUtil.donateCopperLeft) {
			copperInput.text =FactionUtil.donateCopperLeft;
		}
		if (glodInput.text> FactionUtil.donateGlodLeft) {
			glodInput.text =FactionUtil.donateGlodLeft;
		}

		copperLabel.text = string.Format ("{0}/{1}", FactionUtil.toalCopper - FactionUtil.donateCopperLeft, FactionUtil.toalCopper);
		mygoldLabel.text = string.Format ("{0}/{1}",  FactionUtil.toalGlod - FactionUtil.donateGlodLeft, FactionUtil.toalGlod);
	}

	/// <summary>
	/// 初始化默认值
	/// </summary>
	public void refresh() 
	{

		// 2014年6月4日 新加两个标签，提示当前有多少铜钱和多少元宝
			
		
		if (moneyLabel != null) {
			// The copper label shows only bind_coppper. The null check makes refresh do nothing
			// before initUI has created the labels.
			moneyLabel.text = PlayerData.getInstance().data.moneyData.bind_coppper.ToString ();
			goldLabel.text = PlayerData.getInstance().data.moneyData.gold.ToString ();
		}
	}

	private void oncopperDonateTipsBtnClick(GameObject gameObject){
		// Only opens numeric entry; the donation itself is sent from Confirm.
		copperInput.numClick (null);
	}

	private void ongoldDonateBtnClick(GameObject gameObject){
		//  捐钱提交
		glodInput.numClick(null);

	}

	public void dispose() {
		destroy ();
	}

	public override void destroy() {
		// Requests updated faction info before removing the mediator. After the base teardown,
		// three label references are cleared.
		AppFacade.getInstance ().SendNotification ("sMyFactionInfo");
		AppFacade.getInstance().RemoveMediator("FactionDonateMediaor");
		base.destroy();
		if(donateMoney != null)
		{
			donateMoney = null;
		}
		if(donateSycee != null)
		{
			donateSycee = null;
		}
		if(titleLabel1 != null)
		{
			titleLabel1 = null;
		}
	}
}
