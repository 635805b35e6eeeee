/*
 * Builds the main pack window: a tab ButtonList, a PlayerInfoPanel, a divider and, after a short
 * delay, the item grid. It registers itself as a cooldown listener and a tool-lock listener and
 * registers a PackMediator; the public r* and update methods relay results to the grid, the info
 * panel and the tab arrows. Pack cells are unlocked in a chain. sGetPackCellOpenInfo returns
 * through rGetPackCellOpenInfo, which may ask for confirmation before sending sOpenPackCell.
 * rOpenPackCell then reloads and asks about the next cell while packCounts is below
 * PACK_MAX_CAPACITY. destroy disposes the children, releases two atlas resources, removes the
 * mediator and sends two closing notifications.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using AssemblyCSharp;
using PureMVC.Interfaces;

public class PackWindow : Window , IToolLock,ICoolDown
	{		
		private PackMediator mediator;
		
		private PackListContainer listContainer;
		/// <summary>
		/// Because this field is static, it is shared by every PackWindow and reachable without an
		/// instance; destroy disposes it and resets it to null.
		/// </summary>
		public static PlayerInfoPanel  infoPanel;
		private ButtonList buttonList;
		private UISprite Cut;
        
        private GameObject openMuddleEffect;
        private ModelPlayer userModel;
        private UsData modelData;
		
		protected override void OnStart()
		{
            isHaveModel = true;
			// initUI runs as a coroutine so that its work can span frames; the list itself is
			// created even later, by delayCreateList.
			StartCoroutine(initUI());
			GlobalVar.coolManager.registerCoolDown(this);
            GlobalVar.toolLockManager.registerLock(this, 2);
			mediator = new PackMediator(this);
			AppFacade.getInstance().RegisterMediator(mediator);
		}

		public override void destroy ()
		{
            if (infoPanel != null)
            {
                infoPanel.dispose();
                infoPanel = null;
            }
            if (listContainer != null)
			{
				listContainer.dispose();
				listContainer = null;
			}
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("pack", "uiatlas"));
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
			AppFacade.getInstance().RemoveMediator("PackMediator");
			// Both notifications are sent before base.destroy, while this window's objects still
			// exist.
			AppFacade.getInstance().SendNotification("sOpenPackItemTips",-1);
            AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			base.destroy ();
		}
		
		IEnumerator initUI()
		{		
			setSize(978, 510);
            gameObject.name = "pack";
			
			// Waits one frame after setSize before building any child objects.
			yield return null;
			
			GameObject buttonGo = new GameObject("ButtonList");
			buttonList = buttonGo.AddComponent<ButtonList>();
			buttonGo.layer = content.layer;
			buttonGo.transform.parent = content.transform;
			buttonList.gameObject.transform.localPosition = new Vector3(-127,-7,0);
			buttonList.setType(6,"pack");
			// Runs the guide check only after the button list reports that its tabs are built,
			// because the guide targets one of those tabs.
			buttonList.onCreateCompletely = checkOtherWinNewBie;

			GameObject go = new GameObject();
			infoPanel = go.AddComponent<PlayerInfoPanel>();
            go.name = "PlayerInfoPanel";
			go.layer = content.layer;
			go.transform.parent = content.transform;
			infoPanel.gameObject.transform.localPosition = new Vector3(73, -114, 0);
            infoPanel.imageType = 8;
			
			Cut = UICreate.createUISprite(content, "cutoffRule3", 487, -280);
            Cut.SetDimensions(2, 439);
            Cut.depth = 2;

            // When no guide item is active and tipsStatue[1009] is 1, openPackPage is set with
            // integer division: 45 items give 45/20+1 = 3, 40 give 3 and 19 give 1. A null data
            // provider sets it to -1.
            if (NewBieUtil.curGuideThingID == null && TipsIconVo.tipsStatue.ContainsKey(1009) && TipsIconVo.tipsStatue[1009] == 1)
            {
                Hashtable hash = PackListUtil.getInstance().getDataProvides(0);
                if (hash == null)
                {
                    PackUtil.getInstance().openPackPage = -1;
                }
                else
                {
                    PackUtil.getInstance().openPackPage = hash.Count / 20 + 1;
                }
            }

            // The grid is built 0.1 seconds later, so methods that touch listContainer must
            // tolerate null until then.
            Invoke("delayCreateList", 0.1f);
		}

	    void checkOtherWinNewBie()
	    {
	        // The guide is shown only while a guide is running without a specific guide item, and
	        // it points at the tab for curGuideFun.
	        if (NewBieUtil.IsGuiding() && NewBieUtil.curGuideThingID == null)
	        {
	            NewBieUtil.ShowGuiding(buttonList.GetTab(NewBieUtil.curGuideFun), null, 1, 0.01f);
	        }
	    }

		private void delayCreateList()
		{
			GameObject listConGo = new GameObject("listContainer");
			listContainer = listConGo.AddComponent<PackListContainer>();
			listConGo.layer = content.layer;
			listConGo.transform.parent = content.transform;
			listContainer.gameObject.transform.localPosition = new Vector3(553, -87, 0);
			listContainer.setIsAllSale(false,false);
			listContainer.setDepth(getParentDepth() + 2);
			// PackUtil keeps this container so other code can reach the grid; the close button is
			// then raised one level above the grid's depth.
			PackUtil.getInstance().packListContainer = listContainer;
            setCloseBtnDepth(getParentDepth() + 3);

			// On data index 0, the window asks about the cell at index packCounts with fromClick
			// false, so the reply only updates the display and the timer and shows no prompt.
			if(listContainer.currDataIndex == 0){
                Hashtable param = new Hashtable();
                param.Add("packType", 2);
                param.Add("index", PackListUtil.getInstance().packCounts);
                param.Add("fromClick", false);
                AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo",param);
            }
		}
	
		private void DebugData(){
			PackUpdateVO data;
			List<PackUpdateVO> list = new List<PackUpdateVO>();
			for(int i = 1;i < 25; i ++){
				data = new PackUpdateVO(0,0,null,0,0);
				data.packType = 10000;
				data.index = i-1;
				data.id = (100012000 + 1).ToString();
				data.count = i;
				data.bind = 1;
				list.Add(data);
			}
			PackListUtil.getInstance().setDataProvides(25,list);
            listContainer.setPackItemsData(0, 0, 0);
		}

		void addData(){
			Hashtable obj = new Hashtable();
			obj.Add("packType",10000);
			PackUpdateVO data;
			List<PackUpdateVO> temp = new List<PackUpdateVO>();
			for(int i = 0;i < 2; i ++){
				data = new PackUpdateVO(0,0,null,0,0);
				data.packType = 10000;
				data.index = 13+i;
				data.id = (201000020 + i).ToString();
				data.count = 4;
				data.bind = 1;
				temp.Add(data);
			}
			
			obj.Add("itemList",temp);
			updateHDebugData(obj,UpdateConfig.ADD);
		}

		void delData(){
			Hashtable obj = new Hashtable();
			obj.Add("packType",10000);
			PackUpdateVO data;
			List<PackUpdateVO> temp = new List<PackUpdateVO>();
			for(int i = 0;i < 1; i ++){
				data = new PackUpdateVO(0,0,null,0,0);
				
				data.packType = 10000;
				data.index = 14;
				data.count = 1;
				temp.Add(data);
			}
			
			obj.Add("itemList",temp);
			updateHDebugData(obj,UpdateConfig.DEL);
		}
		private void updateHDebugData(Hashtable obj,string type){
			UpdateVO vo = new UpdateVO(type);
			vo.uList = obj["itemList"] as List<PackUpdateVO>;
			vo.source = (int)obj["packType"];
			vo.count = (obj["itemList"] as List<PackUpdateVO>).Count;
			vo.type = type;
			PackListUtil.getInstance().update(vo);
		    updateItems(vo);
		}
		private void onAddClick(GameObject go){
			Hashtable obj = new Hashtable();
            obj.Add("packType", 2);
			obj.Add("index",1);
			obj.Add("count",1);
			AppFacade.getInstance().SendNotification("sSellItem",obj);
		}
		
		private void onDelClick(GameObject go){
			Hashtable obj = new Hashtable();
            obj.Add("packType", 2);
			obj.Add("index",0);
			obj.Add("count",2);
			AppFacade.getInstance().SendNotification("sDropPackItem",obj);
		}
		
		private void onLockClick(GameObject go){
            GlobalVar.coolManager.startCoolDown(100012001.ToString(), 250, 1, 250);
		}
		
		private void onCoolClick(GameObject go){
			Hashtable obj = new Hashtable();
            obj.Add("packType", 2);
			obj.Add("index",2);
			obj.Add("count",1);
			
			AppFacade.getInstance().SendNotification("sUsePackItem",obj);
		}
		
		public void rGetPackInfo(){
            // This reloads the current page rather than page 1, and does nothing until
            // delayCreateList has run.
            if (listContainer != null) listContainer.setPackItemsData(0, listContainer.currPage, 0);
		}

		public void listItemInitOver(){
			listContainer.listItemInitOver();
		}
		
		public void updateItems(UpdateVO vo){
			// Each target is checked for null because the grid, the panel and the buttons are
			// created at different times.
			if(listContainer != null)
			{
				listContainer.updateItems(vo);
			}
            if (infoPanel != null) infoPanel.refreshList();
            if (buttonList != null) buttonList.SetArrowEnable();
		}
		
		private int tempCellIndex;
		/// <summary>
		/// The Hashtable must hold int index, goldCost, leftTime and totalTime, a bool fromClick
		/// and an addexp entry. A missing int or bool key makes the unboxing throw. The index is
		/// kept for sendCellCostNoti.
		/// </summary>
		public void rGetPackCellOpenInfo(object data){
			Hashtable obj = data as Hashtable;
			tempCellIndex = (int)obj["index"];
			listContainer.setUnUSEBGCoolDown((int)obj["index"],(int)obj["goldCost"],3);
			
			// The wait timer runs only for the next cell to open, which is the one whose index
			// equals packCounts.
			if(tempCellIndex == PackListUtil.getInstance().packCounts)GlobalVar.coolManager.startCoolDown(PackConfig.PACKCELLWAITCD,(int)obj["leftTime"],1,(int)obj["totalTime"]);
			
			// Only a user click leads to opening the cell. With time left, an alert shows the
			// formatted time, gold cost and exp and calls sendCellCostNoti on confirm; with no
			// time left, the request is sent at once.
			if((bool)obj["fromClick"]){
				if((int)obj["leftTime"] > 0){
					MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100206"),TimeTransform.getInstance().transSeconds6((int)obj["leftTime"]),obj["goldCost"],obj["addexp"]),sendCellCostNoti);
				}else{
					sendCellCostNoti();
				}
			}
            if (buttonList != null) buttonList.SetArrowEnable();
		}
		
		/// <summary>
		/// This uses tempCellIndex, so a newer rGetPackCellOpenInfo reply arriving before the
		/// confirm changes which cell is requested.
		/// </summary>
		private void sendCellCostNoti(){
			Hashtable obj = new Hashtable();
            obj.Add("packType", 2);
			obj.Add("index",tempCellIndex);
			AppFacade.getInstance().SendNotification("sOpenPackCell",obj);
		}
		
		/// <summary>
		/// After a cell opens, the current page is reloaded and the wait timer is cleared. While
		/// packCounts is below PACK_MAX_CAPACITY, info for the next cell is requested, which
		/// continues the chain.
		/// </summary>
		public void rOpenPackCell(){
            listContainer.setPackItemsData(0, listContainer.currPage, 0);
			GlobalVar.coolManager.clearCoolByID(PackConfig.PACKCELLWAITCD);
			
			if(PackListUtil.getInstance().packCounts < PackConfig.PACK_MAX_CAPACITY){
                Hashtable param = new Hashtable();
                param.Add("packType", 2);
                param.Add("index", PackListUtil.getInstance().packCounts);
                param.Add("fromClick", false);
                AppFacade.getInstance().SendNotification("sGetPackCellOpenInfo", param);
			}
		}

		public void rPackSort(){
            // Unlike rGetPackInfo, a sort always jumps back to page 1.
            listContainer.setPackItemsData(0, 1, 0);
		}
		
		public void updateMoney(){
			if(listContainer != null) listContainer.updateMoney();
		}
		
		public void changePackCounts(){
			listContainer.changePackCounts(); 
		}
		
		public void notifyCooling(string id,int percent,int remainTime,int totalTime){
			if(listContainer == null) return;
            // The cell-wait cooldown is ignored unless the grid shows data index 0; every other
            // cooldown id is passed through.
            if (listContainer.currDataIndex != 0 && id == PackConfig.PACKCELLWAITCD) return;
			listContainer.setCellCoolDown(id,percent,remainTime,totalTime);
		}
		
		public void toolLock(int index,bool isLock = true){
			listContainer.setCellLock(index,isLock);
		}

        public void updateEquip(int index) 
		{
            if (infoPanel != null) infoPanel.updateEquip(index);
            if (buttonList != null) buttonList.SetArrowEnable();
		}

		/// <summary>
		/// 强化的时候播放特效后刷新
		/// </summary>
		/// <param name="index"></param>
        public void upgradeEffect(int index)
        {
            // The stored index is read by checkEffect, which polls every second after a 0.5 second
            // start until the effect is gone.
            if (UpgradeEquipUtil.isUpgrade)
            {
                this.index = index;
                infoPanel.upgradeEffect2(index);
                InvokeRepeating("checkEffect", 0.5f, 1);
            }
            else
            {
                updateEquip(index);
            }
        }

        private int index;
        void checkEffect()
        {
            // The effect counts as finished once no GameObject named "castLightEffect" exists.
            // CancelInvoke with no arguments stops every pending Invoke on this component, not
            // only this poll.
            if (GameObject.Find("castLightEffect") == null)
            {
                CancelInvoke();
                updateEquip(index);
                UpgradeEquipUtil.isUpgrade = false;
            }
        }

		public void AfterSuitControl() {
			if(infoPanel != null) infoPanel.refreshList();
		}

		public void updateForce()
		{
            
            if (infoPanel != null)
            {
                infoPanel.updateForce();
            }
		}

        public void setFashionModel(int fashionID)
        {
            EquipVO equipData = new EquipVO();           
            // If getCloseORweaponByID is true, the built EquipVO fills the PART_CLOTH fashion
            // slot; otherwise it fills PART_WEAPON. The model is then rebuilt from the fashion
            // list.
            if (ToolUtil.getCloseORweaponByID(fashionID.ToString()))
            {
                equipData = equipData.getInstanceEquipVo(equipData,fashionID.ToString());
                PlayerData.getInstance().data.fashionList[ToolUtil.PART_CLOTH] = equipData;
            }
            else
            {
                equipData = equipData.getInstanceEquipVo(equipData,fashionID.ToString());
                PlayerData.getInstance().data.fashionList[ToolUtil.PART_WEAPON] = equipData;
            }
            infoPanel.changeModel();
        }

        internal void rRefineEquip(int id)
        {
            if (infoPanel != null)
            {
                infoPanel.RefineEffect(id);
            }
        }
	}
