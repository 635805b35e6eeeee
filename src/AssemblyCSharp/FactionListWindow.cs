/*
 * Extends the paged faction list with create and apply buttons and a checkbox that limits the list
 * to factions whose isApply is not 2. OnLaterStart registers FactionListMediaor, then requests a
 * page with "sFactionList" and the body [page, 0]. The reply reaches setData through the mediator.
 * While the checkbox is set, setData drops entries with isApply 2 before the base class loads
 * them. Toggling the checkbox rebuilds the rows from FactionUtil.oldFactionListAllData, removing
 * duplicates by rank. The apply button sends the indexes of every applicable row in one request.
 * FactionVo holds one faction's fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
public class FactionListWindow : FactionListBase
{
	/// <summary>
	/// Static flag that is set in OnStart and cleared in destroy, so other code can check whether
	/// the window is open.
	/// </summary>
	public static bool is_open = false;

	private Button createBtn;

	private Button applyBtn ;

	private CheckBox checkBox;
	public FactionListWindow ()
	{}
	public Button appB
	{
		get { return applyBtn != null ? applyBtn : null; }
	}
	public Button createB
	{
		get { return createBtn != null ? createBtn : null; }
	}
	public override void reqData ()
	{
		 // The request body is [current page, 0]. reqCanInData sends the same page with 1 as the
		 // second element instead.
		 int pageId = currentPageIndex;
		int checkbox = checkBox.Selected ? 1 : 0;
		List<int> arr = new List<int>();
			arr.Add(pageId);
			arr.Add(0);
		AppFacade.getInstance().SendNotification("sFactionList",arr);
	}
	private void reqCanInData()
	{
		int pageId = currentPageIndex;
		List<int> arr = new List<int>();
		arr.Add(pageId);
		arr.Add(1);
		AppFacade.getInstance().SendNotification("sFactionList",arr);
	}
	private UISprite titleBg;
	private UISprite bg;
	private UILabel titleLabel;
	protected override void OnStart()
	{
		// base.OnStart creates dragList, so the calls that follow reconfigure that list rather
		// than a new one.
		base.OnStart();
		is_open = true;
		name = "factionListWindow";
		dragList.clipRange = new Vector4(335, -150, 886, 352);
		dragList.setCell<FactionListItem>(56, 785, 1, 1, 340);
		dragList.setBarLocation (891, -280, 0);
		dragList.setLocation (162, -170, 0);;

		 bg = UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard10",500,-300,null,null);
		bg.SetDimensions(930,420);

		 titleBg = UICreate.createUISprite(bg.gameObject,"titleBg1",0,184,null,null);
		titleBg.SetDimensions(908,30);

		 UISprite bg1 = UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard6",500,-321,null,null);
		bg1.SetDimensions(904,358);

		if(createBtn==null){
			createBtn = UICreate.createButton(gameObject,"button",0,0,125,60,24);
			createBtn.setText(LanUtil.getValue("100600"));
			createBtn.setLocation(720,-543,0);
			createBtn.name= "createBtn";
			createBtn.setSize(125,60);
			createBtn.onClick = onCreateBtnClick;
			createBtn.effectStyle(UILabel.Effect.None,new Color(96.0f/255,36.0f/255,0,1));
		}
		if(applyBtn==null){
			applyBtn = UICreate.createButton(gameObject,"button",0,0,125,60,24);
			applyBtn.setText(LanUtil.getValue("100601"));
			applyBtn.setLocation(900,-543,-10);
			applyBtn.name= "applyBtn";
			applyBtn.setSize(125,60);
			applyBtn.onClick=onApplyBtnClick;
			applyBtn.effectStyle(UILabel.Effect.None,new Color(96.0f/255,36.0f/255,0,1));
		}
		if(checkBox==null){
			checkBox =  UICreate.createCheckBox(gameObject,"checkbox",0,0);
			checkBox.setLocation(63,-556,0);
			checkBox.setText(LanUtil.getValue("100602"));
			checkBox.onStateChange = onCheckBoxStateChange;
			checkBox.fontSize = 22;
		}
		if(titleLabel == null)
		{
			titleLabel = UICreate.createLabel(gameObject,"",0, 0, 100, 30,20);
			titleLabel.depth = NGUITools.CalculateNextDepth(gameObject);
			titleLabel.name = "Titlelabel";
			titleLabel.transform.localPosition = new Vector3(138,-116,0);
			titleLabel.text = LanUtil.getValue("100684");
			titleLabel.color = Color.white;
			LanUtil.ChangeToLabel(titleLabel,gameObject);
		}
		// Opening this window ends any newbie guide that is running.
		if(NewBieUtil.IsGuiding())NewBieUtil.GuideOver();
	}
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		// The mediator is registered before reqData, so the "rFactionList" reply already has a
		// listener when it arrives.
		AppFacade.getInstance().RegisterMediator(new FactionListMediaor(this));
		reqData();
	}
	public override void setData(Hashtable result)
	{
		// Filters only while the checkbox is selected. For example, entries with isApply 0, 2 and
		// 1 leave the first and third. Every entry is cast to FactionVo.
		if(dragList!=null&&checkBox.Selected)
		{
			List<object> list = result["list"] as List<object>;
			FactionVo faction = null;
			List<object> tempList = new List<object>();
			for(int i=0; i<list.Count; i++)
			{
				faction = list[i] as FactionVo;
				if(faction.isApply!=2)
				{
					tempList.Add(faction);
				}
			}
			result["list"] = tempList;
		}

		base.setData(result);
	}
	private void onCheckBoxStateChange(bool isCheck)
	{
		if(!isCheck)
		{
			setDragListData(getAllData());
		}else
        {
            List<object> canApplyData = getCanApply(true);
            // If no cached faction qualifies, asks the server for the page again with mode 1. In
            // the meantime, the list is set to the empty result.
            if(canApplyData.Count == 0)
            {
                reqCanInData();
            }
			setDragListData(canApplyData);
		}
	}
	private void setDragListData(List<object> data)
	{
		FactionVo faction = null;
		Dictionary<int,FactionVo> factionDic = new Dictionary<int, FactionVo>();
		for(int i=0; i<data.Count; i++)
		{
			faction = data[i] as FactionVo;
			// Removes duplicates by rank, and the first FactionVo with a given rank is kept. For
			// example, ranks 1, 2, 2 give two rows, taken in the dictionary's enumeration order.
			if(!factionDic.ContainsKey(faction.rank))
			{
				factionDic.Add(faction.rank,faction);
			}
		}
		List<object> list = new List<object>();
		foreach (KeyValuePair<int,FactionVo> item in factionDic) {
			list.Add(item.Value);
		}
		dragList.setListData(list);
		// Dragging is turned on only when the input has more than 5 items. The count is taken
		// before duplicates are removed.
		dragList.dragable(data.Count>5);
	}
	private void onCreateBtnClick(GameObject btn)
	{
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionCreate",0,ModuleParam.ACTION_OPEN,null));
	}

	private void onApplyBtnClick(GameObject btn)
	{
		List<object> arr = new List<object>();
		List<ListCell> list = this.dragList.list.cellList;
		int len = list.Count;
		FactionListItem cell = null;
		// Collects the index of each cell whose canApply is true and marks that cell applied. All
		// indexes go out in one "sJoinInFaction" request, and nothing is sent when none qualify.
		for (int i = 0; i < len; i++) {
			cell = list[i] as FactionListItem;
			if(cell.canApply()) {
				arr.Add((cell.data as FactionVo).index);
				cell.apply();
			}
		}
		if(arr.Count>0) {
			AppFacade.getInstance().SendNotification("sJoinInFaction",arr);
		}
	}
	public void unapply()
	{
		List<object> arr = new List<object>();
		int len = this.dragList.list.cellList.Count;
		List<ListCell> list = this.dragList.list.cellList;
		FactionListItem cell = null;
		for (int i = 0; i < len; i++) {
			cell = list[i] as FactionListItem;
			// Skips cells of another type and cells with no bound data.
			if(cell!=null && cell.data!=null)
			{
				cell.unApply();
			}
		}
	}
	/// <summary>
	/// isVo decides whether the result holds the FactionVo objects or only their index values.
	/// Entries that are null or have isApply 2 are left out.
	/// </summary>
	private List<object> getCanApply(bool isVo)
	{
		List<object> result = new List<object>();
		int len = FactionUtil.oldFactionListAllData.Count;
	    List<object> list = FactionUtil.oldFactionListAllData;
		FactionVo faction = null;
		for (int i = 0; i < len; i++) {
			faction = list[i] as FactionVo;
			if(faction!=null && faction.isApply!=2)
			{
				if(isVo)
				{
					result.Add(faction);
				}else
				{
					result.Add(faction.index);
				}
			}
		}
		return result;
	}
	private List<object> getAllData()
	{
		List<object> result = new List<object>();
		int len = FactionUtil.oldFactionListAllData.Count;
	    List<object> list = FactionUtil.oldFactionListAllData;
		FactionVo faction = null;
		for (int i = 0; i < len; i++) {
			faction = list[i] as FactionVo;
			result.Add(faction);
		}
		return result;
	}
	public override void destroy( )
	{
		is_open = false;
		// Clears the shared cache so the next opening starts empty. The list is disposed and
		// nulled before the mediator is removed and the base teardown runs.
		FactionUtil.oldFactionListAllData.Clear();
		if(dragList!=null)
		{
			dragList.dispose();
			dragList = null;
		}

		AppFacade.getInstance().RemoveMediator("FactionListMediaor");
		base.destroy ();
	}
}

/// <summary>
/// Plain holder for one faction's fields. hasFaction only wraps the public _hasFaction field, and
/// an isApply of 2 keeps a faction out of the applicable lists.
/// </summary>
public class FactionVo
{
	public bool _hasFaction;
	public FactionVo()
	{

	}
	public bool hasFaction
	{
		get {   return _hasFaction; }
		set {   _hasFaction = value; }
	}
	public long index;
	public  string name;
	public  int count;
	public  int rank;
	public  string leaderName;
	public  int lvl;
	public  int currentExp;
	public  int totalExp;
	/// <summary>
	/// 宣言
	/// </summary>
	public  string intro;
	public  int position;
	public  int fighting;
	public  int indexShow;
	public  int isApply;
	public  int leftRecruitTime;
}
}
