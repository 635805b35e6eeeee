/*
 * Shows a rename dialog for the item in data. For id "204000026" it first requires the player to
 * be in a faction and, after sending sMyFactionInfo, to be its leader; otherwise it alerts and
 * closes itself. For any other id it builds the UI at once. The confirm button cleans the name,
 * rejects empty or filtered input, and sends it on with the item index.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ChangeNamePopUp : Popup {

	/// <summary>
	/// Set by getInstance and cleared in destroy, so the next getInstance after closing builds a
	/// fresh popup.
	/// </summary>
	static ChangeNamePopUp instance;

	Button btnSure;
	TextInput nameInput;

	public ToolVO data;

	/// <summary>
	/// Start reads data.id, so data must be assigned between getInstance and the first frame; a
	/// null data throws here.
	/// </summary>
	void Start(){
		if(data.id == "204000026"){
			if(PlayerData.getInstance().data.factionVo.index == 0){
				OperateAlert.getInstance().show(LanUtil.getValue("102432"));
				Invoke("destroy",2f);
			}else{
				AppFacade.getInstance().SendNotification("sMyFactionInfo");
				// check runs 0.3 s later and reads FactionUtil.isLeader after the faction info
				// request has been sent.
				Invoke("check",0.3f);
			}

		}else{
			initUI();
		}
	}

	void check(){
		if(!FactionUtil.isLeader()){
			OperateAlert.getInstance().show(LanUtil.getValue("102433"));
			Invoke("destroy",1f);
		}else{
			initUI();
		}
	}

	void initUI(){
		transform.localScale = Vector3.one;
		transform.localPosition = new Vector3(0,0,-500);
		// The panel takes its parent's depth and an explicit render queue starting at 4500, so the
		// dialog draws above lower queues.
		gameObject.AddComponent<UIPanel>().depth = getParentDepth();
		gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Explicit;
		gameObject.GetComponent<UIPanel>().startingRenderQueue = 4500;

		UISprite bg = UICreate.createUISprite(gameObject,"defaultBaseboard0",0,15);
		bg.depth = -1;
		bg.SetDimensions(350,290);

		UISprite dialog = UICreate.createUISprite(gameObject,"defaultBaseboard10",0,48);
		dialog.SetDimensions(308,182);

		UISprite titleBg = UICreate.createUISprite(gameObject,"titleBg7",0,116);
		titleBg.SetDimensions(320,33);

		if(data.id == "204000025")
		UICreate.createNormalLabel(gameObject,LanUtil.getValue("102434"),-45,126,100,30,21).depth = 2;
		else
			UICreate.createNormalLabel(gameObject,LanUtil.getValue("102435"),-65,126,150,30,21).depth = 2;

		UICreate.createNormalLabel(gameObject,"[1b241b]" + LanUtil.getValue("102436") + "[-]",-102,10,200,30,20).depth = 2;

		nameInput = UICreate.createInput(gameObject,-105,74,200,30);
		nameInput.setText(LanUtil.getValue("102437"));
		nameInput.maxLines = 1;
		nameInput.maxBytes = 12;
		btnSure = UICreate.createButton(gameObject,LanUtil.getValue("102438"),-9,-87,123,59,24);
		btnSure.onClick = changeName;

		Button btnClose = UICreate.createButton(gameObject,"",165,148,73,73,24);
		btnClose.styleName = "closeButton";
		btnClose.onClick = onClose;

		// The character validator is only attached one second later in delay, so input typed
		// before then is not filtered by OnRoleNameValidate.
		Invoke("delay",1f);
	}

	void delay(){
		nameInput.GetComponent<UIInput>().onValidate = OnRoleNameValidate;
	}

	/// <summary>
	/// NGUI input validator that keeps CJK ideographs U+4E00 to U+9FA5, ASCII letters and digits;
	/// returning '\0' drops the typed character.
	/// </summary>
	char OnRoleNameValidate (string text, int charIndex, char addedChar)
	{
		if (addedChar >= 0x4E00 && addedChar <= 0x9FA5) return addedChar;
		if (addedChar >= 'A' && addedChar <= 'Z') { return addedChar;}
		if (addedChar >= 'a' && addedChar <= 'z') { return addedChar;	}
		if (addedChar >= '0' && addedChar <= '9') { return addedChar; }

		// All other characters are invalid
		return '\0';
	}
	
	void changeName(GameObject go){
		
		// Spaces are removed before any check, so "a b" is sent as "ab"; a name made only of
		// spaces becomes empty and is rejected.
		string inputName = nameInput.getText().Replace(" ","");
		
		if(inputName.Length==0 || inputName == LanUtil.getValue("102439")){
			OperateAlert.getInstance().show(LanUtil.getValue("102440"));
			return;
		}
		if(FilterText.GetInstance().IsInvalid(inputName,true,0) || inputName.Contains("\\")){//检查是否有非法字符
			OperateAlert.getInstance().show(Lang.getValue("100686"));
		}else{
			// The payload order is item index, then name, both as strings.
			if(data.id == "204000025")
			AppFacade.getInstance().SendNotification("sChangeRoleNameByCard",new List<string>(){data.index.ToString(),inputName});
			else
			AppFacade.getInstance().SendNotification("sRenameFaction",new List<string>(){data.index.ToString(),inputName});
		}
		
	}


	void onClose(GameObject go){
		destroy();
	}

	public override void destroy()
	{
		base.destroy();
		instance = null;
	}
	
	public static ChangeNamePopUp getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ChangeNamePopUp>();
		}
		return instance;
	}

}
