/*
 * Builds the title tab: a horizontal drag list of TitleListItem cells, with description, output
 * and tip labels beside it. The labels and the countdown state are static, so setTitleInfo and
 * setTimeLabel work without an instance. setTitleInfo shows a title's description and, when its
 * remaining time is positive, registers setTimeLabel with FrameTimerManager. That timer decrements
 * a shared counter and rewrites the label until the counter reaches zero. init requests data with
 * sGetTitleInfo, and setListData fills the list only while it is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class TitlePanel : MonoBehaviour,ITabbed
{
	private UISprite titleDescBg1;
	private UISprite titleDescBg2;
	private UILabel titleDesc1;
	private UILabel titleDesc2;
	
	private UISprite titleBg;
	private DragList dragList;

	public static UILabel titleDesc;
	public static UILabel titleOutput;

	public static UILabel titleTips;

	public static TitlePanel instance = null;

	public static int time;
	public static string desc;

	public void Start()
	{
		instance = this;
		createChildren ();
	}
	public static TitlePanel getInstance()
	{
		if(instance == null)
		{
			instance = new TitlePanel();
		}

		return instance;
	}
	public static void setTitleInfo(TitleVo vo)
	{
		// Does nothing until createChildren has built titleDesc.
		if(titleDesc != null)
		{
			titleDesc.text = vo.desc;

			desc = vo.desc;
			time = vo.serverLeftTime;
			// With serverLeftTime 3, the label shows 3 now and time is left at 2. The first tick
			// shows 2. The second tick shows 1, and because time is now 0, it removes the timer
			// and restores the plain description in the same call.
			if(vo.serverLeftTime > 0)
			{

				titleDesc.text = desc+"\n"+string.Format(LanUtil.getValue(101001),TimeTransform.getInstance().transSeconds1(time,true));
				time --;
			
			
				// Any timer already on setTimeLabel is removed first, so only one countdown runs.
				FrameTimerManager.getInstance().remove(setTimeLabel);
				FrameTimerManager.getInstance().add(FrameTimer.DEFAULT_FRAME_RATE, 0, setTimeLabel);
			}
			titleOutput.text = vo.output;
		}
	}
	/// <summary>
	/// Each call counts the static time down by one; desc and time must already have been set by
	/// setTitleInfo.
	/// </summary>
	public static void setTimeLabel()
	{
		if(time > 0) 
		{
			titleDesc.text = desc+"\n"+string.Format(LanUtil.getValue(101001),TimeTransform.getInstance().transSeconds1(time,true));
			time --;
		}
		// This check comes after the decrement, so the tick that reaches zero also stops the
		// timer.
		if(time == 0)
		{
			FrameTimerManager.getInstance().remove(setTimeLabel);
			titleDesc.text = desc;
		}
	}
	public virtual void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;
		GameObject uiContainer = UICreate.createGameObject (gameObject,-3.0f,-4.0f);

		// titleBg is reassigned for the second header below, so the field keeps only the last
		// sprite.
		titleBg = UICreate.createUISprite (uiContainer,"titleBg1",415.0f,-31.0f);
		titleBg.SetDimensions(225,35);
		titleBg.name = "titleBg1";
		titleBg.depth = 1;
		titleDesc1 = UICreate.createLabel (uiContainer,LanUtil.getValue(100920),375,-31);
		titleDesc1.name = "titleDesc1";
		titleDesc1.depth = 2;

		titleBg= UICreate.createUISprite (uiContainer,"titleBg1",415.0f,-272.0f);
		titleBg.SetDimensions(225,35);
		titleBg.name = "titleBg7";
		titleBg.depth = 1;
		titleDesc2 = UICreate.createLabel (uiContainer,LanUtil.getValue(100921),375,-272);
		titleDesc2.name = "titleDesc2";
		titleDesc2.depth = 2;

		titleDescBg1 = UICreate.createUISprite (uiContainer,"defaultBaseboard6",415.0f,-128.0f);
		titleDescBg1.SetDimensions(230,234);
		titleDescBg1.name = "titleDescBg1";
		titleDescBg1.depth = 0;

		titleDescBg2 = UICreate.createUISprite (uiContainer,"defaultBaseboard6",415.0f,-325.0f);
		titleDescBg2.SetDimensions(230,144);
		titleDescBg2.name = "titleDescBg2";
		titleDescBg2.depth = 0;

		if(dragList == null)
		{
			dragList = new DragList (uiContainer,new Vector4(120,-185,300,390),DragList.Horizontal,"dragList");
			dragList.setCell<TitleListItem>(98,284,1,1,121,-38);
			dragList.setLocation(27,-22);
			dragList.setBarVisible(false);
			dragList.isHorizontalPage = false;
			dragList.depth = FashionUtil.depth;
		}
		// The static labels are created only while null, so a later panel reuses the existing
		// ones.
		if(titleDesc == null)
		{
			titleDesc = UICreate.createLabel (uiContainer,"");
			titleDesc.pivot = UIWidget.Pivot.TopLeft;
			titleDesc.SetDimensions(230,200);
			titleDesc.name = "titleDesc";
			titleDesc.spacingY = 4;
			titleDesc.effectStyle = UILabel.Effect.None;
			titleDesc.transform.localPosition = new Vector3 (304,-50);
			titleDesc.overflowMethod = UILabel.Overflow.ClampContent;
		}
		if(titleOutput == null)
		{
			titleOutput = UICreate.createLabel (uiContainer,"");
			titleOutput.pivot = UIWidget.Pivot.TopLeft;
			titleOutput.SetDimensions(230,90);
			titleOutput.name = "titleOutput";
			titleOutput.spacingY = 4;
			titleOutput.effectStyle = UILabel.Effect.None;
			titleOutput.transform.localPosition = new Vector3 (304,-300);
			titleOutput.overflowMethod = UILabel.Overflow.ClampContent;
		}
		if(titleTips == null)
		{
			titleTips = UICreate.createLabel (uiContainer,LanUtil.getValue(101031));
			titleTips.pivot = UIWidget.Pivot.TopLeft;
			titleTips.SetDimensions(230,30);
			titleTips.name = "TitleTips";
			titleTips.effectStyle = UILabel.Effect.None;
			titleTips.transform.localPosition = new Vector3 (304,-222);
			titleTips.overflowMethod = UILabel.Overflow.ClampContent;
		}

	}
	public void setListData(List<object> arr)
	{
		// Only an empty list is filled; calls made while items exist are ignored.
		if(dragList.list.items.Count == 0)
		dragList.setListData (arr);
	}
	public void init()
	{
		AppFacade.getInstance().SendNotification ("sGetTitleInfo");
	}
	
	public void dispose()
	{
		if(dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		// Also removes the resource at the title uiatlas path from LoadManager.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("title","uiatlas"));
	}
	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue(101004);
	}
	public string getEnglishTitle()
	{
		return "Title";
	}
	/// <summary>
	/// Resets is_current on each cell's title and unchecks each cell; cells with a null titleVo are
	/// only unchecked.
	/// </summary>
	public void clearCheckStatus()
	{
		int len = dragList.list.cellList.Count;
		TitleListItem cell = null;
		List<object> newData = new List<object>();
		for(int i = 0;i<len;i++)
		{
			cell = dragList.list.cellList[i] as TitleListItem;
			if(cell.titleVo != null) cell.titleVo.is_current = 0;
			cell.checkBox.Selected = false;
			newData.Add(cell);
		}
		setListData(newData);
	}
}
