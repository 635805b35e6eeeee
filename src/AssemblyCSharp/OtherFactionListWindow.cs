/*
 * Shows a singleton, paged window of factions inside a drag list, with the player's own faction
 * rank and a button back to the faction module. OnStart builds the backgrounds and controls, hides
 * the hall salary display, sends the first page request and schedules refreshCallBack half a
 * second later. reqData sends the current page index on each request, and destroy undoes the setup
 * by showing the salary again, disposing the list and clearing the singleton so the next
 * getInstance builds a fresh window.
 */
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
public class OtherFactionListWindow:FactionListBase
{
		private  Button myBtn;
		private  UILabel myFactionRankTxt;
		private  UILabel myFactionRankTip;

		private UILabel titleLabel1;

		private static OtherFactionListWindow instance;
		private UISprite bg;
		private UISprite titleBg;
		public OtherFactionListWindow()
		{ 
			
		} 
		/// <summary>
		/// Creates the hosting GameObject only on first use; it is placed at z -5 so the window
		/// sits in front of content at z 0.
		/// </summary>
		public static OtherFactionListWindow getInstance()
		{
			if(instance == null)
			{
				GameObject windowObject = new GameObject();
				instance = windowObject.AddComponent<OtherFactionListWindow>();
				windowObject.name = "OtherFactionListWindow";
				windowObject.transform.localPosition = new Vector3(0,0,-5);
			}
			return instance;
		}
	public override void reqData ()
	{
		// The payload is positional: index 0 is the page index and index 1 is a checkbox flag that
		// this window always sends as 0.
		int pageId = currentPageIndex;
		int checkbox = 0;
		List<int> arr = new List<int>();
		arr.Add(pageId);
		arr.Add(checkbox);
		AppFacade.getInstance().SendNotification("sFactionList",arr);
	}
	protected override void OnStart ()
	{
		base.OnStart ();
		dragList.setCell<OtherFactionListItem>(45, 890, 1, 1, 445);
		dragList.setBarLocation (923, -321, -1);

		 // The field is reused, so after the next assignment it refers to the inner 902 by 375
		 // board; the outer 930 by 480 board stays under imageContain, and titleBg hangs 208 units
		 // above the inner board's centre.
		 bg = UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard10",501,-330,null,null);
		bg.SetDimensions(930,480);

		 bg = UICreate.createUISprite(gameObject,"defaultBaseboard6",501,-322,null,null);
		bg.SetDimensions(902,375);
		bg.depth = NGUITools.CalculateNextDepth(gameObject);

		 titleBg = UICreate.createUISprite(bg.gameObject,"titleBg1",0,208,null,null);
		titleBg.SetDimensions(902,30);
		titleBg.depth = NGUITools.CalculateNextDepth(gameObject);
			


	
		// Each control below is built only while its field is null, so calling OnStart again on
		// the same instance does not duplicate them.
		if(myBtn == null)
		{
			myBtn = UICreate.createButton(gameObject,"button",0,0,125,60,24);
			myBtn.setText(LanUtil.getValue("100639"));
			myBtn.setLocation(900,-540,0);
			myBtn.name = "myBtn";
			myBtn.setSize(105,52);
			myBtn.onClick = this.onMyBtnClick;
			myBtn.setDepth(2);
		}
		if(myFactionRankTip == null)
		{
			myFactionRankTip = UICreate.createYellowLabel(gameObject,"label",0, 0, 100, 30,20);
			myFactionRankTip.fontSize = 22;
			myFactionRankTip.depth = NGUITools.CalculateNextDepth(gameObject);
			myFactionRankTip.name = "myFactionRankTip";
			myFactionRankTip.transform.localPosition = new Vector3(50,-543,0);
			myFactionRankTip.text = LanUtil.getValue("100640");
			myFactionRankTip.SetDimensions (200,30);
		}
		if(myFactionRankTxt == null)
		{
			myFactionRankTxt = UICreate.createYellowLabel(gameObject,"",200,-543, 100, 30,20);
			myFactionRankTxt.fontSize = 22;
			myFactionRankTxt.depth = NGUITools.CalculateNextDepth(gameObject);
			myFactionRankTxt.name = "myFactionRankTxt";
			// The rank is read once when the label is created; nothing in this class updates it
			// afterwards.
			myFactionRankTxt.text = PlayerData.getInstance().data.factionVo.rank.ToString();
		}
		if(titleLabel1 == null)
		{
			titleLabel1 = UICreate.createLabel(gameObject,"",0, 0, 100, 30,20);
			titleLabel1.depth = NGUITools.CalculateNextDepth(gameObject);
			titleLabel1.name = "Titlelabel";
			titleLabel1.transform.localPosition = new Vector3(130,-115,0);
			titleLabel1.text = LanUtil.getValue("100683");
			titleLabel1.color = Color.white;
			LanUtil.ChangeToLabel(titleLabel1,gameObject);
		}

		if(HallPanel.instance!=null)HallPanel.instance.ShowSalary(false);
		reqData();

		// Invoke looks the method up by name at run time, so renaming refreshCallBack breaks this
		// call without any compile error.
		Invoke("refreshCallBack",0.5f);
		
	}
	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		base.closeBg.gameObject.SetActive(true);
		base.pTitleLable.text = "其他盟会";
	}
	private void onMyBtnClick(GameObject btn)
	{
		// The window is torn down before the faction module is asked to open, so the two windows
		// are never shown together.
		dispose();

		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("faction",0,ModuleParam.ACTION_OPEN,null));
	}
		public override void destroy ()
		{
			if(HallPanel.instance!=null)HallPanel.instance.ShowSalary(true);
			dragList.dispose();
			dragList = null;
			// Clearing the static reference is what lets getInstance build a new window after this
			// one is destroyed.
			instance = null;
			LoadManager.UnloadUnusedAssets();
			
			base.destroy ();
		}
}
}
