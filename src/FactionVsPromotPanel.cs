/*
 * Side panel for the promotion matches. It adds a top-right icon that opens the peakVS menu, shows
 * the scene name, the current round, the elimination status and a countdown, and offers a button
 * that opens the player's record. A check repeated each second decrements left_tick and redraws
 * the time; setData may arrive before Start and is applied again there.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FactionVsPromotPanel : MonoBehaviour
{
	public static FactionVsPromotPanel instance;
	private UILabel lblName;
	private UILabel lblTips1;
	private UILabel lblTips2;
	private UILabel lblLeft;
	private UILabel lblExp;
	private UILabel lblAlert;
	private CustomInlayButton iconBtn;
	/// <summary>
	/// Latest status message; check decrements its left_tick in place.
	/// </summary>
	private Proto80101507 data;
	public FactionVsPromotPanel ()
	{
		instance=this;
	}

	void Start()
	{
		iconBtn=MainWinUtil.getInlayIcon(MainPanel.topRight,"100000045",
		                                 "icon_100000045","click_Mask","", 75, 75,-228,-50,true);
		iconBtn.depth=5;
		iconBtn.setText("晋级赛",true);
		iconBtn.onClick = open;
		UISprite bg=UICreate.createUISprite (gameObject, "task_bg",-6,48);
		bg.SetDimensions (200, 276, 1);
		bg.depth = -1;
		UICreate.createUISprite (gameObject, "titleBg5", -1, 158).SetDimensions(216,31);
		lblName = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot=UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3 (0, 158, 0);
		// The title is the current scene's name, looked up in the scene config by sceneId.
		lblName.text = JsonUtil.getString (ConfigManager.getInstance ().getMiniJson ("scene"),
		                                  PlayerData.getInstance().data.sceneId + ".name");
		lblTips1=UICreate.createNormalLabel (gameObject, "",-80,88,200,30,20);
		lblTips1.color=Color.green;
		lblTips2=UICreate.createNormalLabel (gameObject, "",-80,57,200,30,20);
		lblTips2.color=Color.yellow;
		
		lblLeft=UICreate.createNormalLabel (gameObject, "",-80,26,200,30,20);
		lblLeft.color=Color.red;
		
		bg=UICreate.createUISprite (gameObject, "chatInput",-12,-56,new UIEventListener.VoidDelegate(onRecord));
		bg.SetDimensions (100, 35);
		UICreate.createNormalLabel (bg.gameObject, "我的战绩",-40,9,100,30,20);
		
		// Applies data that came before the labels existed.
		if(data!=null)setData (data);
		InvokeRepeating ("check", 1, 1);
	}
	
	
	public void setData(Proto80101507 data)
	{
		this.data=data;
		// The labels exist only after Start, so earlier calls just store the data.
		if (lblTips1!= null) {
			// promot_turns and stop_turns fill the round text: 0 clears a line and 2 switches it
			// to the final-match wording.
			lblTips1.text=string.Format("正在进行{0}强比赛",data.promot_turns);
			lblTips2.text=string.Format("您的战队未进入{0}强",data.stop_turns);
			if(data.promot_turns==0)lblTips1.text="";
			if(data.stop_turns==0)lblTips2.text="";
			if(data.promot_turns==2)lblTips1.text="正在进行冠军赛";
			if(data.stop_turns==2)lblTips2.text="未能进入冠军赛";
		}
	}
	
	void check()
	{
		if (data != null) {
			// Counts down one per second locally between server updates and shows no less than 0.
			// is_start 1 selects the remaining-time text; any other value selects the next-match
			// countdown.
			data.left_tick--;
			if (data.is_start == 1)
				lblLeft.text = "剩余时间:" + TimeTransform.getInstance ().transSeconds5 (Mathf.Max(data.left_tick,0));
			else
				lblLeft.text = "下局比赛倒计时:" + TimeTransform.getInstance ().transSeconds5 (Mathf.Max(data.left_tick,0));
		}
		// The icon is shown only in scene 70201.
		iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId==70201);
	}
	
	void open(GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("peakVS"));
	}
	
	void onRecord(GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam("peakVsRecord"));
	}
	
	void OnDestroy()
	{
		// The icon lives under the main panel, not under this object, so it is hidden and
		// destroyed here.
		iconBtn.gameObject.SetActive(false);
		GameObject.Destroy(iconBtn.gameObject);
		instance = null;
	}
}
