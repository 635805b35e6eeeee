/*
 * Panel that shows the member list page by page. init builds the title and the DragList once, then
 * requests page 1 through "sMemberManager" and hides the faction menu. Each reply goes to setData,
 * which reads list, pageNow and totalPages, replacing the list on page 1 and appending to it
 * otherwise. Scrolling to the end triggers callBack, which requests the following page until
 * totalPages is passed. On page 1 the scroll view is sprung back to the origin.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

/**
 * 成员管理面板
 */
public class MemberManagerPanel : FactionBasePanel
{
	public DragList dragList;

	/// <summary>
	/// 1-based page last received or requested; setData overwrites it with the reply's pageNow.
	/// </summary>
	private int currentPage = 1;

	private int totalPages;

	private UILabel titleLabel;

	private UISprite titleBg;

	private UISprite allBg;

	public MemberManagerPanel ()
	{
	}

	protected override void createChildren ()
	{
		base.createChildren ();
	}

	private void initUI ()
	{

		// The isInitOver guard makes repeated init calls reuse the built widgets instead of adding
		// another set.
		if (isInitOver)
			return;
		isInitOver = true;
		titleBg = UICreate.createUISprite(base.gameObject,"titleBg1",335,-27);
		titleBg.SetDimensions(672,30);
		titleBg.depth = NGUITools.CalculateNextDepth( gameObject )+1;

		allBg = UICreate.createUISprite(base.gameObject,"defaultBaseboard6",335,-236);
		allBg.SetDimensions(665,374);
		allBg.depth = NGUITools.CalculateNextDepth( gameObject );


		if (titleLabel == null) {
			titleLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
			titleLabel.depth = NGUITools.CalculateNextDepth( gameObject );
			titleLabel.name = "Titlelabel";
			titleLabel.transform.localPosition = new Vector3 (62, -29, 0);
			titleLabel.text = LanUtil.getValue (100714);
			titleLabel.color = Color.white;
			titleLabel.effectStyle = UILabel.Effect.None;
			LanUtil.ChangeToLabel(titleLabel,base.gameObject);
		}
		
		if (dragList == null) {
			dragList = new DragList (base.gameObject, new Vector4 (210, -169, 668, 370), DragList.Horizontal, "dragList");
			dragList.setCell<MemberManListItem> (36, 668, 1, 1);
			dragList.setLocation (121, -68);
			dragList.setBarLocation (665, -232);
			dragList.setAutoRefreshPos (195, -375);
			dragList.isNeedToLoadNextData = true;
			// When the list is scrolled to its end, the DragList calls callBack to fetch the next
			// page.
			dragList.autoRefreshNextPageCallBack = callBack;
			dragList.depth = FactionUtil.dragListDepth + 1;
			dragList.onComplete = OnComplete;
		}
	}

	private void OnComplete (GameObject go)
	{
		// Only on the first page is the scroll panel sprung back to the origin, so appended pages
		// leave the view where it was.
		if (currentPage == 1)
			SpringPanel.Begin (dragList.myDragScrollList.gameObject, new Vector3 (0, 0, 0), 15);
	}

	private void callBack ()
	{
		// The page is incremented before the range check. At page 10 of 10 it becomes 11, the
		// alert shows and nothing is sent. It stays past the end, so each further scroll alerts
		// again until setData resets it.
		currentPage ++ ;
		if (currentPage > totalPages) {
			OperateAlert.getInstance().show(LanUtil.getValue(100715));
			return ;
		}
		AppFacade.getInstance ().SendNotification ("sMemberManager", currentPage);
	}

	public void DelaySetDraglistPostion ()
	{
		if (currentPage == 1)
			SpringPanel.Begin (dragList.myDragScrollList.gameObject, new Vector3 (0, 0, 0), 15);
	}

	public void  setData (Hashtable result)
	{
		// Data that arrives before init has built the list is dropped.
		if (dragList == null)
			return;
		
		List<object> list = result["list"] as List<object>;
		// These are unboxing casts: pageNow and totalPages must be stored as int, or an
		// InvalidCastException is thrown.
		currentPage = (int)result ["pageNow"];
		totalPages = (int)result ["totalPages"];
		// Page 1 replaces the list contents; later pages are appended.
		if (currentPage == 1) {
			dragList.setListData (list);
		} else {
			dragList.addNewData (list);
		}
		dragList.refresh ();
	}

	/// <summary>
	/// Feeds six locally built entries through setData as page 1 of 10.
	/// </summary>
	public void test ()
	{


		List<object> list = new List<object>();
		for(int i=0;i<6;i++){
			MemberItemVO vo = new MemberItemVO();
			vo.id=i;
			vo.name = "asfasdf";
			vo.post = 1;
			vo.lv = 100;
			vo.fighting = 9999999;
			vo.currentDonate = 1000;
			vo.totalDonate = 100000;
			vo.leftTime = i>10?0:2000;
			list.Add(vo);
		}

		Hashtable result = new Hashtable ();
		result ["pageNow"] = 1;
		result ["totalPages"] = 10;
		result ["list"] = list;

		setData (result);

	}

	public override void init ()
	{
		initUI ();
		AppFacade.getInstance ().SendNotification ("sMemberManager",1);
		AppFacade.getInstance ().SendNotification ("rHideFactionMenu");
	}
	
	public override void dispose ()
	{
		
	}

	public  bool isCreated ()
	{
		return true;
	}

	public  override string getTitle ()
	{		
		return LanUtil.getValue ("100718");
	}

	public  override string getEnglishTitle ()
	{
		return "MemberManagerPanel";
	}

	public  override void clean ()
	{
		if (dragList != null) {
			dragList.dispose ();
			dragList = null;
		}
		UIPool.retrunUILabel (titleLabel);
		UIPool.retrunUISprite (titleBg);
	}

}
