/*
 * Builds the tab for the sworn-brotherhood feature in one of two layouts, chosen by
 * SwornUtil.isSworned. A sworn player gets the oath input, emotion summary, title and up to three
 * member rows. Anyone else gets a single instruction label whose click closes the Sworn module.
 * Server data arrives through setData and is drawn by setUIData once the layout exists. Clicks on
 * named buttons go through onBtnClick and become AppFacade notifications or alert windows.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using AssemblyCSharp;
using System.Collections;
using Proto;
public class SwornPanel:MonoBehaviour,ITabbed
{
	/// <summary>
	/// Set once init has built either layout; setUIData does nothing while it is false, and
	/// isCreated reports it.
	/// </summary>
	private bool isCreate ;
	/// <summary>
	/// Latest reply passed to setData; setUIData strips the player's own entry from brother_list,
	/// so later code treats indexes 0 and 1 as the other members.
	/// </summary>
	private Proto50101702 data;
	/// <summary>
	/// Every atlas background the panel creates is added here, the title included; the list is
	/// public so code outside this class can reach it.
	/// </summary>
	public List<UIAtlasSimpleBg> cleanList;
	private UILabel lblEmotionValue;
	private UILabel lblEmotionValue1;
	private UILabel lblEmotionValue2;
	private UILabel lblRoleInfo1;
	private UILabel lblRoleInfo2;
	private UILabel lblRoleInfo3;
	private UISprite cellbb;
	private UISprite cellbb2;
	private UISprite cellbb3;
	private UISprite headIcon2;
	private UISprite headIcon3;
	private TextArea contentInput;
	private UIAtlasSimpleBg title;
	private CheckBox checkBox;
	
	/// <summary>
	/// Level thresholds mapped to title sprite names; setUIData reads consecutive keys as bands
	/// from one key up to the next, and level 20 takes the last value.
	/// </summary>
	private Dictionary<int,string> titleConfig ;
	
	public SwornPanel ()
	{
		isCreate = false;
		cleanList = new List<UIAtlasSimpleBg>();
		titleConfig = new Dictionary<int, string>{
				{1,"title1"},
				{3,"title2"},
				{6,"title3"},
				{9,"title4"},
				{12,"title5"},
				{15,"title6"},
				{18,"title7"},
				{19,"title8"},
				{20,"title8"}
			};
	}
	
	/// <summary>
	/// A sworn player triggers sOpenSwornPanel on every call, while the UI is built only on the
	/// first. isCreate is set before setUIData because setUIData returns early until it is true, so
	/// data that came through setData before creation is drawn here.
	/// </summary>
	public void init()
	{
		if(SwornUtil.isSworned)
			AppFacade.getInstance().SendNotification("sOpenSwornPanel");
		if(!isCreate)
		{
			if(SwornUtil.isSworned)
				createUI();
			else
				createAnotherUI();
			isCreate = true;
			setUIData();
		}
	}

	/// <summary>
	/// Builds the sworn layout with three member rows, cellbb, cellbb2 and cellbb3, at y -72, -194
	/// and -316. The first row is the player and is filled here from PlayerData; setUIData fills
	/// the other two, and the third stays hidden until a second other member exists.
	/// </summary>
	protected void createUI()
	{
		UIAtlasSimpleBg atlasSimpleBg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("sworn","title_bg"),223,-115);
		atlasSimpleBg.depth = 1;
		cleanList.Add(atlasSimpleBg);
		UISprite spriteBb = UICreate.createUISprite(gameObject,"defaultBaseboard9",223,-221);
		spriteBb.SetDimensions(447,411);
		// onBtnClick tells buttons and clickable labels apart only by GameObject name, so renaming
		// one breaks its handler.
		UICreate.createHyLabel(gameObject,"规则说明",879,-415,onBtnClick).name = "rule";

		UICreate.createLabel(gameObject,"结义誓言",166,-283,100,30,22).depth = 1;
		UISprite sprite1 = UICreate.createUISprite(gameObject,"titleBg3".ToString(),216,-283);
		sprite1.SetDimensions(358,36);
		UILabel lblFriendship = UICreate.createLabel(gameObject,LanUtil.getValue(110706),0,0,100,30,20);
		lblFriendship.pivot = UIWidget.Pivot.TopRight;
		lblFriendship.transform.localPosition = new Vector3(244,-186);
		lblFriendship.depth = 1;
        lblFriendship.name = "lblFriendship";
        lblFriendship.effectStyle = UILabel.Effect.None;
        lblFriendship.spacingY = 7;
		lblEmotionValue = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		lblEmotionValue.pivot = UIWidget.Pivot.TopLeft;
		lblEmotionValue.transform.localPosition = new Vector3(239,-187);
		lblEmotionValue.depth = 1;
		lblEmotionValue.name = "lblFriendshipValue";
        lblEmotionValue.effectStyle = UILabel.Effect.None;
        lblEmotionValue.spacingY = 7;
		lblEmotionValue.color = new Color32(65,35,15,255);
		Button propBtn = UICreate.createButton(gameObject,LanUtil.getValue(110707),385,-234);
		propBtn.name = "btnEmotionProp";
		propBtn.onClick = onBtnClick;
		propBtn.setSize(105,52);
		propBtn.setDepth(5);
		propBtn.FontSize = 20;

		Button setSword = UICreate.createButton(gameObject,LanUtil.getValue(110708),222,-395);
		setSword.name = "btnSetOath";
		setSword.onClick = onBtnClick;
		setSword.setSize(105,52);
		setSword.setDepth(5);
		setSword.FontSize = 20;
		Button btnFormTeam = UICreate.createButton(gameObject,LanUtil.getValue(110711),694,-403);
		btnFormTeam.name = "btnEasyFormTeam";
		btnFormTeam.onClick = onBtnClick;
		btnFormTeam.setSize(105,52);
		btnFormTeam.setDepth(5);
		btnFormTeam.FontSize = 20;


		UISprite spriteBb3 = UICreate.createUISprite(gameObject,"defaultBaseboard3",686,-193);
		spriteBb3.SetDimensions(466,352);			
		spriteBb3.depth = 1;
		cellbb = UICreate.createUISprite(gameObject,"defaultBaseboard6",686,-72);
		cellbb.SetDimensions(445,92);
		cellbb.depth = 2;
		// Head sprite names follow "u{career-1}_f", so career 1 gives "u0_f".
		string header = "u"+(PlayerData.getInstance().data.career-1)+"_f";
		UISprite headIcon1 = UICreate.createUISprite(cellbb.gameObject,header,-176,0);
		headIcon1.name = headIcon1.name = "headIcon1";
		headIcon1.SetDimensions(78,78);
		headIcon1.depth = 4;

		// The collider sized to the icon lets NGUI deliver clicks to the sprite; lookPlayerInfo
		// then tells the icons apart by name.
		BoxCollider headBoxCollider1 = headIcon1.gameObject.AddComponent<BoxCollider>();
		headBoxCollider1.size = new Vector3(headIcon1.width,headIcon1.height);
		UIEventListener.Get(headBoxCollider1.gameObject).onClick = lookPlayerInfo;
		Button btnPartCompany = UICreate.createButton(cellbb.gameObject,LanUtil.getValue(110709),164,-4);
		btnPartCompany.name = "btnPartCompany";
		btnPartCompany.onClick = onBtnClick;
		btnPartCompany.setSize(105,52);
		btnPartCompany.setDepth(5);
		btnPartCompany.FontSize = 20;
		lblRoleInfo1 = UICreate.createLabel(cellbb.gameObject,"",-131,-5);
        lblRoleInfo1.effectStyle = UILabel.Effect.None;
        lblRoleInfo1.spacingY = 10;
		lblRoleInfo1.depth = 4;
		
		cellbb2 = UICreate.createUISprite(gameObject,"defaultBaseboard6",686,-194);
		cellbb2.SetDimensions(445,92);
		cellbb2.depth = 2;
		headIcon2 = UICreate.createUISprite(cellbb2.gameObject,header,-176,0);
		headIcon2.name = headIcon2.name = "headIcon2";
		headIcon2.SetDimensions(78,78);
		headIcon2.depth = 4;
		// Hidden until setUIData has a member to show in this row.
		headIcon2.gameObject.SetActive(false);
		BoxCollider headBoxCollider2 = headIcon2.gameObject.AddComponent<BoxCollider>();
		headBoxCollider2.size = new Vector3(headIcon2.width,headIcon2.height);
		UIEventListener.Get(headBoxCollider2.gameObject).onClick = lookPlayerInfo;
		
		UIAtlasSimpleBg atlasSimpleBg2 = UICreate.createUIAtlasSimpleBg(cellbb2.gameObject,UrlManager.ModuleAtlasPath("sworn","friend_bg"),52,0);
		atlasSimpleBg2.depth = 4;
		cleanList.Add(atlasSimpleBg2);
		Button btnGive1 = UICreate.createButton(cellbb2.gameObject,LanUtil.getValue(110710),164,-4);
		btnGive1.name = "btnGiveWine1";
		btnGive1.onClick = onBtnClick;
		btnGive1.setSize(105,52);
		btnGive1.setDepth(5);
		btnGive1.FontSize = 20;
		btnGive1.isCanContinueClick = true;
		lblEmotionValue1 = UICreate.createLabel(atlasSimpleBg2.gameObject,"",0,0,100,30,20);
        lblEmotionValue1.effectStyle = UILabel.Effect.None;
		lblEmotionValue1.pivot = UIWidget.Pivot.Center;
		lblEmotionValue1.transform.localPosition = new Vector3(2,-11);
		lblEmotionValue1.depth = 5;
		
		lblRoleInfo2 = UICreate.createLabel(cellbb2.gameObject,"",-131,-5);
        lblRoleInfo2.effectStyle = UILabel.Effect.None;
        lblRoleInfo2.spacingY = 10;
		lblRoleInfo2.depth = 4;
		
		cellbb3 = UICreate.createUISprite(gameObject,"defaultBaseboard6",686,-316);
		cellbb3.SetDimensions(445,92);
		cellbb3.depth = 2;
		// The third row stays hidden until setUIData finds a second other member.
		cellbb3.gameObject.SetActive(false);
		atlasSimpleBg2 = UICreate.createUIAtlasSimpleBg(cellbb3.gameObject,UrlManager.ModuleAtlasPath("sworn","friend_bg"),52,0);
		atlasSimpleBg2.depth = 4;
		cleanList.Add(atlasSimpleBg2);
		Button btnGive2 = UICreate.createButton(cellbb3.gameObject,LanUtil.getValue(110710),164,-4);
		btnGive2.name = "btnGiveWine2";
		btnGive2.onClick = onBtnClick;
		btnGive2.setSize(105,52);
		btnGive2.setDepth(5);
		btnGive2.FontSize = 20;
		btnGive2.isCanContinueClick = true;
		
		lblRoleInfo3 = UICreate.createLabel(cellbb3.gameObject,"",-131,-5);
        lblRoleInfo3.effectStyle = UILabel.Effect.None;
        lblRoleInfo3.spacingY = 10;
		lblRoleInfo3.depth = 4;
		
		headIcon3 = UICreate.createUISprite(cellbb3.gameObject,"u0_f",-176,0);
		headIcon3.name = headIcon3.name = "headIcon3";
		headIcon3.SetDimensions(78,78);
		headIcon3.depth = 4;
		
		BoxCollider headBoxCollider3 = headIcon3.gameObject.AddComponent<BoxCollider>();
		headBoxCollider3.size = new Vector3(headIcon3.width,headIcon3.height);
		UIEventListener.Get(headBoxCollider3.gameObject).onClick = lookPlayerInfo;
			
		lblEmotionValue2 = UICreate.createLabel(atlasSimpleBg2.gameObject,"",0,0,100,30,20);
        lblEmotionValue2.effectStyle = UILabel.Effect.None;
		lblEmotionValue2.pivot = UIWidget.Pivot.Center;
		lblEmotionValue2.transform.localPosition = new Vector3(2,-28);
		lblEmotionValue2.depth = 5;
		
		
		UISprite cutLine = UICreate.createUISprite(gameObject,"cutoffRule",687,-133);
		cutLine.SetDimensions(436,2);
		cutLine.depth = 2;
		
		cutLine = UICreate.createUISprite(gameObject,"cutoffRule",687,-256);
		cutLine.SetDimensions(436,2);
		cutLine.depth = 2;
		
		string roleInfo1 = LanUtil.getValue(101411) + "："+PlayerData.getInstance().data.nickname;
		roleInfo1 += "\n"+LanUtil.getValue(100546);
		int roleLvl1 = PlayerData.getInstance().data.lvl;
		// Levels above 1000 are split into two numbers for text 110215, so 2050 gives 2 and 50. A
		// level of 1000 or less is shown as the number followed by text 105469.
		roleInfo1 += roleLvl1>1000? string.Format(LanUtil.getValue(110215),roleLvl1/1000,roleLvl1%1000):(roleLvl1+LanUtil.getValue(105469));
		lblRoleInfo1.text = roleInfo1;
		
		contentInput = UICreate.createArea(gameObject,0,0,100,30);
		contentInput.name = "contentInput";
		contentInput.transform.localPosition = new Vector3(8, -301, -1);
		contentInput.setSize(429,62);
		contentInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
		// onTextChange can also freeze characterLimit, which bounds the oath further.
		contentInput.maxBytes = 120;
		contentInput.maxLines = 2;
		contentInput.onTextChange += onTextChange;
	}
	/// <summary>
	/// Maps the clicked head icon to a role id; the brother_list indexes assume setUIData has
	/// already removed the player's own entry. An unknown name keeps the previous
	/// currentWantLookRoleID but still opens the info module with lookType 2.
	/// </summary>
	private void lookPlayerInfo(GameObject go)
	{
		switch (go.name) {
		case "headIcon1":
			OtherPlayerData.currentWantLookRoleID = PlayerData.getInstance().data.roleId;
			break;
		case "headIcon2":
			OtherPlayerData.currentWantLookRoleID = data.brother_list[0].role_id;
			break;
		case "headIcon3":
			OtherPlayerData.currentWantLookRoleID = data.brother_list[1].role_id;
			break;
		default:	break;	}
		OtherPlayerData.lookType = 2;
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("otherPlayerInfo"));
	}
	/// <summary>
	/// Measures the oath: characters strictly between 0x4E00 and 0x9FBB count two units, all others
	/// one. Once 24 minus half the total reaches 0, characterLimit is set to the current length so
	/// no more can be typed; otherwise it is reset to 0. For example, 24 such characters give 48
	/// units and lock input, while 47 ASCII characters give 23 and leave 1.
	/// </summary>
	private void onTextChange()
	{
		char[] str = contentInput.label.text.ToCharArray();
		int countJive = 0;
		foreach (var item in str) {
			if(item>0x4E00&&item<0x9fbb)
				countJive += 2;
			else
				countJive ++;
		}
		int tmpCount = 24 - countJive/2;
		if(tmpCount <= 0)
		{
			tmpCount = 0;
			contentInput.uiInput.characterLimit = contentInput.label.text.Length;
		}
		else
		{
			contentInput.uiInput.characterLimit = 0;
		}
	}
	
	/// <summary>
	/// Layout for a player who is not sworn: one label built from text 110702 with text 110724
	/// inserted, and clicking it closes the Sworn module. setUIData never draws into this layout
	/// because contentInput stays null.
	/// </summary>
	private void createAnotherUI ()
	{
		UISprite spriteRuleBg = UICreate.createUISprite(gameObject,"defaultBaseboard9",461,-221);
		spriteRuleBg.SetDimensions(902,406);
		spriteRuleBg.depth = 1;
		UILabel lblInstruction = UICreate.createLabel(gameObject,string.Format(LanUtil.getValue(110702), LanUtil.getValue(110724)),73,-149,100,30,20);
		lblInstruction.effectStyle = UILabel.Effect.None;
		lblInstruction.spacingY = 10;
		lblInstruction.fontSize = 24;
		lblInstruction.name = "instruction";
		BoxCollider boxCollider = lblInstruction.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(lblInstruction.width,lblInstruction.height);
		// The box centre is moved right by half the label width, so the collider spans the label
		// from its origin rightwards.
		boxCollider.center = new Vector3(lblInstruction.width/2f,0);
		UIEventListener.Get(boxCollider.gameObject).onClick = closeWindow;
		lblInstruction.gameObject.AddComponent<HreflLabel>();
	}
	private void closeWindow(GameObject go){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn",0,ModuleParam.ACTION_CLOSE));
	}
	/// <summary>
	/// Single click handler for the sworn layout, chosen by GameObject name; each case sends a
	/// notification or opens a window, and the wine cases pick a member by brother_list index 0 or
	/// 1.
	/// </summary>
	private void onBtnClick(GameObject go)
	{
		switch (go.name) {
		case "rule":
			TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110730),LanUtil.getValue(110732),510,350,20,0,0,true);
			break;
		case "btnEmotionProp":
			EmotionWindow.getInstance().showWindow(data.level);
			break;
		case "btnSetOath":
			AppFacade.getInstance().SendNotification("sChangeOath",contentInput.label.text);
			break;
		case "btnPartCompany":
			MyAlert.cancelEnable = true;
			MyAlert.align = NGUIText.Alignment.Left;
			MyAlert.getInstance().showWindow(LanUtil.getValue(110725),sureClick,LanUtil.getValue(110726));
			break;
		case "btnGiveWine1":
		case "btnGiveWine2":
			// When the player has not opted out of being asked, a confirmation opens, and an item
			// image and a checkbox are added into the alert's own GameObject. giveWine or
			// giveWine2 then saves that checkbox into SwornUtil.dontAsk. After opting out, one
			// wine is sent at once.
			if(!SwornUtil.dontAsk)
			{
				if(go.name=="btnGiveWine1")
					MyAlert.getInstance().showWindow("",giveWine,LanUtil.getValue(110728),null,3400,false,24,400,250);
				else
					MyAlert.getInstance().showWindow("",giveWine2,LanUtil.getValue(110728),null,3400,false,24,400,250);
				ToolVO vo = MoreUtil.getVoById("200001016");
				ToolImage image = UICreate.create<ToolImage>(MyAlert.getInstance().gameObject);
				image.name = "image";
				image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				image.setLocation(203,-109);
				image.setPackImageDepth(5);
				image.cellType = CellType.Cell_Prop;
				image.Value = vo;
				checkBox = UICreate.createCheckBox(MyAlert.getInstance().gameObject,LanUtil.getValue("100205"),33,-201);
				
			}
			else
			{
				Hashtable obj = new Hashtable();
				
				if(go.name=="btnGiveWine1")
					obj["id"] = data.brother_list[0].role_id;
				else
					obj["id"] = data.brother_list[1].role_id;
				obj["count"] = 1;
				AppFacade.getInstance().SendNotification("sGiveWine",obj);
			}
			break;
		case "btnEasyFormTeam":
			AppFacade.getInstance().SendNotification("sEasyFormTeam");
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Confirm callback for the second row: sends one wine to brother_list[0] and stores the
	/// checkbox choice, so checkBox must have been created by the matching onBtnClick call.
	/// </summary>
	private void giveWine()
	{
		Hashtable obj = new Hashtable();
		
		obj["id"] = data.brother_list[0].role_id;
		obj["count"] = 1;
		AppFacade.getInstance().SendNotification("sGiveWine",obj);
		SwornUtil.dontAsk = checkBox.Selected;
	}
	/// <summary>
	/// Same as giveWine but for the third row, brother_list[1].
	/// </summary>
	private void giveWine2()
	{
		Hashtable obj = new Hashtable();
		
		obj["id"] = data.brother_list[1].role_id;
		obj["count"] = 1;
		AppFacade.getInstance().SendNotification("sGiveWine",obj);
		SwornUtil.dontAsk = checkBox.Selected;
	}
	/// <summary>
	/// First step of leaving: closes the current alert and asks a second time through sureAgain.
	/// </summary>
	private void sureClick()
	{
		MyAlert.getInstance().destroy();
		StartCoroutine(sureAgain());
	}
	/// <summary>
	/// Waits for two end-of-frame points after the first alert is destroyed, then reuses MyAlert
	/// for the second confirmation, whose OK runs partComany.
	/// </summary>
	private IEnumerator sureAgain ()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		MyAlert.cancelEnable = true;
		MyAlert.okBtnLeft = false;
		MyAlert.getInstance().showWindow(LanUtil.getValue(110727),partComany,"");
	}
	
	/// <summary>
	/// Sends the leave request, then closes the Sworn module.
	/// </summary>
	private void partComany()
	{
		AppFacade.getInstance().SendNotification("sPartCompany");
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn",0,ModuleParam.ACTION_CLOSE));
	}
	/// <summary>
	/// memberCount is taken before setUIData removes the player's own entry, so it still counts the
	/// player whenever the reply lists them.
	/// </summary>
	internal void setData(Proto50101702 data)
	{
		this.data = data;
		SwornUtil.memberCount = data.brother_list.Count;
		setUIData();
	}
	/// <summary>
	/// Draws data into the sworn layout; it needs both the built UI and data, so whichever of init
	/// and setData comes last does the work. It shows level, total emotion, the next requirement,
	/// the title and up to two other members.
	/// </summary>
	private void setUIData()
	{
		if(!isCreate||data ==null||contentInput ==null)
			return;

		
		for (int i = 0; i < data.brother_list.Count; i++) {
			if(data.brother_list[i].role_id==PlayerData.getInstance().data.roleId)
				data.brother_list.RemoveAt(i);
		}
		
		List<object> listDatas= JsonUtil.getMiniObject(SwornUtil.getSwornConfig(),"need") as List<object>;
		contentInput.label.text = data.promise;
		// At level 20 the next requirement shows 0; otherwise it is entry level-1 of the config's
		// "need" list, so level 3 reads index 2.
		int next = data.level==20?0:Convert.ToInt32(listDatas[data.level-1]);
		lblEmotionValue.text = data.level+"\n"+data.total_emotion+"\n"+next;
		if(data.level<20)
		{
			// Example: level 7 lies between keys 6 and 9 and gives "title3", and level 19 lies
			// between 19 and 20 and gives "title8". A level below 1 matches no band and leaves the
			// title as it was.
			for(int i=0;i < titleConfig.Keys.Count-1;i++)
			{
				if(data.level>=titleConfig.Keys.ToArray()[i]&&data.level<titleConfig.Keys.ToArray()[i+1])
				{
					setTitleSpriteName(titleConfig.Values.ToArray()[i]);
					break;
				}
			}
		}
		else
		{
			// Levels of 20 and above take the last value, "title8".
			setTitleSpriteName(titleConfig.Values.ToArray()[titleConfig.Values.Count-1]);
		}
		
		lblEmotionValue1.text = data.brother_list[0].emotion.ToString();
		lblRoleInfo2.text =LanUtil.getValue(101411)+ "："+data.brother_list[0].role_name;
		lblRoleInfo2.text+="\n"+LanUtil.getValue(100546);
		int roleLvl = data.brother_list[0].role_level;
		lblRoleInfo2.text+=roleLvl>1000? string.Format(LanUtil.getValue(110215),roleLvl/1000,roleLvl%1000):(roleLvl+LanUtil.getValue(105469));
		string header = "u"+(data.brother_list[0].role_career-1)+"_f";
		headIcon2.spriteName = header;
		headIcon2.gameObject.SetActive(true);
		// A non-zero online flag tints the icon; offline members keep the icon's current color.
		if(data.brother_list[0].online!=0)
			headIcon2.color = new Color(0,1,1,1);
		if(data.brother_list.Count>1)
		{
			
			lblEmotionValue2.text = data.brother_list[1].emotion.ToString();
			lblRoleInfo3.text =LanUtil.getValue(101411)+ "："+data.brother_list[1].role_name;
			lblRoleInfo3.text+="\n"+LanUtil.getValue(100546);
			roleLvl = data.brother_list[1].role_level;
			lblRoleInfo3.text+=roleLvl>1000? string.Format(LanUtil.getValue(110215),roleLvl/1000,roleLvl%1000):(roleLvl+LanUtil.getValue(105469));
			cellbb3.gameObject.SetActive(true);
			header = "u"+(data.brother_list[1].role_career-1)+"_f";
			headIcon3.spriteName = header;
			if(data.brother_list[1].online!=0)
				headIcon3.color = new Color(0,1,1,1);
		}
	}

	/// <summary>
	/// Creates the title background on first use; later calls only swap its sprite name.
	/// </summary>
	private void setTitleSpriteName(string spriteName)
	{
		if(title == null)
		{
			title = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("sworn",spriteName),223,-144);
			title.depth = 2;
			cleanList.Add(title);
		}
		else
			title.spriteName = spriteName;
	}
	
	/// <summary>
	/// Tears down the chest preview only when an instance exists.
	/// </summary>
	public void dispose()
	{
		if(SwornChestPreview.instance!=null)
			SwornChestPreview.getInstance().dispose();
	}
	
	public bool isCreated()
	{
		return isCreate;	
	}
	
	public string getTitle()
	{
		return LanUtil.getValue(110700);
	}
	public string getEnglishTitle ()
	{
		return "SwornPanel";
	}
}
