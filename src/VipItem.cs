/*
 * One selectable row in a drag list of VIP levels, with a level badge, a hidden selection frame
 * and a hidden activate button. The base list calls createChildren, which builds the widgets once.
 * It also calls setData, which reads "vipType" and "id" from a Hashtable and passes them to
 * initData. Clicking the row sends "changeVipType". SetBtnEnable shows the activate button when
 * the fashion list has an entry for this level, and clicking that button sends "sUseFashion" and
 * records the matching fashions in VipDataCenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class VipItem : DragListCell {
	bool isCreated = false;
	
	public Button activateBtn; //按钮 
	
	public UIAtlasSimpleBg itemSprite; //选中边框 	
	private UISprite itembg; //按钮背景 
	private Dictionary<string, object> vipData; //Vip图标配置
	public int thisVipType = 0; //vip等级 
	public int vipId; //vipid
	public  List<Proto.ProtoPairObj> vipFashionList = new List<Proto.ProtoPairObj>();//vip时装配置
	private UIAtlasSimpleBg vipicon; //vip背景 
	private UISprite viplvl; //vip等级 
	private UISprite viplvl2; //vip等级 
	
	void InitUI() 
	{

		// Stops a repeated createChildren call from building a second set of widgets.
		if (isCreated) return;
		
		this.itembg = UICreate.createUISprite(this.gameObject, "moneyBtn", 0, 0, null, null);
		this.itembg.SetDimensions(183, 60);
		this.itembg.depth = NGUITools.CalculateNextDepth(gameObject);
		
		this.itemSprite = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("vip", "choose", "uiatlas"), 
		                                                 0, -1, 188, 65, 0);
		this.itemSprite.setDepth(this.itembg.depth+2);
		this.itemSprite.depth = NGUITools.CalculateNextDepth(gameObject);
		itemSprite.gameObject.SetActive(false);
		
		this.vipData = VipConfig.getConfig();
		
		this.activateBtn = UICreate.createButton (gameObject, LanUtil.getValue (107597), 0, 0,125,60,24); 
		activateBtn.styleName = "Button1";
		activateBtn.name = "UseFashion_"+thisVipType;	
		activateBtn.setDepth (8);
        activateBtn.onClick = OnActivateClick;
		activateBtn.gameObject.SetActive(false);
		activateBtn.gameObject.transform.localPosition = new Vector3(93,-93,-10);
        
		this.onClick = this.onAllClick;
		
		this.vipicon = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath("vip", "vipicon2", "uiatlas"), -10, 0, 34, 18, 0); 
		// The sprite name is "z" plus one digit: type 0 gives "z0", and type 105 gives 105 % 100 +
		// 1 = 6, so "z6".
		this.viplvl = UICreate.createUISprite (this.gameObject, "z"+(thisVipType==0?0:thisVipType%100+1), 15, 0, null, MyUISettings.number); 
		this.viplvl2 = UICreate.createUISprite (this.gameObject, "z"+(thisVipType==0?0:thisVipType%100+1), 28, 0, null, MyUISettings.number); 
		this.vipicon.setDepth (7);
		this.viplvl.depth = 7;
		this.viplvl2.depth = 7;
		// The second digit is shown only for type 109, which initData handles.
		viplvl2.gameObject.SetActive(false);
		this.isCreated = true;
	}
	
	protected override void createChildren()
	{
		this.InitUI();
		base.createChildren ();
	}
	private void OnActivateClick(GameObject go){
		// The type is read back from the button's name, which was set when the row was created.
		// initData renames the button whenever the row's type changes.
		int usevip = Convert.ToInt32(go.name.Split('_')[1]);
		AppFacade.getInstance().SendNotification("sUseFashion",usevip);
		VipDataCenter.useFashionType = usevip;
		// Rebuilds useFashionList from copies of only those entries whose obj_value equals the
		// clicked type; an empty vipFashionList leaves it empty.
		VipDataCenter.useFashionList = new List<Proto.ProtoPairObj>();
		int len = this.vipFashionList.Count;
		for(int i=0;i<len;i++){ 
			Proto.ProtoPairObj _data = this.vipFashionList[i];
            if (_data.obj_value == usevip)
            {
                Proto.ProtoPairObj list = new Proto.ProtoPairObj();
                list.obj_id = _data.obj_id;
                list.obj_value = _data.obj_value;
                VipDataCenter.useFashionList.Add(list);
			}
		}
	}
	private void onAllClick(GameObject go)
	{
		AudioUtil.playClickBtnSound();
		// VipMediator turns this notification into VipWindow.changeInfo with the same type.
		AppFacade.getInstance().SendNotification("changeVipType",this.thisVipType);
	}
	
	protected override  void setData(object data)
	{
		Hashtable _data = data as Hashtable;
		// The Hashtable must hold boxed ints under "vipType" and "id", or these casts fail.
		int vipType = (int)_data["vipType"];
		int id = (int)_data["id"];
		this.initData(vipType,id);
		base.setData(data);
	}
	
	/// <summary>
	/// Cleans the atlas backgrounds and the button, drops the sprite references, then lets the base
	/// class clean up.
	/// </summary>
	public override void clean()
	{
		if(this.itemSprite !=null)
		{
			this.itemSprite.Clean();
			this.itemSprite = null;
		}
		if(this.itembg !=null)
		{
			this.itembg = null;
		}
		if(this.vipicon !=null)
		{
			this.vipicon.Clean();
			this.vipicon = null;
		}
		if(this.viplvl !=null)
		{
			this.viplvl = null;
		}
		if(this.viplvl2 !=null)
		{
			this.viplvl2 = null;
		}
		if(this.activateBtn !=null)
		{ 
			this.activateBtn.Clean();
			this.activateBtn = null;
		}
		base.clean (); 
	}
	
	public void initData(int vipType,int id) 
	{ 

		this.thisVipType = vipType;
		this.vipId = id; 
		// If the widgets aren't built yet, only the values are kept, and InitUI later uses
		// thisVipType for the button name and badge.
		if(!this.isCreated){
			return;
		}
		activateBtn.name = "UseFashion_"+thisVipType;
		// For type 109, 109 % 100 + 1 = 10 needs two digit sprites, so it shows "z1" and "z0" side
		// by side. Every other type shows one digit and hides the second.
		if( this.thisVipType != 109) 
		{
			this.viplvl.spriteName = "z"+(thisVipType==0?0:thisVipType%100+1);
			this.viplvl.MakePixelPerfect();
			viplvl2.gameObject.SetActive(false);
		}else{
			this.viplvl.spriteName = "z"+1;
			this.viplvl.MakePixelPerfect();
			viplvl2.spriteName = "z"+0;
			viplvl2.gameObject.SetActive(true);
		}
		
	}
	public void SetBtnEnable(List<Proto.ProtoPairObj> data){//检测激活是否显示
		this.vipFashionList = data;
		// Requires InitUI to have run. The button starts hidden and is shown if at least one
		// entry's obj_value equals this row's type, so an empty list keeps it hidden.
		this.activateBtn.gameObject.SetActive(false);
		int len = this.vipFashionList.Count;
		for(int i=0;i<len;i++){
			Proto.ProtoPairObj _data = this.vipFashionList[i];
			if(_data.obj_value == this.thisVipType){
				this.activateBtn.gameObject.SetActive(true);
			}
		}
	}
}
