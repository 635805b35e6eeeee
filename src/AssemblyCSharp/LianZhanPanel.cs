/*
 * Shows a kill-streak badge with two digit readouts (the first value passed to update and the
 * second value), using an atlas that is loaded asynchronously. update creates a single shared
 * panel on demand and forwards each new pair of values to updateData. Until the initUI callback
 * has built the widgets, updateData only records the values, and initUI replays them once it runs.
 * A frame-timer callback slides a clip window a step at a time; updateData restarts that slide.
 * The callback also disposes the panel once the player is outside the two dungeon types it checks.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

/**
 * 连斩数
 * @since 20150520
 */
namespace AssemblyCSharp {
	public class LianZhanPanel: MonoBehaviour {
		/// <summary>
		/// Shared panel that update creates and writes to; dispose and OnDestroy set it back to
		/// null.
		/// </summary>
		public static LianZhanPanel instance = null;
		private UIPanel panel;
		private UIPanel clipPanel;
		
		private NumberImage imgNum;
		private NumberImage imgKill;
		private UISprite bg1;
		private UISprite bg2;
		private UISprite bg3;
		private UIAtlas atlas;
		
		/// <summary>
		/// These keep the last values passed in, so they survive until the asynchronous atlas load
		/// finishes and are used to detect a change in the kill value.
		/// </summary>
		private int lastNum = 0;
		private int lastKill = 0;
		/// <summary>
		/// Clip offset for the sliding panel. updateData resets it to 0, and onMove lowers it by 1
		/// until -160, then sets it to -161 to stop.
		/// </summary>
		private int _x = -150;
		private void Start () {
			// initUI runs only after the atlas has loaded, so every widget field stays null until
			// then.
			LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas","","uiatlas").Replace("?",""),initUI);
		}
		
		private void initUI(LoadParam param) {
			atlas = param.uiatlas;
			bg1 = UICreate.createUISprite(gameObject,"lianzhan_bg2",-2,40,null,atlas);
			
			
			clipPanel = gameObject.AddComponent<UIPanel>();
			clipPanel.depth = 3;
			clipPanel.clipping = UIDrawCall.Clipping.SoftClip;
			clipPanel.clipOffset = new Vector2(0,0);
			clipPanel.baseClipRegion = new Vector4(0,0,300,200);
			
			// The first background gets its own panel at depth 1, placing it under the sliding
			// panel (depth 2) and the outer clip panel (depth 3).
			bg1.gameObject.AddComponent<UIPanel>().depth = 1;
			
			panel = UICreate.createGameObject(gameObject,-13,37).AddComponent<UIPanel>();
			panel.clipping = UIDrawCall.Clipping.SoftClip;
			panel.clipOffset = new Vector2(_x,0);
			panel.baseClipRegion = new Vector4(23,12,230,144);
			panel.depth = 2;
			
			bg2 = UICreate.createUISprite(panel.gameObject,"lianzhan_bg1",0,0,null,atlas);
			
			bg3 = UICreate.createUISprite(gameObject,"lianzhan_bg3",0,0,null,atlas);
			bg3.depth = -1;
			
			imgNum = UICreate.create<NumberImage>(gameObject,40,25);
			imgNum.numWidth = 27;
			imgNum.prefix = "b";
			
			imgKill = UICreate.create<NumberImage>(gameObject,26,-26);
			imgKill.numWidth = 20;
			imgKill.prefix = "b";
			imgKill.setDimensions(20,30);
			imgKill.setLocation(26,-26,0);
			
			
			// lastKill is copied first because the next call resets it to 0. The second call then
			// sees a changed value and plays the slide-in: with lastKill 5, the kill readout
			// enters from 70 units lower.
			int kill = lastKill;
			updateData(0,lastNum);
			updateData(kill,lastNum);
			
			// The default frame timer keeps calling onMove until dispose removes it.
			FrameTimerManager.getInstance("default").add(5,0,onMove);
		
		}
		
		/**
		 * @param num 连斩数
		 * @param kill 杀戮数
		 */ 
		public static void update(int num,int kill) {
			// Created lazily under the top-right UI root, 400 units left of that root's x
			// position.
			if (instance == null) {
				instance = UICreate.create<LianZhanPanel>(DataUtils.getTopRightGo,DataUtils.getTopRightGo.transform.localPosition.x-400,-255);
			}
			instance.updateData(num,kill); 
		}

		/// <summary>
		/// Safe to call before initUI: the imgNum check skips all widget work, but the values are
		/// still stored for initUI to replay.
		/// </summary>
		private void updateData(int kill,int num) {
			gameObject.SetActive(true);
			_x = 0;
			if (imgNum != null) {
				imgNum.setNum(num,"");
				imgKill.setNum(kill,"");
				//判断是否需要播放动画
				if(lastKill!=kill){
					Vector3 _v = new Vector3(48,-26,0);
					imgKill.transform.localPosition = new Vector3(_v.x,_v.y-70,_v.z);
					TweenPosition.Begin(imgKill.gameObject,0.1f,_v).method = UITweener.Method.EaseInOut;
				}else{
					imgKill.transform.localPosition = new Vector3(48,-26,0);
				}
				// Resets the outer clip so the badge is visible again after onMove moved the clip
				// away.
				clipPanel.clipOffset = new Vector2(0,0);
			}
			lastNum = num;
			lastKill = kill;
			
			// If the loaded atlas or its texture is missing, all three backgrounds borrow the
			// atlas from FubenStarPanel's shared instance.
			if(bg1 != null && (bg1.atlas == null || bg1.atlas.texture == null)){
				bg2.atlas = bg3.atlas = bg1.atlas = FubenStarPanel.instance.atlas;
			}
			if(!gameObject.activeSelf) gameObject.SetActive(true);
		}
		
		private void onMove() {
			// Starting from 0, the offset steps through 0 to -159 (160 calls). At -160 the outer
			// clip moves down by 100, and _x becomes -161 so neither branch runs again.
			if (_x > -160) {
				panel.clipOffset = new Vector2(_x,0);
				_x -= 1;
			} else if (_x == -160){
				clipPanel.clipOffset = new Vector2(0,-100);
				_x = -161;	
			}
			if (!FuBenUtil.isZhanYaoFuBen() && !FuBenUtil.isYouLinHeFuBen()){
				dispose();
			}
			
			// Hides the panel while the background has no usable atlas. A later updateData makes
			// it visible again.
			if(bg1 != null && (bg1.atlas == null || bg1.atlas.texture == null))  gameObject.SetActive(false);
		}
		
		public void dispose() {
			instance = null;
			FrameTimerManager.getInstance("default").remove(onMove);
			Destroy(gameObject);
		}
		
		private void OnDestroy()
        {
			instance = null;
			// Releases the atlas texture and drops the cached module resource, so the next panel
			// loads the atlas again.
			if(atlas != null)  Resources.UnloadAsset(atlas.texture);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas","uiatlas"));
		}
	}
}
