/*
 * Builds a 570 by 370 window with backgrounds, a label and four shortcut buttons, all routed to
 * one click handler. Each button either closes the window and opens its target, or shows an alert
 * when that target is not available. destroy releases the widgets and the task atlas resource.
 */
using UnityEngine;
using AssemblyCSharp;

public class TaskDoneTip : Window
{
	private UISprite topBg;
	private UISprite headBg;
    private UIAtlasSimpleBg headImage;
    private UIAtlasSimpleBg allDoneBg;
    private UILabel tryLabel;
    CustomInlayButton cityBtn;
    CustomInlayButton funBtn;
    CustomInlayButton hookBtn;
    CustomInlayButton bossBtn;

	protected override void OnStart()
	{	
		setSize(570, 370);
		gameObject.name = "AllTaskDone";
		
		
		topBg 	= UICreate.createUISprite (content, "defaultBaseboard2", 287, -75, null, null);	
		// Depths stack the layers: topBg at 0, headBg and allDoneBg at 1, headImage and the
		// buttons at 2.
		topBg.depth = 0;
		topBg.SetDimensions (525, 213);
		topBg.name = "topBg";
		
		headBg 	= UICreate.createUISprite (content, "defaultBaseboard2", 137, -75, null, null);	
		headBg.depth = 1;
		headBg.SetDimensions (210, 200);
		headBg.name = "headBg";
		
        headImage = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("task", "headImage", "uiatlas"),
            137f, -75, 200, 190);
        headImage.depth = 2;
        allDoneBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("task", "allDone", "uiatlas"),
            390f, -70, 304, 182);
        allDoneBg.name = "allDoneBg";
		allDoneBg.depth = 1;
		
		tryLabel = UICreate.createBlackLabel(content, LanUtil.getValue(100133), 210, -198, 100, 30, 20);
		tryLabel.fontSize = 20;
		tryLabel.name = "teyLabel";
		
		//所有功能	
		cityBtn = UICreate.createCustomInlayButton (content, "cityBtn", "city", "city", "",485, -255, new UIEventListener.VoidDelegate(OnBtnClick), "task", true);
		cityBtn.setDepth(2);
		cityBtn.setSize (100, 82);
		funBtn = UICreate.createCustomInlayButton (content, "funBtn", "fun", "fun","",225, -255, new UIEventListener.VoidDelegate(OnBtnClick), "task", true);
		funBtn.setDepth(2);
		funBtn.setSize (100, 82);
        hookBtn = UICreate.createCustomInlayButton(content, "hookBtn", "hook", "hook", "", 355, -255, new UIEventListener.VoidDelegate(OnBtnClick), "task", true);
        hookBtn.setDepth(2);
        hookBtn.setSize(100, 82);
		bossBtn = UICreate.createCustomInlayButton (content, "bossBtn", "boss", "boss","",95, -255, new UIEventListener.VoidDelegate(OnBtnClick), "task", true);
		bossBtn.setDepth(2);
		bossBtn.setSize (100, 82);
	}
	
	/// <summary>
	/// Cases match the strings passed as the second argument when the buttons are created; a click
	/// on anything else does nothing.
	/// </summary>
	private void OnBtnClick(GameObject go) {
		string name = go.name;
		switch (name) {
			case "cityBtn": {
				// Going to the main city is refused with an alert when the player is already
				// there.
				if(!FuBenUtil.isMainCity()){
				destroy();
				PackUtil.EnterMainCity();
				}else{
					OperateAlert.getInstance().show(LanUtil.getValue(100134));
				}
				break;
			}
			case "funBtn": {
					// The window is destroyed before the menuOpen notification is sent; the
					// notification carries the window name, index 0 and ACTION_AUTO.
					if(MainWinUtil.IsOpenedFunction("DailyTaskWindow")) {
						destroy();
						 AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("DailyTaskWindow",0,ModuleParam.ACTION_AUTO));
					}else{
						OperateAlert.getInstance().show(LanUtil.getValue(102133));
					}
				break;
			}
			case "hookBtn": {
					// Same pattern as funBtn, with its own function name and alert text.
					if(MainWinUtil.IsOpenedFunction("greenFieldWindow")) {
						destroy();
						 AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("greenFieldWindow",0,ModuleParam.ACTION_AUTO));
					}else{
						OperateAlert.getInstance().show(LanUtil.getValue(102134));
					}
				break;
			}
			case "bossBtn": {
					if(MainWinUtil.IsOpenedFunction("shuShan")) {
						destroy();
						 AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("shuShan",0,ModuleParam.ACTION_AUTO));
					}else{
						OperateAlert.getInstance().show(LanUtil.getValue(102135));
					}
				break;
			}
		}
	}
	
	/// <summary>
	/// Runs base cleanup first, then clears the label text, cleans both atlas backgrounds, disposes
	/// the buttons and drops each reference, so later calls skip these steps.
	/// </summary>
	public override void destroy() {
		base.destroy();
		if (topBg != null) topBg = null;
		if (headBg != null) headBg = null;
		if (tryLabel != null) {
		    tryLabel.text = "";
		    tryLabel = null;
		}
		if (headImage != null) {
		    headImage.Clean();
		    headImage = null;
		}
		if (allDoneBg != null) {
		    allDoneBg.Clean();
		    allDoneBg = null;
		}
		if(cityBtn != null){
			cityBtn.dispose();
			cityBtn = null;
		}
		
		if(funBtn != null){
			funBtn.dispose();
			funBtn = null;
		}
        if (hookBtn != null)
        {
            hookBtn.dispose();
            hookBtn = null;
        }
        if (bossBtn != null)
        {
            bossBtn.dispose();
            bossBtn = null;
        }
		// Asks LoadManager to remove the task uiatlas resource.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("task","uiatlas"));
	}
}
