/*
 * Confirmation strip near the bottom of the screen. Start closes other popups, edits a newbie
 * config entry and plays drama "0", then builds two clickable labels after a 0.2 s delay. Clicking
 * either label closes the npcTalk module and destroys the panel; the Yes label also opens
 * loopTaskWindow for players of level 32 or more. The static instance points at the live panel and
 * is cleared on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class LoopTaskConfirmPanel : MonoBehaviour
{

	public static LoopTaskConfirmPanel instance;

	private UILabel label1;
	private UILabel label2;

	void Start ()
	{
		PopupUtil.closeAllWin ();
		PopupUtil.z = 15;
		PopupUtil.openNum = 0;
		instance = this;
		
		// Writes npcId into the dictionary returned for newbie entry "0.0" before the drama plays.
		Dictionary<string, object> test = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("newbie"),"0.0") as Dictionary<string, object>;
		test["npcId"] = 801040012L;
		
		DramaPopup.play("0");
		DramaPopup.instance.onPlayEnd = onOver;
		
		
		Invoke("initUI", 0.2f);
	}
	
	void onOver(GameObject g)
	{
	}

	private void initUI()
	{
		// Depth 500 and a render queue starting at 4500 keep the strip drawn above ordinary UI.
		gameObject.AddComponent<UIPanel>().depth = 500;
		gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		gameObject.GetComponent<UIPanel>().startingRenderQueue = 4500;
		
		// Moves the strip toward the bottom edge: a screen height of 640 gives (-640 + 140) / 2 +
		// 35 = -215.
		transform.localPosition = new Vector3(0,(- GlobalVar.fullScreenHeight + 140) / 2 + 35,0);
		
		UICreate.createLabel(gameObject, LanUtil.getValue(110376), - 175, 0, 100, 30).fontSize = 20;
		
		label1 = UICreate.createLabel(gameObject, LanUtil.getValue(110377), - 115, - 60, 100, 30);
		label1.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		// onClick tells Yes from No by these object names.
		label1.name = "Yes";
		
		label2 = UICreate.createLabel(gameObject, LanUtil.getValue(110378), 52, - 60, 100, 30);
		label2.transform.localScale = new Vector3(1.1f, 1.1f, 1);
		label2.name = "No";
		
		BoxCollider bc = label1.gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(35,0,0);
		bc.size = new Vector3(85,50,0);
		UIEventListener.Get(label1.gameObject).onClick = onClick;
		
		bc = label2.gameObject.AddComponent<BoxCollider>();
		bc.center = new Vector3(45,0,0);
		bc.size = new Vector3(100,50,0);
		UIEventListener.Get(label2.gameObject).onClick = onClick;
	}
	
	private void onClick(GameObject g)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk",-1,ModuleParam.ACTION_CLOSE));
		
		if (g.name == "Yes")
			if (PlayerData.getInstance().data.lvl >= 32) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("loopTaskWindow"));
		
		Destroy(gameObject);
	}
	
	void OnDestroy()
	{
		instance = null;
	}
}
