/*
 * Renders one trial-task card: createChildren builds the fixed layout once, and setData fills it
 * from a Proto.ProtoTrialTask. setData looks up the task's trial level and description in the
 * "trial" config and shows the button set that matches the task's status. Button clicks in onExe
 * send a notification chosen by the clicked object's name, then start a repeating check that polls
 * TaskControl until that task's state differs from the status this cell holds. At that point check
 * asks for fresh trial info and stops polling. The description label doubles as a click target
 * that sends the player along a fixed auto-route.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class ChooseTaskCell : ListCell
{
	
	/// <summary>
	/// Level badge; its sprite name is kept as "lvl" plus the trial level, so setData can tell when
	/// the level has changed.
	/// </summary>
	UIAtlasSimpleBg type;
	UILabel lblDesc;
	
	UISprite bg;
	ToolImage award;
	UILabel lblExp;
	UILabel lblCopper;
	Button btnFinish;
	Button btnAbandon;
	Button btnAccept;
	Button btnSubmit;
	SimpleBg bossBg;
	
	/// <summary>
	/// Trial level read from config in setData; it also indexes the fast-finish cost table in
	/// onExe, so it must be set before a fast-finish click.
	/// </summary>
	int trialLvl;

	protected override void createChildren()
	{
		UICreate.createUISprite(base.gameObject, "defaultBaseboard3", 0, 0, null, null).SetDimensions(285,350);
		UICreate.createUISprite(base.gameObject, "titleBg1", 0, 140, null, null).SetDimensions(211,32);
		UICreate.createUISprite(base.gameObject, "money_1", 41, - 96, null, null);
		
		UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("loopTask","bg2","uiatlas"), 23, 140).depth = 1;
		UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("loopTask","exp","uiatlas"), - 100, - 96).depth = 1;
		
		UISprite spr = UICreate.createUISprite(base.gameObject, "cutoffRule", 0, - 80, null, null);
		spr.depth = 1;
		spr.SetDimensions(266,2);
		
		// The atlas name is this object's name with "cell" replaced by "lvl", so an object named
		// cell2 loads the lvl2 atlas.
		type = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("loopTask",base.gameObject.name.Replace("cell","lvl"),"uiatlas"), - 50, 140, 35, 38);
		type.depth = 1;
		
		lblDesc = UICreate.createNormalLabel(base.gameObject, "", - 100, - 18, 210, 60);
		
		// The label gets no clicks of its own, so a box collider sized to the text area is added
		// for the click listener.
		BoxCollider bb = lblDesc.gameObject.AddComponent<BoxCollider>();
		bb.center = new Vector3(100, -25,0);
		bb.size = new Vector3(200,50,1);
		UIEventListener.Get(lblDesc.gameObject).onClick = onClick;

		UICreate.createYellowLabel(base.gameObject, LanUtil.getValue("100137"), - 121, - 68, 100, 30);
		
		lblExp = UICreate.createYellowLabel(base.gameObject, "", - 77, - 98, 100, 30);
		lblCopper = UICreate.createYellowLabel1(base.gameObject, "", 57, - 98, 100, 30);

		// onExe switches on these object names, so renaming one breaks its action.
		btnFinish = UICreate.createButton(base.gameObject, LanUtil.getValue("100138"), - 81, - 138, 86, 39);
		btnFinish.styleName = "Button2";
		btnFinish.gameObject.name = "fastFinish";

		btnAbandon = UICreate.createButton(base.gameObject, LanUtil.getValue("100139"), 79, - 138, 86, 39);
		btnAbandon.styleName = "Button2";
		btnAbandon.gameObject.name = "abandon";

		btnFinish.onClick = onExe;
		btnAbandon.onClick = onExe;

		btnAccept = UICreate.createButton(base.gameObject, LanUtil.getValue("100140"), 0, - 138, 104, 55);
		btnAccept.gameObject.name = "accept";
		btnAccept.onClick = onExe;
		btnAccept.gameObject.SetActive(false);
		btnAccept.FontSize = 20;

		btnSubmit = UICreate.createButton(base.gameObject, LanUtil.getValue("100105"), 0, - 138, 125, 55);
		btnSubmit.gameObject.name = "finish";
		btnSubmit.onClick = onExe;
		btnSubmit.FontSize = 20;
		btnSubmit.gameObject.SetActive(false);

		// All four action buttons start hidden; setData shows the ones that fit the task status.
		btnAccept.gameObject.SetActive(false);
		btnFinish.gameObject.SetActive(false);
		btnAbandon.gameObject.SetActive(false);
	}
	
	protected override void setData(object obj)
	{
		Proto.ProtoTrialTask task = obj as Proto.ProtoTrialTask;
		
		object temp = ConfigManager.getInstance().getMiniJson("trial");
		
		trialLvl = JsonUtil.getInt(temp, task.task_id + ".trial_lvl");
		
		// The boss image is created on the first setData, because its path needs the trial level.
		if (bossBg == null) bossBg = UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("trial/boss_" + trialLvl + ".png"), 0, 56);
		
		// The sprite and boss image are reloaded only when the level differs from the one shown,
		// so refilling the cell with a same-level task skips the reload.
		if (type.spriteName != "lvl" + trialLvl)
		{
			type.spriteName = "lvl" + trialLvl;
			type.SetDimensions(35,38);
			bossBg.Url = UrlManager.GetImagesPath("trial/boss_" + trialLvl + ".png");
		}
		// The "$" placeholder in the configured text is replaced by final_value, and one colour
		// code is swapped for another.
		lblDesc.text = new TaskTrackVO(JsonUtil.getString(temp, task.task_id + ".after_accept.desc")).trackText.Replace("$", task.final_value.ToString()).Replace("61df29","279a38");
		lblExp.text = task.award_exp.ToString();
		// The copper shown is plain plus bound copper; 300 and 200 show 500.
		lblCopper.text = "[563311]" + (task.money.copper + task.money.bind_copper).ToString() + "[-]" ;

		// Status 2 shows Accept, 4 shows Submit, and 3 shows Fast finish together with Abandon;
		// any other status leaves all four hidden.
		btnAccept.gameObject.SetActive(task.status == 2);
		btnSubmit.gameObject.SetActive(task.status == 4);
		btnFinish.gameObject.SetActive(task.status == 3);
		btnAbandon.gameObject.SetActive(task.status == 3);
	}

	private void onClick(GameObject go)
	{
		WorldMapUtil.endPoint = new AutoRouteVO(){sceneId = 40103, thingId = 506003505, absolute = new Vector2(3582, 1630), action = RolePlayer.FIGHT};
		WorldMapUtil.moveTo(WorldMapUtil.endPoint);
	}
	
	private void onExe(GameObject go)
	{
		if (go.name == "fastFinish")
		{
			bool showMore = true;
			// The popup is skipped only when the "TrialTask" entry exists and is true; a missing
			// or false entry shows it.
			if (!NoMoreTipsWindow.tipsDic2.TryGetValue("TrialTask", out showMore) || !showMore)
			{
				NoMoreTipsWindow.boxShow = true;
				// The cost argument comes from the table indexed by trial level: level 1 gives 5,
				// 2 gives 7, 3 gives 10.
				NoMoreTipsWindow.showPopup("TrialTask", String.Format(LanUtil.getValue("100141"), new int[]{0,5,7,10}[trialLvl]), onConfirm, null, LanUtil.getValue("101300"), LanUtil.getValue("100142"));
			}else{
				onConfirm();
			}
		}
		
		if (go.name == "accept")
		{
			AppFacade.getInstance().SendNotification("sAcceptTask", (data as Proto.ProtoTrialTask).task_id);
		}
		
		if (go.name == "finish") AppFacade.getInstance().SendNotification("sDeliverTask", (data as Proto.ProtoTrialTask).task_id);
		if (go.name == "abandon") AppFacade.getInstance().SendNotification("sAbandonTask", (data as Proto.ProtoTrialTask).task_id);
		
		// Polling starts after every click, including a fast-finish click that only opened the
		// popup; the CancelInvoke in check stops all repeats at once.
		InvokeRepeating("check", 0.5f, 0.1f);
	}
	
	private void onConfirm()
	{
		AppFacade.getInstance().SendNotification("sFastFinish", (data as Proto.ProtoTrialTask).task_id);
	}
	
	/// <summary>
	/// Only the Accept button is affected; the window passes whether any attempts are left.
	/// </summary>
	public void setEnable(bool b)
	{
		if (btnAccept != null) btnAccept.enable = b;
	}
	
	void check()
	{
		Proto.ProtoTrialTask task = data as Proto.ProtoTrialTask;
		TaskVO vo = TaskControl.getInstance().getTaskVO(task.task_id);
		
		// Once the task is gone from TaskControl, or its state no longer equals the status this
		// cell was filled with, fresh info is requested and every repeating invoke on this
		// component is cancelled.
		if (vo == null || vo.state != task.status)
		{
			AppFacade.getInstance().SendNotification("sTrialTaskInfo");
			CancelInvoke();
		}
	}
	
}
