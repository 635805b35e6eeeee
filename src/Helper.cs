/*
 * Shows the help topics from SettingUtil's config as pages of up to five icons, with arrow buttons
 * to change page and a horizontal DragList holding the entries of the chosen topic. Clicking an
 * icon loads that topic's list and highlights its background. Changing page rebuilds the icons but
 * does not reload the list. Topic keys are 1-based numbers, and each icon's GameObject name
 * carries its key back to the click handler.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
public class Helper : BasePanel
{
	private CustomInlayButton LeftArrow,RightArrow;
	private List<UIAtlasImage>  itemImgList;
	private List<UISprite>  itemImgBgList;
	private DragList dragList;
	private int currentPage = 1;
	private int Configcount = 0;
	/// <summary>
	/// Position, among the first page's icons, of a topic to select on opening, or -1 for none.
	/// dispose resets it because the field is static.
	/// </summary>
	public static int initIndex = -1;


	public static bool isHelper = false;

	private Dictionary<string, object> objArr;

	private UISprite imgBg;
	private UIAtlasImage img;
	private UISprite Bg;
	

	protected override void OnStart()
	{
		objArr = SettingUtil.getConfig ();
		// Page count rounded up: 12 topics give ceil(12 / 5.0) = 3 pages.
		Configcount = (int)System.Math.Ceiling(objArr.Count / 5.0);

		itemImgList = new List<UIAtlasImage> ();
		itemImgBgList = new List<UISprite> (); 
		CreateChildren ();
		transform.localPosition = new Vector3(0, 15, 0.0f);

	}
	public  void CreateChildren()
	{

		if (dragList == null) {
			dragList = new DragList (gameObject, new Vector4 (372 , - (155.0f + 21.0f) , 772, 120 * 3 + 14) , DragList.Horizontal ,"dragList");
			dragList.setCell<HelpItem> (112,566,1,1,283,-40);
			dragList.setLocation (0+202,1-161,0);
			dragList.depth = depth;
			dragList.setBarVisible (false);
		}
		Bg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0 + 577, -336, null, null);
		Bg.SetDimensions(782, 388);
		Bg.depth = 0;
		Bg.name = "announceBg";
		
		if (LeftArrow == null){
			LeftArrow = UICreate.createCustomInlayButton(gameObject, "LeftArrow", "left_Arrow", "left_Arrow", "", 240, -123, onLeftClick, "MyUISettings", true);
			LeftArrow.setDepth(1);
			LeftArrow.gameObject.SetActive (false);
		}
		if (RightArrow == null){
			RightArrow = UICreate.createCustomInlayButton(gameObject, "RightArrow", "left_Arrow", "left_Arrow", "", 750, -123, onRightClick, "MyUISettings", true);
			RightArrow.setDepth(1);
			RightArrow.gameObject.SetActive (false);
		}
		// setPageData fills the icon lists, so the first background and any initIndex icon can
		// only be read after it. Passing true also loads the first topic of the page into the
		// DragList.
		setPageData (currentPage , true);

		SetImgSelected (itemImgBgList[0],true);
		if(initIndex != -1){
			onImgClick(itemImgList[initIndex].gameObject);
		}
	}

	public void SetImgSelected(UISprite item,bool selected){
		if (!selected) {
			item.spriteName = "hangBtnNormal";
			item.SetDimensions(80,80);
		} else {
			item.spriteName = "hangBtnClick";
			item.SetDimensions(90,90);
		}
	}

	/// <summary>
	/// The icon's name is its config key, so parsing it gives the topic to list. Every background
	/// other than this icon's "BG" child is then reset to the smaller, unselected look.
	/// </summary>
	public  void onImgClick(GameObject go)
	{
		setListData (Convert.ToInt32 (go.name));

		UISprite tempBg;
		UISprite Bg = go.transform.FindChild ("BG").GetComponent<UISprite>();
		int imgBgCount = itemImgBgList.Count;
		for (int i = 0; i < imgBgCount; i++) {
			tempBg = itemImgBgList[i];
			if(tempBg != Bg){
				SetImgSelected(tempBg,false);
			}else{
				SetImgSelected(tempBg,true);
			}
		} 

	}

	/// <summary>
	/// setPageData hides each arrow on the page it cannot leave, which keeps currentPage between 1
	/// and Configcount.
	/// </summary>
	public  void onLeftClick(GameObject go)
	{
		currentPage--;
		setPageData (currentPage);
	}

	public  void onRightClick(GameObject go)
	{
		currentPage++;
		setPageData (currentPage);
	}


	/// <summary>
	/// Old icons and backgrounds are destroyed first, then topics (page-1)*5 to page*5-1 are
	/// created. For page 2 these are indexes 5 to 9, named "6" to "10" and placed at x 340 to 740
	/// by 340 + 100 * (i % 5).
	/// </summary>
	public void setPageData(int page , bool setDragListData = false)
	{

		int  ItemCount = itemImgList.Count;
		if (ItemCount > 0) {
			for (int i = 0; i < ItemCount; i++) {
				UIAtlasImage temp = itemImgList[i];
				temp.Clean();
				GameObject.Destroy(temp.gameObject);
				temp = null;
			}
			itemImgList.Clear();
		}
		ItemCount = itemImgBgList.Count;
		if (ItemCount > 0) {
			for (int i = 0; i < ItemCount; i++) {
				UISprite temp = itemImgBgList[i];
				GameObject.Destroy(temp);
				temp = null;
			}
			itemImgBgList.Clear();
		}

		for (int i = (page - 1) * 5; i < objArr.Count; i++) {
			if(i < page * 5){
					string str = JsonUtil.getString(objArr , (i+1) +".icon");
					img = UICreate.createUIAtlasImage(gameObject, UrlManager.ModuleAtlasPath("setting" , str , "uiatlas"),340+(100 * (i % 5)),-95, 70,70);
					img.setDepth(2);
					img.name = (i+1).ToString ();
					img.onClick = onImgClick;
					itemImgList.Add(img);
					imgBg = 	UICreate.createUISprite(img.gameObject,"hangBtnNormal",0,0,null, null);
					imgBg.SetDimensions(80,80);
					imgBg.name = "BG";
					imgBg.transform.localScale = new Vector3(1,1,1);
					imgBg.depth = 1;
					itemImgBgList.Add(imgBg);
			}else{
					break;
			}
		}

		// With one page both arrows hide. Otherwise the first page shows only the right arrow, the
		// last page only the left, and middle pages both.
		if (Configcount == 1) {
			LeftArrow.gameObject.SetActive (false);
			RightArrow.gameObject.SetActive (false);
		} else {
			if(page == 1){
				LeftArrow.gameObject.SetActive (false);
				RightArrow.gameObject.SetActive (true);
			}else if(page == Configcount){
				LeftArrow.gameObject.SetActive (true);
				RightArrow.gameObject.SetActive (false);
			}else{
				LeftArrow.gameObject.SetActive (true);
				RightArrow.gameObject.SetActive (true);
			}
		}
		if (setDragListData) {
			setListData ((page - 1) * 5 + 1);
		}
	}


	/// <summary>
	/// cur is a 1-based config key whose "&lt;cur&gt;.list" entries become HelpVo items. Entries
	/// whose level_limit is above the player's level are skipped, so a limit of 30 hides an entry
	/// from a level-29 player.
	/// </summary>
	public  void setListData(int cur)
	{
		List<object> listArr = new List<object> ();
		List<object> helpListArr = JsonUtil.getMiniObject(objArr , cur + ".list") as List<object>;
		Dictionary<string, object> DefaiArr;
		int len = helpListArr.Count;
		int level = PlayerData.getInstance ().data.lvl;

		for(int i=0; i<len; i++){
			DefaiArr = helpListArr[i] as Dictionary<string, object>;
			HelpVo vo = new HelpVo ();
			vo.name = DefaiArr["name"].ToString();
			vo.Source = DefaiArr["source"].ToString();
			vo.starNum = Convert.ToInt32(DefaiArr["star"]);
			vo.level_limit = Convert.ToInt32(DefaiArr["level_limit"]);
			if ( vo.level_limit > level ) {
                continue;
            }
			listArr.Add (vo);
		}

		dragList.setListData(listArr);

	}

	public override void setData(object data) {
	}
	 
	public override void dispose() 
	{
		initIndex  = -1;
		if(LeftArrow != null){
			LeftArrow.dispose();
			LeftArrow = null;
		}
		if(RightArrow != null){
			RightArrow.dispose();
			RightArrow = null;
		}

		if(img != null){
			img.Clean();
			img = null;
		}

		if(imgBg != null) imgBg = null;

		if (dragList != null) {
			dragList.dispose();
			dragList = null;

		}
		if(itemImgList != null && itemImgList.Count > 0){
			int  len = itemImgList.Count;
			for (int i = 0; i < len; i++) {
				UIAtlasImage temp = itemImgList[i];
			
				temp.Clean();
				GameObject.Destroy(temp);
				temp = null;
			}
			itemImgList.Clear();

		}
		if(itemImgBgList != null && itemImgBgList.Count > 0){
			int  len = itemImgBgList.Count;
			for (int i = 0; i < len; i++) {
				UISprite temp = itemImgBgList[i];
				GameObject.Destroy(temp);
				temp = null;
			}
			itemImgBgList.Clear();
		}

		Bg = null;
	}
	
}
