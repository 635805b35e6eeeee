/*
 * Turns its own GameObject into a channel selector: clicking it toggles a hidden popup listing
 * four chat channels, and clicking an entry switches the ChatWindow found above it in the
 * hierarchy. Each entry's GameObject is named by its index, which channelChange parses to set the
 * horn flag, store the static selection and look up the channel id.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class ChannelChange : MonoBehaviour {

	string[] chNames = {
		"chatHorn","channelWorld","channelTeam","channelUnif"
	};

	int basedepth = 1;
	List<UILabel> labelList;
	
	/// <summary>
	/// Maps entry index to the id passed to OpenOtherChatWindow; entries 0 and 1 both map to 1, so
	/// the horn and world entries open the same chat window and differ only in ChatUtil.isHorn.
	/// </summary>
	public static int[] chIndexs = {1,1,2,3};
	
	public static int currSelectIndex = -1;
	
	GameObject content;
	ChatWindow chatWindow;
	BoxCollider bc;
	
	UISlicedSprite sp;

	void Start () {
		sp = gameObject.AddComponent<UISlicedSprite>();
		bc = gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(sp.width/2f,0);
		bc.size = new Vector3(80,50);
		UIEventListener.Get(gameObject).onClick = showOrHide;
		
		content = UICreate.createGameObject(gameObject,40,107,0);
		content.AddComponent<UIPanel>().depth = 10;
		content.SetActive(false);
		
		UISprite up = UICreate.createUISprite(content,"chatBoard",0,0,null,null);
		up.SetDimensions(108,155);
		up.depth = basedepth;
		
		for(int i=0;i<3;i++){
			UISprite fengexian = UICreate.createUISprite(content,"cutoffRule",0,39 - i*38,null,null);
			fengexian.SetDimensions(88,2);
			fengexian.depth = basedepth+1;
		}
		
		for(int i=0;i<4;i++){
			UISprite buttonBack = UICreate.createUISprite(content,chNames[i]	,0,0,null,null);
			buttonBack.pivot = UIWidget.Pivot.Center;
			buttonBack.transform.localPosition = new Vector3(0,57-i*38);
			buttonBack.depth = basedepth+1;
			buttonBack.name = i+"" ;
			
			BoxCollider boder = buttonBack.gameObject.AddComponent<BoxCollider>();
			boder.size = new Vector3(108,39);
			boder.center = new Vector3(0,0);
			UIEventListener.Get(boder.gameObject).onClick = channelChange;
		}
		
		Transform parent = transform;
		for(int i=0;i<5;i++)
			parent = parent.parent;
		// Walks exactly five parents up, so ChatWindow must sit on that ancestor or channelChange
		// has no window to call.
		chatWindow = parent.gameObject.GetComponent<ChatWindow>();
	}
	
	void showOrHide(GameObject go){//show或hide聊天频道
		if(FuBenUtil.isCrossServer)	return;
		content.SetActive(!content.activeSelf);
		
		// While open, the collider grows to 1280 by 1000 so clicks across that wider area reach
		// showOrHide; when closed it shrinks back to the 80 by 50 toggle area.
		bc.size = content.activeSelf ? new Vector3(1280,1000) : new Vector3(80,50);
	}
	
	void channelChange(GameObject go){
		ChatUtil.isHorn = int.Parse(go.name) == 0 ;
		
		currSelectIndex = int.Parse(go.name) ;
		chatWindow.OpenOtherChatWindow(chIndexs[int.Parse(go.name)]);
		showOrHide(go);
	}
	
	void OnDisable(){
		if(content.gameObject.activeSelf)	showOrHide(null);
		
	}
}
