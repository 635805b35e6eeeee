/*
 * Builds one selectable mount card from a ProtoAIllusion record and keeps its name, countdown
 * text, icon and expired badge in step with that record. setData must run before Start, since
 * Start reads the stored record and the prepared time text to build the widgets; later setData
 * calls update those widgets directly. One select frame is shared by every card through a static
 * field and is re-parented to whichever card was clicked last. Clicking a card sends
 * "LookMountIllusionInfo" with the mount id to the facade.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using AssemblyCSharp;

public class MountIllusionItem : MonoBehaviour {

	private UILabel lblMountName;

	private UILabel lblLeftTime;

	private UIAtlasSimpleBg headIcon;

	private UIAtlasSimpleBg overdue;

	private Proto.ProtoAIllusion data;

	/// <summary>
	/// Static, so all cards share a single highlight; moving it to a new card takes it off the old
	/// one.
	/// </summary>
	private static UISprite selectFrame;

	private String timeStr = "";

	bool isFirstSetData = true;

	void Start () {
		lblMountName = UICreate.createLabel(gameObject,JsonUtil.getString(MountEvolutionConfig.getConfig(),data.id + ".name"),0,0,100,30,20);
		lblMountName.effectStyle = UILabel.Effect.None;
		lblMountName.depth = 2;
		lblMountName.name = "lblMountName";
		lblMountName.pivot = UIWidget.Pivot.Center;
		lblMountName.transform.localPosition = new Vector3(2,72);
		
		lblLeftTime = UICreate.createLabel(gameObject,timeStr,0,0,100,30,20);
		lblLeftTime.effectStyle = UILabel.Effect.None;
		lblLeftTime.pivot = UIWidget.Pivot.Center;
		lblLeftTime.overflowMethod = UILabel.Overflow.ClampContent;
		lblLeftTime.SetDimensions(118,48);
		lblLeftTime.transform.localPosition = new Vector3(2,-61);
		lblLeftTime.depth = 2;
		lblLeftTime.name = "lblLeftTime";
		
		
		UISprite panel = UICreate.createUISprite(gameObject,"defaultBaseboard3",0,0);
		panel.SetDimensions(140,190);
		panel.depth = 1;
		
		UISprite mountIcon = UICreate.createUISprite(gameObject,"single_grid",0,13);
		mountIcon.depth = 2;
		
		// Locked mounts load the "_gray" version of the icon from the same atlas module.
		string mountName = UrlManager.ModuleAtlasPath("mountIllusion", data.id + (data.unlock ? "" : "_gray"), "uiatlas");
		headIcon = UICreate.createUIAtlasSimpleBg(mountIcon.gameObject, mountName);
		headIcon.depth = 3;

		overdue = UICreate.createUIAtlasSimpleBg(mountIcon.gameObject,UrlManager.ModuleAtlasPath("mountIllusion","overdue","uiatlas"));
		overdue.depth = 4;

		// The expired badge shows only for an unlocked timed mount (type 1) whose remaining
		// seconds reached zero.
		overdue.gameObject.SetActive(data.unlock && data.last_sec == 0 && data.type == 1);
		
		BoxCollider borderCollider = gameObject.AddComponent<BoxCollider>();
		borderCollider.size = new Vector3(146,195);
		
		UIEventListener.Get(gameObject).onClick = onAllClick;
	}

	void onAllClick(GameObject go){
		// The first click only creates the frame; the info notification is sent for a user click or
		// once a frame already exists, so the very first automatic selection does not load a model.
		if(selectFrame != null || go != null) AppFacade.getInstance().SendNotification("LookMountIllusionInfo", data.id);
		if(selectFrame == null){
			selectFrame = UICreate.createUISprite(gameObject,"cellSelect",0,0);
			selectFrame.SetDimensions(150,200);
			selectFrame.depth = 3;
		}
		// Re-parenting the shared frame removes it from the previously selected card.
		selectFrame.transform.parent = transform;
		selectFrame.transform.localPosition = Vector3.zero;
	}

	public void setData(Proto.ProtoAIllusion data){
		this.data = data;
		// Remaining seconds split into days, hours and minutes; for example, 90061 gives
		// 90061/86400 = 1 day, (90061/3600)%24 = 1 hour and (90061/60)%60 = 1 minute.
		if(data.last_sec != 0 && data.type == 1 && data.unlock){
			int days = data.last_sec/60/60/24;  
			int hours = (data.last_sec/60/60)%24;
			int minutes = (data.last_sec/60)%60;
			timeStr = String.Format(LanUtil.getValue(110752),days,hours,minutes);

			timeStr = "[00ff00]" + timeStr + "[-]";
		}else if(data.type == 0 && data.unlock){
			timeStr = "[ff8844]" + LanUtil.getValue(101006) + "[-]";
		}else if(!data.unlock){
			timeStr = LanUtil.getValue(110766);
		}else if(data.last_sec == 0){
			timeStr = "";
		}

		// The widgets exist only after Start; before that, the values are kept for Start to use.
		if(overdue != null){
			overdue.gameObject.SetActive(data.unlock && data.last_sec == 0 && data.type == 1);
			lblLeftTime.text = timeStr;
			lblMountName.text = JsonUtil.getString(MountEvolutionConfig.getConfig(),data.id + ".name");
			headIcon.Url = UrlManager.ModuleAtlasPath("mountIllusion", data.id + (data.unlock ? "" : "_gray"), "uiatlas");
		}

		// Auto-select runs once per card, for the equipped mount or, when nothing is equipped, for
		// the shown mount if no frame exists yet.
		if(isFirstSetData && (data.id == MountIllusionWindow.currEquipId || (MountIllusionWindow.currEquipId == 0 &&
			MountIllusionWindow.currShowId == data.id && selectFrame == null))){
			onAllClick(null);
			isFirstSetData = false;
		}
	}

	void OnDestroy(){
		if(headIcon != null){
			headIcon.Clean();
			headIcon = null;
		}

		if(overdue != null){
			overdue.Clean();
			overdue = null;
		}
	}
}
