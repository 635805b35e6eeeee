/*
 * Builds a fixed-size dialog for founding a faction, with a name input, an intro input and two
 * create buttons. Both buttons check the name in the same order, and each failed check shows an
 * alert and stops. The first button then sends "sCreateFaction" with type 1. The second looks up
 * item "204000003" in the bag and, if none is held, asks for confirmation showing its gold price
 * before okCallBack sends the same notification with type 2.
 */
using System;
using System.Collections;
using AssemblyCSharp;

public class CreateFactionWindow:Window
{
	private TextInput nameInput;
	private TextInput introInput;
	private static CreateFactionWindow instance;
	private UILabel nameLabel;
	private UILabel introLabel;
	private UILabel titleLabel;
	private UILabel yijiTipsLabel;
	private UILabel erjiTipsLabel;
	private UISprite timeBg;
	private UISprite cut;
	private UISprite titleBg;
	private UISprite allBg;
	public CreateFactionWindow ()
	{
		
	}
	
	protected override void OnStart(){
		initUI();
	}
	
	protected void initUI(){
		// The dialog size is set before any child is placed at its fixed coordinates inside
		// content.
		setSize(410,402);
		titleLabel = UICreate.createLabel(content, LanUtil.getValue(110263),160,25,100,30,23);
		
		nameLabel = UICreate.createYellowLabel(content, LanUtil.getValue(110264),33,-15,100,30,20);
		nameLabel.effectStyle = UILabel.Effect.None;
		introLabel = UICreate.createYellowLabel(content, LanUtil.getValue(110265),33,-72,100,30,20);
		introLabel.effectStyle = UILabel.Effect.None;

		titleBg = UICreate.createUISprite(content,"titleBg7",205,25);
		titleBg.type = UISprite.Type.Sliced;
		titleBg.SetDimensions(281,30);

		allBg = UICreate.createUISprite(content,"defaultBaseboard10",205,-104);
		allBg.type = UISprite.Type.Sliced;
		allBg.SetDimensions(363,218);

		yijiTipsLabel = UICreate.createYellowLabel(content, "label",0,0,100,30,20);
		yijiTipsLabel.depth = NGUITools.CalculateNextDepth(content);		
		yijiTipsLabel.name = "yijiTipsLabel";
		yijiTipsLabel.text = LanUtil.getValue("100607");
		yijiTipsLabel.transform.localPosition = new UnityEngine.Vector3(30,-244,0);
		yijiTipsLabel.effectStyle = UILabel.Effect.None;

		erjiTipsLabel = UICreate.createYellowLabel(content, "label",0,0,100,30,20);
		erjiTipsLabel.depth = NGUITools.CalculateNextDepth(content);		
		erjiTipsLabel.name = "erjiTipsLabel";
		erjiTipsLabel.text = LanUtil.getValue("100608");
		erjiTipsLabel.transform.localPosition = new UnityEngine.Vector3(30,-304,0);
		erjiTipsLabel.effectStyle = UILabel.Effect.None;
		
		nameInput = UICreate.createInput(content,0,0,100,30);
		nameInput.setLocation(31,-25,0);
		nameInput.setSize(342,30);
		// The name input starts out holding this localized text. The click handlers reject a name
		// that still equals it, so leaving it unchanged counts as no name.
		nameInput.setText(LanUtil.getValue("100609"));
		// The name is limited to 12 bytes, while the intro limit comes from FactionUtil.introMax.
		nameInput.maxBytes = 12;
		introInput = UICreate.createInput(content,0,0,100,30);
		introInput.setLocation(31,-86,0);
		introInput.setSize(342,118);
		introInput.setText(LanUtil.getValue("100610"));
		introInput.maxBytes = FactionUtil.introMax;
		
		Button yijiBtn = UICreate.createButton(content, "button", 0,0, 125, 60,24);
		yijiBtn.name = "noOneBtn";
		// Both buttons show the same localized caption and differ only in which handler runs and
		// in the type value that is finally sent.
		yijiBtn.setText(LanUtil.getValue("100611"));
		yijiBtn.setLocation(326,-244,-10);
		yijiBtn.setSize(105,52);
		yijiBtn.onClick = onYijiBtnClick;
		yijiBtn.effectStyle(UILabel.Effect.None,new UnityEngine.Color(0.3764706f,0.14117648f,0,1));
		
		cut = UICreate.createUISprite(content,"cutoffRule",205,-272);
		cut.SetDimensions(380,2);

		Button erjiBtn = UICreate.createButton(content, "button", 0,0, 125, 60,24);
		erjiBtn.name = "noTwoBtn";
		erjiBtn.setText(LanUtil.getValue("100611"));
		erjiBtn.setLocation(326,-304,-10);
		erjiBtn.setSize(105,52);
		erjiBtn.onClick = onErjiBtnClick;
		erjiBtn.effectStyle(UILabel.Effect.None,new UnityEngine.Color(0.3764706f,0.14117648f,0,1));
	}
	
	private void onYijiBtnClick(UnityEngine.GameObject gameObject){
		// The first check runs on the untrimmed input, before the filter comparison below.
		if(FilterText.GetInstance().IsInvalid(nameInput.getText(), true)){
			OperateAlert.getInstance().show(LanUtil.getValue("100686"));
			return;
		}
		string temp = nameInput.getText().Trim();
		string filteredSrt = FilterText.GetInstance().GetFilterStr(temp);
		// Any change made by GetFilterStr means the name contains filtered content. Because the
		// comparison uses the trimmed text, leading or trailing spaces alone do not set off this
		// alert.
		if(temp != filteredSrt){
			OperateAlert.getInstance().show(LanUtil.getValue("100682"));
			return;
		}
		temp = filteredSrt;
		// After trimming, a name made only of spaces has length 0 and is caught here along with
		// the unchanged prefilled text.
		if(temp.Equals(LanUtil.getValue("100609").Trim()) || temp.Length <= 0){
			OperateAlert.getInstance().show(LanUtil.getValue("100612"));
			return;
		}
		// The server request carries the keys name, intro and type, where type 1 marks this
		// button's kind of creation.
		Hashtable obj = new Hashtable();
		obj.Add("name",nameInput.getText());
		obj.Add("intro",introInput.getText()); 
		obj.Add("type",1);
		AppFacade.getInstance().SendNotification("sCreateFaction",obj);
	}
	
	private void onErjiBtnClick(UnityEngine.GameObject gameObject){


		if(FilterText.GetInstance().IsInvalid(nameInput.getText(), true)){

			OperateAlert.getInstance().show(LanUtil.getValue("100686"));
			return;
		}
		string temp = nameInput.getText().Trim();
		string filteredSrt = FilterText.GetInstance().GetFilterStr(temp);
		if(temp != filteredSrt){

			OperateAlert.getInstance().show(LanUtil.getValue("100682"));
			return;
		}
		temp = filteredSrt;
		if(temp.Equals(LanUtil.getValue("100609").Trim()) || temp.Length <= 0){

			OperateAlert.getInstance().show(LanUtil.getValue("100612"));
			return;
		}
		// The bag entry for this item id decides whether the creation goes ahead at once or needs
		// a confirmation first.
		ToolVO vo = PackListUtil.getInstance().getVoInBag("204000003");
		if(vo.counts==0)
		{
			// When none of the item is held, the dialog formats the item's gold price and coloured
			// name into the message. okCallBack is passed to it, so the request is sent only
			// through that dialog.
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100687"),vo.goldPrice,ToolUtil.getItemNameWithColor(vo)),okCallBack,LanUtil.getValue(8));
		}
		else
		okCallBack();
	}
	/// <summary>
	/// Called either directly or from the confirmation dialog, so it reads both inputs at the
	/// moment it runs and not at the moment of the click.
	/// </summary>
	private void okCallBack()
	{
		Hashtable obj = new Hashtable();

		obj.Add("name",nameInput.getText());
		obj.Add("intro",introInput.getText()); 
		obj.Add("type",2);
		AppFacade.getInstance().SendNotification("sCreateFaction",obj);
	}
	public override void destroy(){
		base.destroy();
	}
}
