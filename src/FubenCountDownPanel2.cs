/*
 * Shows a full-screen 3-2-1 countdown once the loading screen is gone, then starts the dungeon and
 * removes itself. Start polls check every 0.1 s after 2 s and arms check2 for 10 s later. initUI's
 * CancelInvoke stops both, so check2 only fires if loading is still showing then. The static
 * instance is read by FubenStarPanel, which pauses its timer while this panel exists.
 */
using Proto;
using AssemblyCSharp;
using UnityEngine;

    public class FubenCountDownPanel2:MonoBehaviour
    {
        public static FubenCountDownPanel2 instance;
        public FubenCountDownPanel2(){
            instance = this;
        }
        void Start() {
			if(FuBenUtil.dramaEffect!=null)Destroy (gameObject);
			else{
				// Polling waits for LoadingScreen to hide before any sprite is built.
				InvokeRepeating ("check",2,0.1f);
				Invoke("check2",10);
			}
        }
		/// <summary>
		/// Setting count to 0 makes countDown drop to -1 and take the finish branch at once. num is
		/// never touched there, so this works before initUI runs.
		/// </summary>
		void check2(){
			count = 0;
			countDown();
		}
        void check() { 
			if(!LoadingScreen.isShow){
				FrameTimerManager.getInstance("default").remove(check);
				initUI();	
			}
			if(FuBenUtil.isFiveElement())
				Destroy(gameObject);
        }
        void initUI()
        {
			CancelInvoke ();
            UIAtlas atlas = MyUISettings.number;
            num = UICreate.createUISprite(gameObject, "fb3", 0, 0, null, atlas);
            num.gameObject.AddComponent<UIPanel>().depth = 1;
            BoxCollider box = num.gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(GlobalVar.fullScreenWidth, GlobalVar.fullScreenHeight, 1);
			InvokeRepeating ("countDown",1,1);
        }
        private UISprite num;
        private int count = 3;
		/// <summary>
		/// count starts at 3 and initUI shows "fb3". Each tick decrements it: 2 shows "fb2", 1
		/// shows "fb1", and 0 starts the dungeon.
		/// </summary>
		private void countDown(){
			count--;
			if(count>0)num.spriteName = "fb"+count.ToString();
			else {
				if (!FuBenUtil.isFightingFuBen()) {
					if(FubenStarPanel.instance==null) UICreate.create<FubenStarPanel>(MainPanel.topRight, -160, -48-10, 0);
					AppFacade.getInstance().SendNotification("sStartFuben");
				}
				Destroy(gameObject);
			}
			if(!FuBenUtil.isFuben()&&!FuBenUtil.isArea()&&!FuBenUtil.isFightingFuBen()){
				CancelInvoke();
				Destroy(gameObject);
			}
        }
        void OnDestroy()
        {
            instance = null;
        }

    }
