/*
 * Shows a one-item reward popup for the money cat. getInstance creates the window lazily on a new
 * GameObject, and showWindow records the reward count and shows it. OnStart builds the background,
 * the claim button and a single-cell list. Claiming notifies MoneyCatInitTweenNum and closes the
 * window.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MoneyCatAwardWindow:Window
{
	public static MoneyCatAwardWindow instance;
	
	private UIAtlasSimpleBg awardBg;
	
	private Button btnDrawAward;
	
	private DragList finalAwards;
	
	private int count;
	
	protected override void OnStart ()
	{
		initUI();
		setSize(978,510);
		base.bg.gameObject.SetActive(false);
	}
	
	private void initUI()
	{
		base.closeBtn.gameObject.SetActive(false);
		base.bg.depth = -2;
		
		awardBg = UICreate.createUIAtlasSimpleBg(imageContain,UrlManager.ModuleAtlasPath("moneyCat","getBg","uiatlas"),500,-75f-230.0f,1,1);
		awardBg.name = "awardBg";
		
		btnDrawAward = UICreate.createButton(content,LanUtil.getValue(11),0,0,125,60,24);
		btnDrawAward.name = "btnDrawAward";
		btnDrawAward.FontSize = 22;
		btnDrawAward.gameObject.transform.localPosition = new Vector3(500,-480);
		btnDrawAward.onClick = onBtnClick;
		btnDrawAward.setDepth(2);
		
		finalAwards = new DragList(base.gameObject,new Vector4(200,0,410,84),DragList.Vertical,"dragList");
		finalAwards.setCell<SpanRankListItem>(90,90,1,1,38,0);
		finalAwards.setLocation(470,-337,0);
		finalAwards.isHorizontalPage = false;
		finalAwards.setBarVisible(false);
		finalAwards.depth = PopupUtil.getNewDepth();
		finalAwards.autoShowAndHideEffect(50,40);
		// Fills the list from count, so showWindow must have set count before initUI runs.
		setData(count);
	}
	
	private void onBtnClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("MoneyCatInitTweenNum");
		// Claiming only sends MoneyCatInitTweenNum and closes the window; no request is sent from
		// here.
		destroy();
	}
	
	internal void setData(int count)
	{
		// The only reward is item 205910005, packed through MoreUtil, with count as its amount.
		List<object> tool_list = new List<object>();
		ToolVO tool = new ToolVO();
		tool.id = "205910005";
		tool =  MoreUtil.PackVo(tool.id);
		tool.index = tool.index;
		tool.counts = count;
		tool.bind = tool.bind;
		tool_list.Add(tool);
		finalAwards.setListData(tool_list);
	}
	
	public static MoneyCatAwardWindow getInstance()
	{
		if(instance == null){
			GameObject go = new GameObject();
			instance = go.AddComponent<MoneyCatAwardWindow>();
			go.name = "MoneyCatAwardWindow";
		}
		return instance;
	}
	
	public void showWindow(int _count)
	{
		count = _count;
		show();
	}
	
	public override void destroy ()
	{
		base.destroy ();
		// Cleans the atlas background after the base teardown and nulls it, so a repeat call skips
		// it.
		if(awardBg != null){
			awardBg.Clean();
			awardBg = null;
		}
	}
}
