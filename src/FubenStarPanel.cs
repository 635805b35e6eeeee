/*
 * Star timer shown during a dungeon. It reads two time limits, star_lvl.0 and star_lvl.1, from the
 * "fuben" config entry for the scene id rounded down to the hundred. It loads the atlas
 * asynchronously before building a circular fill and three stars. Each second onTimer counts p
 * down. When the first limit expires, star1 dims and the second limit starts. When the second
 * expires, star2 dims and the timer stops. The mini map is hidden while the panel lives and
 * restored on destroy outside a dungeon.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
    public class FubenStarPanel : MonoBehaviour
    {
		public static FubenStarPanel instance;
        private UISprite progress;
        private UISprite star1;
        private UISprite star2;
        private UISprite star3;
        private UILabel lblDesc;
        public UIAtlas atlas;
        private Dictionary<string, object> config;
        private int sceneId;
		private int used=0;
		private float p=10;
		private float total =0;
		private float total1=0;
		private float total2=0;
		private bool isRun=true;
		public FubenStarPanel(){
			instance = this;
		}
        void Start()
        {
            gameObject.AddComponent<UIPanel>().depth = 5;
            sceneId = PlayerData.getInstance().data.sceneId;
			config = ConfigManager.getInstance().getMiniJson("fuben");
			// For example, sceneId 10305 reads key "10300". p, total and total1 all start at the
			// first limit.
			total=total1=p=JsonUtil.getInt (config, (sceneId / 100 * 100) + ".star_lvl.0");
			total2=JsonUtil.getInt (config, (sceneId / 100 * 100) + ".star_lvl.1");

			// A first limit of 0 builds no UI and starts no timer; only the scene check runs.
			if(total!=0){
				LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas", "", "uiatlas").Replace("?",""), initUI, null, null, null, 2);
				InvokeRepeating("onTimer",1f,1f);
			}
			InvokeRepeating("check",1f,1f);
			MiniMapPanel.instance.gameObject.SetActive (false);
        }

        private void initUI(LoadParam param)
        {
            atlas = param.uiatlas;
    
            UICreate.createUISprite(gameObject, "fuben_star_bg", -10, 0, null, atlas);
            UICreate.createUISprite(gameObject, "fuben_star_circle1", -74, 0, null, atlas);
            progress = UICreate.createUISprite(gameObject, "fuben_star_circle2", -74, 0, null, atlas);
            progress.type = UIBasicSprite.Type.Filled;
            progress.invert = true;
			star1 = UICreate.createUISprite(gameObject, "star_1", -74, 13, null, atlas);
			star1.SetDimensions(22, 22);
			star2 = UICreate.createUISprite(gameObject, "star_1", -86, -10, null, atlas);
			star2.SetDimensions(22, 22);
			star3 = UICreate.createUISprite(gameObject, "star_1", -61, -10, null, atlas);
			star3.SetDimensions(22, 22);
			lblDesc = UICreate.createLabel(gameObject, string.Format(LanUtil.getValue("102637"),total,3), -18, -5, 100, 30);
			lblDesc.spacingY = 5;
            lblDesc.color = new Color(1, 1, 0);
			usedTime (used);
        }
		/// <summary>
		/// Syncs the timer to elapsed seconds. Before the atlas loads it only stores used, and
		/// initUI applies it later. If used is past the first limit and star1 is still lit, onTimer
		/// is forced to advance the stage. p then becomes the remaining combined time, so limits 60
		/// and 30 with used 70 give p 20.
		/// </summary>
		public void usedTime(int t){
			used = t;
			if (atlas == null)
				return;
			if(used>total1){
				if(star1.spriteName=="star_1"){
				p=0;
					onTimer();
				}	
				p=total1+total2-used;
			}else{
				p=total - used;
			}
		}
		/// <summary>
		/// Cancels first so a repeat call does not stack a second repeating timer.
		/// </summary>
		public void start(){
			CancelInvoke ("onTimer");
			InvokeRepeating("onTimer",1f,1f);
		}
		public void stop(){
			CancelInvoke ("onTimer");
		}
        private void onTimer()//倒计时ui
        {
			// Paused while the countdown panel exists.
			if(FubenCountDownPanel2.instance!=null)return;
            if (progress != null)
                progress.fillAmount = p / total;
            if (p > 0)
            {
                p--;
                return ;
            }
			if(progress==null){
				return;
			}
            if (star1.spriteName == "star_1")
            {
                star1.spriteName = "star_2";
				// Switches to the second limit. p is decremented once because this tick already
				// counts.
				p=total=total2;
				p--;
				lblDesc.text = string.Format(LanUtil.getValue("102637"),total,2);
            }
            else if (star2.spriteName == "star_1")
            {
				star2.spriteName = "star_2";
				lblDesc.text = LanUtil.getValue("102638");
            }else
            {
				
				isRun = false;
				CancelInvoke("onTimer");
            }
        }
        private void check()
        {
            // Compared by hundreds, so moving between scenes in the same hundred keeps the panel.
            if (sceneId / 100 != PlayerData.getInstance().data.sceneId / 100)
            {
				if(instance!=null)
                Destroy(gameObject);
            }
        }
		/// <summary>
		/// Only acts once the timer has finished and isRun is false; it lets the caller set the
		/// fill directly.
		/// </summary>
		public void setValue(float r)
		{
			if (isRun)
				return;
			progress.fillAmount = r;
		}
        void OnDestroy()
        {
			instance = null;
			if(!FuBenUtil.isFuben())MiniMapPanel.instance.gameObject.SetActive (true);
        }
    }
