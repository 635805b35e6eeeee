/*
 * Runs the gem-socketing window for one piece of equipment. A clipped top panel holds a two-page
 * grid of socket cells, built from the "insert_hole_num" config, and a paged drag list below holds
 * the gem items taken from the pack. SetEquipData fills the sockets from the static currentVo.
 * DragImageEnd reads where a gem was dropped and which grid it came from, then sends an add,
 * replace or remove notification through the facade. rInlayEquip redraws the sockets when the
 * server reply comes back. The last three socket cells are special holes, and the static isSpecial
 * flag marks them in each request.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System.Collections;
using System;
using AssemblyCSharp;

public class InlayWindow : Window
{	
	public PlayerEquipPanel equipPanel;
	public static InlayWindow instance;
	private Dictionary<string,object> objData;
	private UISprite bgSprite;
	private ButtonList buttonList;
	private UILabel ruleLabel;
	private UILabel getMaterial;
	private InlayCell cell;
	private List<InlayCell> cellList;

	private UIPanel topPanel;
	private UISprite downSprite;
	private DragList dragList;
	private List<object> openList;
	private List<object> typeConfig;
	public static Transform dragParent;
	public static bool isInlayWating=false;
	/// <summary>
	/// Equipment whose sockets are shown. It is set by SetEquipData when check is false, and stays
	/// null until then, so drops are put back with no request.
	/// </summary>
	public static EquipVO currentVo;
	
	private CustomInlayButton btn;
	/// <summary>
	/// pageIndex and pageCount page the bottom list. topPageIndex pages the socket grid and only
	/// takes the values 0 and 1.
	/// </summary>
	private int pageIndex=0;
	private int pageCount=0;
	private UILabel pageLabel;
	private int topPageIndex=0;
	
	private UILabel tipsLabel;
	
	/// <summary>
	/// Set to 1 when the socket a request targets is one of the last three cells. DragImageEnd
	/// resets it to 0 for each drop, and isInlay can also set it.
	/// </summary>
	public static int isSpecial;

    public InlayWindow()
    {
		instance = this;
    }
    protected override void OnStart()
    {
		base.OnStart ();
		cellList= new List<InlayCell>();
		setSize (978, 510);
		// Registered before initUI builds any controls. destroy removes it by the name
		// "InlayMediator".
		AppFacade.getInstance ().RegisterMediator(new InlayMediator(this));
		initUI();
    }

	private void initUI(){
		// With no config the window stays empty: no cells are made and SetListData is never
		// scheduled.
		if(IntensifyConfig.getConfig() == null)return;
		objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "10") as Dictionary<string,object>;
		openList = JsonUtil.getMiniObject (objData, "insert_hole_num") as List<object>;
		typeConfig = JsonUtil.getMiniObject (objData, "attr_type") as List<object>;
		dragParent = content.transform;

		bgSprite = UICreate.createUISprite (imageContain.gameObject, "defaultBaseboard1", 350, -331);
		bgSprite.SetDimensions (622, 470);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;

		GameObject go=new GameObject ();
		equipPanel=go.AddComponent<PlayerEquipPanel>();
		equipPanel.name="PlayerequipPanel";
		equipPanel.showType=1;
		PlayerEquipPanel.type=HandleType.Inlay;
		equipPanel.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -55,0);

		go=UICreate.createGameObject(content,0,0,0);
		topPanel = go.AddComponent<UIPanel>();
		topPanel.name = "topPanel";
		topPanel.depth = getParentDepth () + 2;
		topPanel.clipping = UIDrawCall.Clipping.SoftClip;
		topPanel.baseClipRegion = new Vector4(345, -197, 540, 260);
		int grow=4;
		for (int i = 0; i < openList.Count; i++) {
			// Lays out each 8 cells as a 4-by-2 page, and each further page sits 600 to the right.
			// For example, i=5 lands at (270, -238), and i=9 lands at (870, -118) on the second
			// page.
			cell = UICreate.create<InlayCell>(topPanel.gameObject,120+i%4*150+i/grow/2*600,-130-i/4%2*120+12,0);
			cell.w=80;
			cell.h=80;
			cell.cellSeqIndex=i;
			cell.name="inlayCell_"+i;
			cellList.Add(cell);
		}

		// The names "topLeft", "topRight", "leftArrow" and "rightArrow" are the cases
		// OnLeftRightClick switches on.
		btn = UICreate. createCustomInlayButton (content, "topLeft", "left_Arrow", "left_Arrow", "", 60, -179, OnLeftRightClick,"MyUISettings",true);
		btn.setDepth (2);
		btn.setSize (35, 63);
		btn = UICreate. createCustomInlayButton (content, "topRight", "right_Arrow", "right_Arrow", "", 638, -179, OnLeftRightClick,"MyUISettings",true);
		btn.setDepth (2);
		btn.setSize (35, 63);


		downSprite = UICreate.createUISprite (imageContain.gameObject, "defaultBaseboard12", 350, -452);
		downSprite.SetDimensions (600, 160);
		downSprite.name = "downSprite";
		downSprite.depth = 1;
		
		btn = UICreate. createCustomInlayButton (content, "leftArrow", "left_Arrow", "left_Arrow", "", 70, -390,OnLeftRightClick,"MyUISettings",true);
		btn.setDepth (2);
		btn.setSize (35, 63);
		
		// The viewport is 528 wide, which matches the -528 step per page in jumpToPage. pageCount
		// assumes five gems per page.
		dragList = new DragList (content, new Vector4(208, -19, 528, 116),DragList.Vertical, "dragList");
		dragList.setCell<InlayCell> (115, 105, 1, 5, 0f, -10);
		dragList.setLocation (140, -390, -1);
		dragList. setBarVisible (false);
		dragList.depth= PopupUtil.getNewDepth(); 
		btn = UICreate. createCustomInlayButton (content, "rightArrow", "right_Arrow", "right_Arrow", "", 631, -390,OnLeftRightClick,"MyUISettings",true);
		btn.setDepth (2);
		btn.setSize (35, 63);
		
		pageLabel = UICreate.createYellowLabel (content, "", 0, 0, 100, 30, 20);
		pageLabel.name = "pageLabel";
		pageLabel.pivot = UIWidget.Pivot.Center;
		pageLabel.transform.localPosition = new Vector3 (350,-500,0);
		pageLabel.depth = 3;
		
		go = new GameObject();
		buttonList = go.AddComponent<ButtonList>();
		go.name = "ButtonList";
		go.layer = content.layer;
		go.transform.parent = content.transform;
		buttonList.setType(7, "EquipInlay");

		//疑问
		ruleLabel = UICreate.CreateUnderlineLabel (content, LanUtil.getValue (100582), 66, -500, OnTipsClick, 100, 30, 20);
		ruleLabel.name = "ruleLabel";
		ruleLabel.depth=3;
		//获取宝石
		getMaterial = UICreate.CreateUnderlineLabel (content, LanUtil.getValue (100574), 560, -500, OnTipsClick, 100, 30, 20);
		getMaterial.name = "getMaterial";
		getMaterial.depth=3;
		
		tipsLabel=UICreate.createColorLabel (content,LanUtil.getValue("107656"),75,-60,100,30,20);
		tipsLabel.name="tipsLabel";
		tipsLabel.depth=3;
		// Shows the first equipped slot among keys 1 to 12 when the window opens.
		for(int i=1;i<=12;i++){
			if(PlayerInfoUtil.equipList.ContainsKey(i)){
				SetEquipData(PlayerInfoUtil.equipList[i]);
				break;	
			}	
		}
		// Loads the gem list half a second later. destroy cancels the call if the window closes
		// first.
		Invoke("SetListData",0.5f);
	}
	
	/// <summary>
	/// Indexes are clamped, not wrapped, and jumpToPage still runs when the index did not change.
	/// </summary>
	private void OnLeftRightClick(GameObject go){
		switch(go.name){
		case "leftArrow":
			if(pageIndex>0){
				pageIndex--;
			}
			jumpToPage(false);
			break;
		case "rightArrow":
			if(pageIndex<pageCount-1){
				pageIndex++;
			}
			jumpToPage(false);
			break;
		case "topLeft":
			if(topPageIndex>0){
				topPageIndex--;
			}
			jumpToPage(true);
			break;
		case "topRight":
			if(topPageIndex<1){
				topPageIndex++;
			}
			jumpToPage(true);
			break;
		}
	}
	
	private void jumpToPage(bool top=false){
		if(!top){
			// Springs the list so that page pageIndex is in view. For example, pageIndex 2 moves
			// it to x = -1056 and the label shows "3 / pageCount".
			SpringPanel.Begin(dragList.uiPanel.gameObject,new Vector3(-528*pageIndex,0,0),15);
			pageLabel.text=(pageIndex+1)+" / "+pageCount;
		}else{
			// Top pages are 590 apart. isInlay and DragImageEnd use the same offset to map
			// second-page cells back.
			SpringPanel.Begin(topPanel.gameObject,new Vector3(-590*topPageIndex,0,0),15);
		}
	}

	/// <summary>
	/// With check true, the method only tests the equipment. It returns true at the first open,
	/// empty socket and changes neither the cells nor currentVo. Otherwise it fills every cell and
	/// returns false.
	/// </summary>
	public bool SetEquipData(EquipVO vo,bool check=false){
		if(!check) currentVo=vo;
		int count=cellList.Count;
		int j=0;
		int k=0;
		for(int i = 0;i<count;i++)
		{
			InlayData data=new InlayData();
			data.type=1;
			// Socket i opens only when all three thresholds in openList entry i are met: [0]
			// against intensifyLevel, [1] against color and [2] against use_lvl.
			data.isOpen=vo.intensifyLevel>=JsonUtil.getInt(openList,i+".0")&& vo.color>=JsonUtil.getInt(openList,i+".1") && vo.use_lvl>=JsonUtil.getInt(openList,i+".2");

			// The level shown on a locked socket comes from threshold [1] for socket 5, threshold
			// [2] for socket 6, and threshold [0] for every other socket.
			if(i==5)
				data.openLvl=JsonUtil.getInt(openList,i+".1");
			else if(i==6)
				data.openLvl=JsonUtil.getInt(openList,i+".2");
			else
				data.openLvl=JsonUtil.getInt(openList,i+".0");
			data.tranParent=content.transform;
			// Gems are taken in order from jewel_list, one entry per open socket; a zero entry
			// leaves its socket empty.
			if(data.isOpen && j<vo.jewel_list.Count){
				if(vo.jewel_list[j].obj_id!=0)
				{
					data.toolVo=MoreUtil.getVoById(vo.jewel_list[j].obj_id+"");
					data.toolVo.bind=vo.jewel_list[j].obj_value;
				}
				j++;
			}else{
				data.toolVo=null;
			}

			// The last three cells are special sockets. For them, the assignment above is replaced
			// by the next specialJewel entry, counted with k.
			if(i>=cellList.Count-3)
			{
				if(k<vo.specialJewel.Count && data.isOpen){
					if(vo.specialJewel[k].obj_id!=0){
						data.toolVo=MoreUtil.getVoById(vo.specialJewel[k].obj_id+"");
						data.toolVo.bind=vo.specialJewel[k].obj_value;
					}
					k++;
				}else{
					data.toolVo=null;
				}
			}
			if(!check){
				cellList[i].setValue(data);
				// Passing true here marks the cell as one of the three special sockets.
				cellList[i].ResetGrid(i>=(cellList.Count-3));
			}
			if(check){
				if(data.isOpen && data.toolVo==null)
					return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// True when vo has at least one open socket with no gem.
	/// </summary>
	public bool canInlay(EquipVO vo){
		return SetEquipData(vo,true);
	}
	
	public void DragImageEnd(Hashtable hashtable){
		DragImage go=hashtable["self"] as DragImage;
		if(currentVo==null){
			PutImageBack(go);
			return;
		}
		float distY=go.transform.localPosition.y;
		ToolVO toolVo=go.Value as ToolVO;
		isSpecial=0;
		// A drop at y >= -290 is in the socket area. inlayType 2 is an image that does not come
		// from the socket grid, because PutImageBack sends type 1 images back to cellList.
		if(distY>=-290 && go.inlayType==2){
			// operate 1 puts the gem into the nearest socket when that socket is empty.
			if(isInlay(go)){
				Hashtable dataHashtable=new Hashtable();
				dataHashtable["operate"]=1;
				dataHashtable["jewel_src_id"]=0;
				dataHashtable["jewel_des_id"]=int.Parse(toolVo.id);
				dataHashtable["des_bind"]=toolVo.bind;
				dataHashtable["id"]=int.Parse(currentVo.id);
				dataHashtable["type"]=currentVo.packType;
				dataHashtable["index"]=currentVo.index;
				dataHashtable["isSpecial"]=isSpecial;
				AppFacade.getInstance().SendNotification("sAddJewel",dataHashtable);
			}else{
				Hashtable dataHashtable=new Hashtable();
				// operate 3 swaps the dragged gem with the gem in the nearest socket.
				dataHashtable["operate"]=3;			
				int jewel_src_id=0;
				int src_bind=0;
				int count=cellList.Count;
				float min=99999;
				for(int i=0;i<count;i++){
					// Subtracts 590 for cells on the second page so that they compare with the
					// drop point in first-page coordinates. For example, cell 9 at x 870 is
					// measured at x 280.
					Vector3 ve=new Vector3(cellList[i].transform.localPosition.x-590*(i/8),cellList[i].transform.localPosition.y,cellList[i].transform.localPosition.z);
					float dis=Vector3. Distance(ve,go.transform.localPosition);
					if(dis<min){
						min=dis;
						InlayData inData=cellList[i].data as InlayData;
						if(inData.toolVo !=  null){
							if(i>=cellList.Count-3)isSpecial=1;
							jewel_src_id=int.Parse(inData.toolVo.id);
							src_bind=inData.toolVo.bind;
						}
					}
				}
												
				dataHashtable["jewel_src_id"]=jewel_src_id;
				dataHashtable["src_bind"]=src_bind;
				
				dataHashtable["jewel_des_id"]=int.Parse(toolVo.id);
				dataHashtable["des_bind"]=toolVo.bind;
				
				dataHashtable["id"]=int.Parse(currentVo.id);
				dataHashtable["type"]=currentVo.packType;
				dataHashtable["index"]=currentVo.index;
				
				dataHashtable["isSpecial"]=isSpecial;
				AppFacade.getInstance().SendNotification("sReplaceJewel",dataHashtable);
			}
		}else if(distY<-290 && go.inlayType==1){
				Hashtable dataHashtable=new Hashtable();
				dataHashtable["operate"]=2;
				dataHashtable["jewel_src_id"]=int.Parse(toolVo.id);
				dataHashtable["src_bind"]=toolVo.bind;
				dataHashtable["jewel_des_id"]=0;
				dataHashtable["id"]=int.Parse(currentVo.id);
				dataHashtable["index"]=currentVo.index;
				dataHashtable["type"]=currentVo.packType;

				// The removal is marked special when any of the last three cells has no
				// "dragImage" child.
				for(int i=cellList.Count-3;i<cellList.Count;i++){
					if(cellList[i].transform.FindChild("dragImage")==null){
						isSpecial=1;
						break;
					}
				}

				dataHashtable["isSpecial"]=isSpecial;
				AppFacade.getInstance().SendNotification("sRemoveJewel",dataHashtable);
		}
		// Every drop ends by putting the image back into a cell, whether or not a request was
		// sent.
		PutImageBack(go);
	}
	
	/// <summary>
	/// Moves the image into the first cell with no "dragImage" child. Type 1 images go to the
	/// socket grid and all others go to the bottom list. Any UIPanel added during the drag is
	/// removed, and the parent is marked changed so NGUI rebuilds it. If no cell is free, the image
	/// stays where it is.
	/// </summary>
	private void PutImageBack(DragImage go){
		int count;
		UIPanel pan;
		if(go.inlayType==1){
			count=cellList.Count;
			for(int i=0;i<count;i++){
				cell=cellList[i];
				if(cell.transform.FindChild("dragImage")==null){
					go.transform.parent = cell.transform;
					go.setLocation (0, 0, 0);
					pan=go.GetComponent<UIPanel>();
					if(pan != null)Destroy(pan);
					NGUITools.MarkParentAsChanged (go.gameObject);
					break;
				}
			}
		}else {
			count=dragList.getTileList.cellList.Count;
			for(int i=0;i<count;i++){
				cell=dragList.getTileList.cellList[i] as InlayCell;
				if(cell.transform.FindChild("dragImage")==null){
					go.transform.parent = cell.transform;
					go.setLocation (0, 0, 0);
					pan=go.GetComponent<UIPanel>();
					if(pan != null)Destroy(pan);
					NGUITools.MarkParentAsChanged (go.gameObject);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Walks the cells by distance to the drop point. The result reflects the closest cell: true
	/// when that cell has no gem.
	/// </summary>
	private bool isInlay(DragImage go){
		bool ok=false;
		int count=cellList.Count;
		float min=99999;
		for(int i=0;i<count;i++){
			Vector3 ve=new Vector3(cellList[i].transform.localPosition.x-590*(i/8),cellList[i].transform.localPosition.y,cellList[i].transform.localPosition.z);
			float dis=Vector3. Distance(ve,go.transform.localPosition);
			if(dis<min){
				min=dis;
				InlayData data=cellList[i].data as InlayData;
				if(data.toolVo==null){
					if(i>=cellList.Count-3)isSpecial=1;
					ok=true;
				}else
					ok=false;
			}
		}
		return ok;
	}

	/// <summary>
	/// Dragging is turned off first. Only pack items whose id starts with "2011" are listed.
	/// pageCount rounds up, so 12 gems give 3 pages and 0 gems give 0 pages.
	/// </summary>
	public void SetListData()
	{
		dragList.dragable(false);
		
		List<PropsVO> numList=new List<PropsVO>();
		
		Hashtable dataList =PackListUtil.getInstance().getDataProvides(0);
		
		foreach (var item in dataList.Values)
		{
			if(item is PropsVO)
			{
				if((item as PropsVO).id.Substring(0,4)=="2011"){
					numList.Add(item as PropsVO);
				}
			}
		}
		pageCount=Mathf.CeilToInt(numList.Count/5f);
		pageIndex=0;
		RefreshList(numList);

		// During the "EquipInlay" guide, the guide ends with a message if no equipment is
		// selected. Otherwise it points at the first socket's add button, and then NextGuide
		// points at the first gem in the list.
		if(NewBieUtil.IsGuiding("EquipInlay")){
			if(cellList[0].addBtn!=null){
				if(currentVo==null){
					OperateAlert.getInstance().show(LanUtil.getValue(107655));
					NewBieUtil.GuideOver();
				}else
					NewBieUtil.ShowGuiding(cellList[0].addBtn,NextGuide,1,0.01f);
			}
		}
	}

	private void NextGuide(){
		if(NewBieUtil.IsGuiding()){
			if(dragList.getTileList.cellList.Count>0)
			if((dragList.getTileList.cellList[0] as InlayCell).dragImage!=null)
				NewBieUtil.ShowGuiding((dragList.getTileList.cellList[0] as InlayCell).dragImage,NewBieUtil.GuideOver,1,0.01f);
		}
	}

	private void RefreshList(List<PropsVO> list){
		// Each entry becomes type 2 data, with counts and bind copied onto the tool VO built from
		// its id.
		list.Sort (ReSort);
		List<object> arr=new List<object>();
		for(int i=0;i<list.Count;i++){
			InlayData data=new InlayData();
			data.type=2;
			data.toolVo=MoreUtil.getVoById(list[i].id);
			data.toolVo.counts=list[i].counts;
			data.toolVo.bind=list[i].bind;
			data.tranParent=content.transform;
			arr.Add(data);
		}
		dragList.setListData(arr);
		pageLabel.text=(pageIndex+1)+" / "+pageCount;
	}

	/// <summary>
	/// Compares the digit at index 8 ("color") from high to low, then the digit at index 5 ("lvl")
	/// from low to high, then bind from high to low. For example, color 3 sorts before color 2, and
	/// with equal color, lvl 1 sorts before lvl 2.
	/// </summary>
	private int ReSort(object x,object y){
		int idx1=Convert.ToInt32((x as PropsVO).id);
		int idx2=Convert.ToInt32((y as PropsVO).id);
		int color1=Convert.ToInt32(idx1.ToString().Substring(8,1));
		int color2=Convert.ToInt32(idx2.ToString().Substring(8,1));
		int lvl1=Convert.ToInt32(idx1.ToString().Substring(5,1));
		int lvl2=Convert.ToInt32(idx2.ToString().Substring(5,1));
		
		if(color1!=color2){
			if(color1>color2)return -1;
			else return 1;
		}else{
			if(lvl1!=lvl2){
				if(lvl1>lvl2)return 1;
				else return -1;	
			}else{
				if((x as PropsVO).bind>(y as PropsVO).bind)return -1;
				else if((x as PropsVO).bind == (y as PropsVO).bind)return 0;
				else return 1;
			}
		}
	}

	//镶嵌返回
	internal void rInlayEquip (object body)
	{
		// A body of "0", the proxy's failure notification, falls back to the equipment currently
		// shown, so the sockets are still redrawn.
		string result=body.ToString();
		if(result=="0")result=currentVo.id;
		for(int i=1;i<=12;i++){
			if(PlayerInfoUtil.equipList.ContainsKey(i)){
				if(PlayerInfoUtil.equipList[i].id==result){
					SetEquipData(PlayerData.getInstance().data.equipList[i]);
					break;	
				}	
			}	
		}

		if(equipPanel!=null){
			
			equipPanel.RefreshData();
		}
	}
	
	/// <summary>
	/// The rule label shows the "rule" text from the config. The other label shows the output
	/// description of item "201101001".
	/// </summary>
	private void OnTipsClick(GameObject go){
		if(go.name=="ruleLabel"){
			string rule=JsonUtil.getString(objData,"rule");
			TipsPanel.getInstance().ShowWindow(rule,LanUtil.getValue(107406),360,280,20,0,0,true);
		}else{
			string d = MoreUtil. getVoById("201101001").outputDes;
			TipsPanel.getInstance().ShowWindow(d, "", 185, 150, 22, 20, -40, true);
		}
	}

	/// <summary>
	/// Turns clicking on or off for every gem image in the bottom list.
	/// </summary>
	internal  void UpdateImageType(bool p)
	{
		int count=dragList.getTileList.cellList.Count;
		for(int i=0;i<count;i++){
			cell=dragList.getTileList.cellList[i] as InlayCell;
			if(cell.dragImage!=null)
				cell.dragImage.can_click=p;
		}
	}

	/// <summary>
	/// Finds the first open, empty socket and returns 1 if it is one of the last three cells. It
	/// returns 0 for any other socket, or when no socket is free.
	/// </summary>
	public int isSpecialHole(){
		for(int i=0;i<cellList.Count;i++){
			if(cellList[i].data==null)
				continue;
			if((cellList[i].data as InlayData).toolVo==null && (cellList[i].data as InlayData).isOpen){
				if(i>=cellList.Count-3)return 1;
				return 0;
			}
		}
		return 0;
	}

	public override void destroy ()
	{
		// Mediator removal comes first, before the controls it might update are disposed. The
		// atlas is released only after base.destroy.
		AppFacade.getInstance().RemoveMediator("InlayMediator");
		
		if(equipPanel != null){
			equipPanel.dispose();
			equipPanel = null;
		}
		if (cell != null) {
			cell.clean();
			cell= null;
		}
		if (cellList!= null && cellList.Count > 0) {
			for (int i=0; i<cellList.Count; i++) {
				cellList[i].clean();
				cellList[i]=null;
			}
			cellList.Clear();
			cellList=null;
		}
		if(btn!=null)
		{
			btn.dispose();
			btn = null;
		}
		if(dragList != null){
			dragList.dispose();
			dragList = null;
		}
		CancelInvoke ("SetListData");
		isInlayWating=false;
		base.destroy ();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip","uiatlas"));
	}
}
