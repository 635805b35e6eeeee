/*
 * Manages the play-function icon group. RefreshIcon syncs icons with configData by player level,
 * and ShowSurfaceIcon opens or closes the playFunIcon entry depending on whether any icon is
 * active. ShowHeartTips toggles the tip on heart icons. The constructor stores the instance in the
 * static field before building the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using System;

public class PlayFunPanel : OtherIconPanel {

	public static PlayFunPanel instance;
	public static string module ="playFunIcon";


	public PlayFunPanel(GameObject parent, CustomInlayButton icon):base() {


		instance = this;
		CreatePanel(parent,icon);
		content.name = "PlayFunPanel";
	}

	public override void ShowSurfaceIcon(){
		base.ShowSurfaceIcon ();
		// One active icon is enough to open the module; it is closed only when none is active.
		for(int i=0;i<iconList.Count;i++){
			
			if(iconList[i].gameObject.activeSelf){
				MainWinUtil.OpenFunction(module,true);
				return;
			}
		}
		MainWinUtil.OpenFunction(module,false);
		
	}


	public override void RefreshIcon() {
		base.RefreshIcon();
		Dictionary<string,object> dic;
		object obj;
		// Config keys are the strings "1" through configData.Count, and absent keys are skipped.
		for(int i =1; i <= configData.Count; i++) {
			string key = (i).ToString();
			if(!configData.TryGetValue(key, out obj)) {	continue;	}
			dic = obj as Dictionary<string,object>;
			string labelName = dic["res"].ToString();
			
			//判断等级
			if(!isEnoughLv(Convert.ToInt32(dic["lv"]))) {
				//不启用，则销毁
				if(GetIconByName(labelName) != null) {
					// An icon whose level requirement is no longer met is removed if it exists.
					RemoveIcon(GetIconByName(labelName));
				}
				continue;
			}
			
			//判断图标是否已经创建，如果已经创建，则略过
			if(GetIconByName(labelName) != null) {	continue;	}
			
			// Only entries with type 2 create a button, and each one is wired to onClickHandler.
			if (Convert.ToInt32(dic["type"]) == 2) {
				CustomInlayButton icon = addNewIcon(labelName);
				icon.onClick = onClickHandler;
			} 
		}

	}
	



	internal void ShowHeartTips (bool showTips){
		
		for(int m=0;m<iconList.Count;m++){
			// Every icon named heart gets the flag, duplicates included.
			if(iconList[m].name =="heart"){
				iconList[m].ShowTips(showTips);
			}
		}
	}




}
