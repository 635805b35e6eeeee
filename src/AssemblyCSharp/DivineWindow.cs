/*
 * Divine window with two layouts chosen by DivineUtil.currentMode: the normal layout of unusual,
 * product, divine and message panels, and a challenge layout with one ChallengePanel. OnStart
 * always builds the normal layout and registers a DivineMediator, whose notifications land on the
 * set* and enable/disable methods here, each forwarding to one panel. Panels are refreshed with a
 * null argument. destroy tears the normal layout down and unregisters the mediator.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class DivineWindow:Window
	{	
		protected override void OnStart ()
		{
			setSize(978,510);
			gameObject.name="divine";	
			initUI ();
		}

		private DivineMediator mediator;
        private UnusualPanel unusualPanel;
		private ProductPanel productPanel;
		private DivinePanel divinePanel;
		private MessagePanel messagePanel;
        private ChallengePanel challengePanel;
		private UIAtlasSimpleBg normalModeBg;
		/// <summary>
		/// The normal panels and mediator are built only if they are not already present,
		/// because initUI itself checks for nothing already present.
		/// </summary>
		public void InitUIByMode()
		{
            // Mode 1 adds the challenge panel; 0 and every other value fall back to the normal
            // layout.
            switch (DivineUtil.currentMode)
            {
                case 0:
                    if (divinePanel == null) initUI();
                    break;
                case 1:
                    initUIChallenge();
                    break;
                default:
                    if (divinePanel == null) initUI();
                    break;
            }
		}

		/// <summary>
		/// Relies on mediator being set, which holds because OnStart always runs initUI. The atlas
		/// is released only after the panels and background are disposed.
		/// </summary>
		public override void destroy ()
		{
			if(divinePanel!=null){
				divinePanel.dispose();
				divinePanel=null;
			}
			if(messagePanel!=null){
				messagePanel.dispose();
				messagePanel=null;
			}
			if(productPanel!=null){
				productPanel.dispose();
				productPanel=null;
			}
			if(unusualPanel!=null){
				unusualPanel.dispose();
				unusualPanel=null;
			}
			if(normalModeBg!=null){
				normalModeBg.Clean();
				normalModeBg=null;
			}
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("divine","uiatlas"));
			LoadManager.UnloadUnusedAssets();
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			base.destroy ();
		}
		
		/// <summary>
		/// All four panels sit at the content origin with unit scale and are active at the same
		/// time.
		/// </summary>
		protected void initUI ()
		{																		
			normalModeBg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("divine","divine_bg","uiatlas"), 520, -225, 538, 310);

			GameObject gUnusualPanel = new GameObject();
            unusualPanel = gUnusualPanel.AddComponent<UnusualPanel>();	
			gUnusualPanel.transform.parent=content.transform;
			unusualPanel.setLocation(0f,0 ,0);	
			unusualPanel.name="unusualPanel";
			unusualPanel.transform.localScale =new Vector3(1,1,1);
			unusualPanel.gameObject.SetActive(true);

			GameObject gProductPanel = new GameObject();
			productPanel =  gProductPanel.AddComponent<ProductPanel>();				
			gProductPanel.transform.parent=content.transform;
			productPanel.setLocation(0f,0,0);	
			productPanel.name="productPanel";
			productPanel.transform.localScale =new Vector3(1,1,1);
			productPanel.gameObject.SetActive(true);

			GameObject gDivinePanel = new GameObject();	
			divinePanel = gDivinePanel.AddComponent<DivinePanel>();		
			gDivinePanel.transform.parent=content.transform;
			divinePanel.setLocation(0f,  0, 0);	
			divinePanel.name="divinePanel";
			divinePanel.transform.localScale =new Vector3(1,1,1);
			divinePanel.gameObject.SetActive(true);
			
			GameObject gMessagePanel = new GameObject();	
			messagePanel =  gMessagePanel.AddComponent<MessagePanel>();				
			gMessagePanel.transform.parent=content.transform;
			messagePanel.setLocation(0f,0,0);		
			messagePanel.name="messagePanel";
			messagePanel.transform.localScale =new Vector3(1,1,1);
			messagePanel.gameObject.SetActive(true);
					
			// The mediator is registered before the five requests go out, so its notification
			// interests are in place for any replies.
			mediator = new DivineMediator (this);
			AppFacade.getInstance().RegisterMediator (mediator);

			AppFacade.getInstance().SendNotification("sDivineInfo");		
			AppFacade.getInstance().SendNotification("sDivineOpenPanel");
			AppFacade.getInstance().SendNotification("sDivineDetailInfo");
			AppFacade.getInstance().SendNotification("sGetUnusualInfo");
			AppFacade.getInstance().SendNotification("sGetAwardRecord");
		}

        /// <summary>
        /// Sends only sDivineInfo; the panel's cells stay empty until refreshChallengeList reaches
        /// setChallengeData.
        /// </summary>
        protected void initUIChallenge()
        {
            GameObject gChallengePanel = new GameObject();
            challengePanel = gChallengePanel.AddComponent<ChallengePanel>();	
            gChallengePanel.transform.parent = content.transform;
            challengePanel.setLocation(0f, 0, 0);
            challengePanel.name = "challengePanel";
            challengePanel.transform.localScale = new Vector3(1, 1, 1);
            challengePanel.gameObject.SetActive(true);

            AppFacade.getInstance().SendNotification("sDivineInfo");
        }
		/// <summary>
		/// Redraws the product and message panels, each with a null argument.
		/// </summary>
		public void setPanelData(){
			productPanel.setData(null);		
			messagePanel.setData(null);
		}
		//显示消耗
		public void setPanelCostData(){		
			divinePanel.setData(null);		
		}
        /// <summary>
        /// Needs initUIChallenge to have run first; challengePanel is null in the normal layout.
        /// </summary>
        public void setChallengeData()
        {
            challengePanel.setData(null);
        }
		public void refreshMessageList(){
			messagePanel.setData(null);
		}
		public void setUnusualPanelData(){
			unusualPanel.setData(null);
		}
		//非第一次套餐，则显示抽到的物品
		public void showOwnItemEffect(int status){		
			// status is not used, so the effect is the same for any value.
			productPanel.showDivineEffects();
		}
		/// <summary>
		/// Left empty: a first-time effect notification changes nothing on screen.
		/// </summary>
		public void showOwnItemEffectFirstTime(){

		}
		
		public void disableDivineButtons()
		{
			divinePanel.disableDivineButtons();
		}
		
		public void enableDivineButtons()
		{
			divinePanel.enableDivineButtons();
		}
		
		//模拟人点击
		public void DivinePanelDivineOnceButtonClick(){
			// Calls the panel's click handler directly with a null sender, the same way a button
			// press would but without the GameObject.
			divinePanel.onDivine(null);		
		}	

		public void DivinePanelDivineAllButtonClick(){
			divinePanel.onAllDivine(null);	
		}
	}
}
