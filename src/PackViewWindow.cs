/*
 * Shows a modal pack item list next to other windows, embedding a PackListContainer. On start it
 * registers a PackViewMediator, whose notifications drive the reload and update methods here.
 * windowType is passed to every setPackItemsData call and, together with open auction or mail
 * windows, decides whether bulk sale is enabled. destroy disposes the list, closes the shop
 * windows through menuOpen notifications, and unregisters the mediator.
 */
using UnityEngine;
using AssemblyCSharp;

public class PackViewWindow : Window
	{		
		private PackViewMediator mediator;
		private PackListContainer listContainer;
		private int windowType = 0;
        /// <summary>
        /// These two values are copied into the list container only in initUI, so changing them
        /// after OnStart does not reach the list.
        /// </summary>
        public float StartPositionX = -0.44f;
	    public float EndPositionX = 1.5f;

		public PackViewWindow() : base()
		{
			isModel = true;
		}
		
		protected override void OnStart()
		{
			initUI();
			gameObject.name = "packView";
			mediator = new PackViewMediator(this);
			AppFacade.getInstance().RegisterMediator(mediator);

			if(WriteMailPane.instance != null){
				// This gives the mail pane a reference back to this window; destroy later calls
				// SetLocalPos on the same pane.
				WriteMailPane.instance.pack = this;
			}
		}
	
		public override void destroy ()
		{
			//解锁
			PackUtil.getInstance().isAllSale = false;
			listContainer.dispose();
			listContainer = null;
			
			base.destroy ();
			
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("shop",-1,ModuleParam.ACTION_CLOSE,null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pointsshopwindow", -1, ModuleParam.ACTION_CLOSE, null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionShop", -1, ModuleParam.ACTION_CLOSE, null));
			// The mediator is removed by name only after the close notifications are sent.
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			if(WriteMailPane.instance != null){
				WriteMailPane.instance.SetLocalPos();
			}
			ShowWin.getInstance().resetTween();
			if(PackUtil.getInstance().allSaleList!=null){
				PackUtil.getInstance().allSaleList.Clear();
			}
		}

		protected void initUI()
		{
			setSize(510, 520);
			this.setBGStyle("defaultBaseboard0");
			
			GameObject listConGo = new GameObject();
			listContainer = listConGo.AddComponent<PackListContainer>();
			listContainer.name = "listContainer";
			listConGo.layer = content.layer;
			listConGo.transform.parent = content.transform;
			
			listContainer.gameObject.transform.localPosition = new Vector3(75, -15, 0);
		    listContainer.StartPositionX = StartPositionX;
            listContainer.EndPositionX = EndPositionX;

			listContainer.setDepth(getParentDepth() + 1);
			
			// This runs once here with the default windowType of 0, and again from setWindowType
			// whenever the type changes.
			checkSaleState();
			
			// The first load of page 1 is deferred 0.1 seconds through a string-named Invoke.
			Invoke("rPackSort",0.1f);
		}

		private void checkSaleState(){
            if (listContainer == null) return;
            // Bulk sale is turned off while an AuctionWindow or WriteMailPane exists or windowType
            // is 13 or 14; otherwise it is turned on.
            if(AuctionWindow.instance != null || WriteMailPane.instance != null || windowType == 13 || windowType == 14){
				listContainer.setIsAllSale(false,true);
			}else{
				listContainer.setIsAllSale(true,false);
			}
		}
		
		public void updateItems(UpdateVO vo){
			listContainer.updateItems(vo);
		}

		public void rGetPackInfo(){
			listContainer.setPackItemsData(windowType, 1, 0);
		}

		public void rPackSort(){
            if (listContainer != null)
            {
                listContainer.setPackItemsData(windowType, 1, 0);
            }
		}
		
		public void updateMoney(){
            if (listContainer != null) listContainer.updateMoney();
		}
		
		public void updateSale(int s){
			listContainer.updateSale(s);
		}

		public void listItemInitOver(){
			listContainer.listItemInitOver();
		}

		/// <summary>
		/// This re-evaluates the sale state and reloads page 1. If listContainer is still null,
		/// both steps return early and initUI later uses the stored type.
		/// </summary>
		public void setWindowType(int type){
			windowType = type;
			checkSaleState();
			rPackSort();
		}
	}
