/*
 * Lets the player turn automatic acceptance of faction applicants on or off and set a minimum
 * fighting value. The checkbox, status image and text field start from FactionUtil's static
 * settings. Clicking the checkbox only swaps the status image, and typing keeps only digits. On
 * destroy, the checkbox state and the entered value, with a floor of 1000, are written back to
 * FactionUtil. Two notifications are sent only if either setting changed.
 */
using System;
using AssemblyCSharp;

public class FactionAutoAcceptWindow:Window
{
	private TextInput fightingInput;
	private UILabel figthDescLabel;
	private CheckBox checkBox;
	private UILabel descLabel;
	private UISprite separatorSprite1;
	private UIAtlasSimpleBg tip;
	private UIAtlasSimpleBg title;
	private UISprite bg;
	
	
	public FactionAutoAcceptWindow ()
	{
	}
	
	protected override void OnStart(){
		AppFacade.getInstance().RegisterMediator(new FactionDonateMediaor(this));
		setSize(277,260);

		initUI();
	}
	protected void initUI(){

		setBGStyle("defaultBaseboard0");
		checkBox = UICreate.createCheckBox(content,"",54,-11);			

		checkBox.onClick = checkBoxClick;
		title = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("faction","autoAcceptTitle","uiatlas"),150,22,1,1);
		title.setDepth(1);
		tip = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("faction","closeAccept","uiatlas"),130,-11,1,1);
		tip.setDepth(1);
		
		separatorSprite1 = UICreate.createUISprite(gameObject,"cutoffRule");
		separatorSprite1.transform.localScale = new UnityEngine.Vector3(1,1,1);
		separatorSprite1.SetDimensions(230,2);
		separatorSprite1.transform.localPosition = new UnityEngine.Vector3(125,-81,0);

		fightingInput = UICreate.createInput(content,28,-35);
		fightingInput.setText(FactionUtil.autoAcceptFighting.ToString());
		// Six characters at most, and with only digits kept this stays within an int for the
		// Convert.ToInt32 call in destroy.
		fightingInput.maxBytes = 6;
		fightingInput.setDepth(1);
		fightingInput.onTextChange = onTextChange;
		figthDescLabel = UICreate.createLabel(content, "",0,0,100,30,20);
		figthDescLabel.depth = NGUITools.CalculateNextDepth(content);		
		figthDescLabel.name = "figthDescLabel";
		figthDescLabel.text = LanUtil.getValue(100680);
		figthDescLabel.lineWidth = 300; 
		figthDescLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		figthDescLabel.alignment = NGUIText.Alignment.Left;
		figthDescLabel.pivot = UIWidget.Pivot.Left;
		figthDescLabel.SetDimensions(240,140);
		figthDescLabel.effectStyle = UILabel.Effect.None;
		figthDescLabel.spacingY = 10;
		figthDescLabel.transform.localPosition = new UnityEngine.Vector3(18,-90,0);

		descLabel = UICreate.createLabel(content, "",0,0,100,30,20);
		descLabel.depth = NGUITools.CalculateNextDepth(content);		
		descLabel.name = "descLabel";
		descLabel. overflowMethod = UILabel.Overflow.ShrinkContent  ;
		descLabel.SetDimensions(240,60);
		descLabel.alignment = NGUIText.Alignment.Left;
		descLabel.text = LanUtil.getValue(100681);
		descLabel.transform.localPosition = new UnityEngine.Vector3(18,-163,0);	
		descLabel.effectStyle = UILabel.Effect.None;
		
		checkState();
	}
	/// <summary>
	/// Rebuilds the text from the characters that pass ChatUtil.checkStringIsNum, one character at
	/// a time, so "12a3" becomes "123". The result is written back both through setText and to
	/// Value.
	/// </summary>
	private void onTextChange()
	{
		string value = fightingInput.getText();
		char[] tempStr = value.ToCharArray();
		
		int length = tempStr.Length;
		
		string temp ;
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for(int i = 0;i < length;i++){
			temp = tempStr[i]+"";
			if(ChatUtil.checkStringIsNum(temp)){
				sb.Append(temp);
			}
		}
		temp = sb.ToString();
		fightingInput.setText(temp);
		fightingInput.Value = temp;
	}
	/// <summary>
	/// Sets the checkbox and the status image from the stored setting when the window is built.
	/// Later clicks do not change FactionUtil until destroy.
	/// </summary>
	private void checkState()
	{
		checkBox.Selected = FactionUtil.isAutoAccept;
		if(FactionUtil.isAutoAccept){
			tip.Url=UrlManager.ModuleAtlasPath("faction","openAccept","uiatlas");
		}else{
			tip.Url=UrlManager.ModuleAtlasPath("faction","closeAccept","uiatlas");
		}
		
	}
	private void checkBoxClick(UnityEngine.GameObject go)
	{
		// Changes only the image; the selection is compared and saved in destroy.
		if(checkBox.Selected){
			tip.Url=UrlManager.ModuleAtlasPath("faction","openAccept","uiatlas");
		}else{
			tip.Url=UrlManager.ModuleAtlasPath("faction","closeAccept","uiatlas");
		}
	}
	
	
	public override void destroy(){
		base.destroy();
		// Null or empty text counts as "1000". Any non-empty text can only hold digits here
		// because onTextChange filters it.
		int fightling = Convert.ToInt32(fightingInput.getText()==null||fightingInput.getText()==""?"1000":fightingInput.getText());
		
		// Values below 1000 are raised to it, so "250" is stored as 1000.
		if(fightling<1000)fightling=1000;
		// The settings are written and both notifications are sent only when the checkbox state or
		// the fighting value differs from what FactionUtil already holds; closing without changes
		// sends nothing.
		if(FactionUtil.isAutoAccept != checkBox.Selected || FactionUtil.autoAcceptFighting !=fightling )
		{
			FactionUtil.isAutoAccept = checkBox.Selected;
			FactionUtil.autoAcceptFighting = fightling;
			AppFacade.getInstance().SendNotification("sFactionAccept");
			AppFacade.getInstance().SendNotification("rFactionAudit", null);
		}
		// The two atlas backgrounds are cleaned and their fields set to null so a second destroy
		// call skips them.
		if(tip!=null)
		{
			tip.Clean();
			tip=null;
		}
		if(title!=null)
		{
			title.Clean();
			title=null;
		}
		
	}
}
