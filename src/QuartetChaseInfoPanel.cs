/*
 * Shows the remaining time and the killed and remaining monster counts for the current scene, and
 * drives FubenStarPanel's progress bar from the countdown. Widgets exist only after the fubenAtlas
 * load completes, so setData keeps its first message and initUI replays it. A TimeManager
 * callback, onFresh, decrements the seconds left. stopTimer and startTimer, called from
 * PauseAndExit, detach and reattach that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

	public class QuartetChaseInfoPanel : MonoBehaviour	
	{
		public static QuartetChaseInfoPanel instance;
		
		private UISprite bg;
		private UILabel lblName;						//副本名称

 		private UILabel lblLeftTime;
 		private UILabel lblKill;
 		private NumberImage imgNum;
 		
 		private UIAtlas atlas;
 		
		/// <summary>
		/// Defaults to 1 so the progress ratio has a nonzero divisor before setData arrives.
		/// </summary>
		private int total = 1;
		private Proto50400903 data;
		public QuartetChaseInfoPanel()
		{
			instance = this;
		}
		List<Vector2> points = new List<Vector2>(){new Vector2(1581f,2058f),
													new Vector2(1826f,1423f),
													new Vector2(2845f,1147f),
													new Vector2(4043f,1510f)};
		/// <summary>
		/// Seconds remaining, set by setData and decremented only by onFresh.
		/// </summary>
		private int leftCount;
		void Start ()
		{
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""), initUI, null, null, null, 2);
		}
		void initBg()
		{
			bg = UICreate.createUISprite (this.gameObject, "fuben_titile_bg", -5, 40, null, atlas);
			
			bg.SetDimensions (210, 276, 1);
			bg.depth = -1;
			
			UISprite sp1 = UICreate.createUISprite (this.gameObject, "titleBg5", -5, 158, null, null);
			sp1.SetDimensions (200, 30);
			
			UICreate.createUISprite (this.gameObject, "seporate", 0, -44, null, atlas);
		}
		private void initUI (LoadParam param)
		{
		
			this.atlas = param.uiatlas;
			
			initBg ();
			
			lblName = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (0, 157, 0);
			// The name is looked up in the scene config under the key "<sceneId>.name".
			lblName.text = JsonUtil.getString (ConfigManager.getInstance ().getMiniJson ("scene"), PlayerData.getInstance().data.sceneId + ".name");
			
			 
			lblLeftTime = UICreate.createLabel (this.gameObject, LanUtil.getValue("102303"), -81, 79, 100, 30);
			lblLeftTime.color = new Color (49f / 255f, 221f / 255f, 101f / 255f);
			
			this.lblKill = UICreate.createLabel (this.gameObject, "", -81, 50, 100, 30);
			this.lblKill.color = new Color (49f / 255f, 221f / 255f, 101f / 255f);
			UILabel lbltxt = UICreate.createLabel (this.gameObject, LanUtil.getValue("102304"), -80, 20, 100, 30, 20);
			lbltxt.color = new Color (1, 253f/255, 74f/255, 1);

			this.imgNum = UICreate.create<NumberImage>(this.gameObject, 0, -16, 0);
			this.imgNum.prefix = "a";

			// Applies data that setData received before the widgets existed.
			if(data != null)
				setData(data);
			
		}
		
		
		/**杀死怪物数量，并更新总怪物数量***/
		public void setData (Proto50400903 _data)
		{
			// Only the first message is kept for the replay in initUI. The values below always
			// come from the new message, and the labels are skipped until initUI builds them.
			if(this.data == null)this.data = _data;
			leftCount = _data.left_sec;
			total = _data.total_sec;
			// Ticking starts only when time remains.
			if(leftCount > 0)
				TimeManager.add(onFresh);
			if(this.imgNum != null)this.imgNum.setNum(_data.left_monster, "");
			if(this.lblKill != null)this.lblKill.text = string.Format(LanUtil.getValue(112521), _data.killed_monster, _data.total_monster);
		}
		/**杀死怪物数量，并更新总怪物数量***/
		public void updateMonster(Proto.Proto80400902 data)
		{
			if(this.imgNum != null)this.imgNum.setNum(data.left_monster, "");
			if(this.lblKill != null)this.lblKill.text = string.Format(LanUtil.getValue(112521),data.killed_monster, data.total_monster);
		}
		private void onClick (GameObject g)
		{
			AudioUtil.playClickBtnSound ();
		}
		public void stopTimer ()
		{
			HookControl.Instance.Stop();
			TimeManager.remove(onFresh);
			// After 1 second, checkAtlas runs every half second until it restores a lost atlas.
			InvokeRepeating("checkAtlas", 1, 0.5f);
		}
		void checkAtlas()
		{
			// If the texture is gone, it borrows FubenStarPanel's atlas and cancels all invokes on
			// this component. Otherwise the panel shrinks to 1% scale while no texture is
			// available and returns to full scale once one is.
			if(FubenStarPanel.instance != null && bg != null && (bg.atlas == null || bg.atlas.texture == null))
			{
				this.transform.localScale = Vector3.one;
				bg.atlas = FubenStarPanel.instance.atlas;
				this.CancelInvoke();
			}
			else{
				if(bg == null || bg.atlas == null || bg.atlas.texture == null)
					this.transform.localScale = Vector3.one * 0.01f;
				else
					this.transform.localScale = Vector3.one;
			}
		}
		public void startTimer()
		{
			if(leftCount > 0)
				TimeManager.add(onFresh);
		}
		private void onFresh ()
		{
			// No ticking while the countdown panel exists or before initBg has run.
			if (FubenCountDownPanel2.instance != null || bg == null)
			{
				return;
			}
			if(bg.atlas == null || bg.atlas.texture == null)
			{
				if(FubenStarPanel.instance != null)
				{
					bg.atlas = FubenStarPanel.instance.atlas;
					this.transform.localScale = Vector3.one;
				}

			}
			
			leftCount--;
			if(this.lblLeftTime == null)return;

			// Seconds under 10 get a leading zero, e.g. 65 gives 1:05 and 130 gives 2:10.
			if(leftCount % 60 < 10)
				this.lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}",leftCount / 60, "0" + leftCount % 60);
			else
				this.lblLeftTime.text = LanUtil.getValue("102303") + string.Format("{0}:{1}",leftCount / 60, leftCount % 60);
			
			
			// The callback detaches itself once the count reaches zero.
			if(leftCount <= 0 )
			
				TimeManager.remove(onFresh);
			// The float cast keeps the ratio fractional, e.g. 90 of 180 seconds gives 0.5 instead
			// of 0.
			if(FubenStarPanel.instance != null)FubenStarPanel.instance.setValue(leftCount / (float)total);

		}
		void OnDestroy(){
			// Unloads the atlas texture and releases the shared fubenAtlas resource when the panel
			// is destroyed.
			if(this.atlas != null)
				Resources.UnloadAsset(this.atlas.texture);
			LoadManager.getInstance().removeResource (UrlManager.ModelPath ("fubenAtlas", "uiatlas"));
		}
	}
