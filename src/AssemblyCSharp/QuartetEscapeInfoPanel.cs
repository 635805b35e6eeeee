/*
 * Shows a dungeon info panel: once its atlas loads, it builds a background, a wave progress bar
 * with five gem sprites, and labels for the scene name, the countdown and per-monster kill counts.
 * setData can arrive before the UI exists. The message is stored and replayed at the end of
 * initUI, but the wave bookkeeping in it runs at once. Wave changes go through updateBo, which
 * widens the bar, records lastBo and, when auto-hooking, schedules a move to a fixed point.
 * onFresh is a per-tick countdown registered with TimeManager. stopTimer detaches it and starts
 * checkAtlas polling.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	//四色缺口
	public class QuartetEscapeInfoPanel:MonoBehaviour
	{
		/// <summary>
		/// Set in the constructor, so it refers to the most recently constructed panel.
		/// </summary>
		public static QuartetEscapeInfoPanel instance;

		UISprite taskbg, titleBg, progress_bg1, progress_bg, bg;
		UILabel lblName, lblLeftTime, lblProgress, lblKillInfo, lblMonsterInfo;
		private UIAtlas atlas;
		private Proto50400903 data;
		
		/// <summary>
		/// Highest wave seen so far. -1 lets any first wave, including 0, pass the check in
		/// setData, and stopTimer resets it to -1.
		/// </summary>
		public int lastBo = -1;

		/// <summary>
		/// Index into hookPoint, set to current_wave - 2 in updateBo. go ignores values outside the
		/// list.
		/// </summary>
		private int index;

		/// <summary>
		/// Scene points the player is moved to by go: wave 2 maps to the first entry and wave 5 to
		/// the last.
		/// </summary>
		private List<Vector2> hookPoint = new List<Vector2>()
		{
			new Vector2 (2469, 547),
			new Vector2 (4080, 547),
			new Vector2 (5730, 547),
			new Vector2 (7410, 547)
		};

		public QuartetEscapeInfoPanel():base()
		{
			instance = this;
		}
		
		void Start()
		{
			// Any '?' is stripped from the atlas URL. initUI runs as the load callback, so every
			// widget stays null until then.
			LoadManager.getInstance ().LoadModuleResource (UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""), initUI);
		}

		private void initBg()
		{
			bg = UICreate.createUISprite (this.gameObject, "fuben_titile_bg",-10,47,null,atlas);
			bg.SetDimensions (220, 290, 1);
			bg.depth = -1;
			
			progress_bg1 = UICreate.createUISprite (this.gameObject, "progress_bg1",-4, 5,null,atlas);
			// The track is scaled rather than sized, spanning 175 units behind the fill bar.
			progress_bg1.transform.localScale = new Vector3 (175, 5, 1);
			
			// The fill bar is anchored on its left edge at x -90, so widening it grows it
			// rightward from a fixed start.
			progress_bg = UICreate.createUISprite (this.gameObject, "progress_bg2",-90, 5,null,atlas);
			progress_bg.SetDimensions (1, 5);
			progress_bg.pivot = UIWidget.Pivot.Left;
			progress_bg.transform.localPosition = new Vector3(-90,5);
			
			// Five gem markers sit 36 units apart at x -60, -24, 12, 48 and 84, the same step the
			// bar grows by per wave.
			for(int i=0;i<5;i++)
			{
				UICreate.createUISprite(gameObject,"gem",-60+i*36,4,null,atlas);
			}
			this.titleBg = UICreate.createUISprite(this.gameObject,"titleBg5",-1,158,null,null);
			this.titleBg.SetDimensions(216,31,1);
			this.titleBg.type = UISprite.Type.Sliced;
		}
		
		private void initUI(LoadParam param)
		{
			this.atlas = param.uiatlas;

			this.initBg();
			this.lblName = UICreate.createLabel(this.gameObject,"", 0, 0, 100, 30, 20);
			this.lblName.pivot = UIWidget.Pivot.Center;
			this.lblName.transform.localPosition = new Vector3(0,158,0);
			this.lblName.text = JsonUtil.getString (ConfigManager.getInstance ().getMiniJson ("scene"), PlayerData.getInstance ().data.sceneId + ".name");
			
			this.lblLeftTime = UICreate.createLabel(this.gameObject,"", -81, 73, 100, 30, 20);
			this.lblLeftTime.color = new Color(49/255f,221/255f,101/255f);
			
			this.lblProgress = UICreate.createLabel(this.gameObject,LanUtil.getValue(112518), -81, 35, 100, 30, 20);
			this.lblProgress.color = new Color(49/255f,221/255f,101/255f);
			
			this.lblKillInfo = UICreate.createLabel(this.gameObject,"", -81, -40, 100, 30, 20);
			this.lblKillInfo.color = new Color(255/255f,253/255f,74/255f);
			this.lblKillInfo.pivot = UIWidget.Pivot.TopLeft;
			
			// Replays a message that setData stored before the widgets existed.
			if(this.data!=null)this.setData(this.data);
		}
		
		public void setData(Proto50400903 data)
		{
			this.data = data;
			// leftCount is the seconds value that onFresh counts down.
			this.leftCount = data.left_sec;
			
			// Only a higher wave calls updateBo here, so repeating the same wave does not
			// reschedule the hook move.
			if(data.current_wave>this.lastBo)
			{
				this.lastBo = data.current_wave;
				Proto80400904 testBo = new Proto80400904();
				testBo.current_wave = data.current_wave;
				this.updateBo(testBo);
			}
			
			// Before initUI finishes, only the data and wave state are kept. The rest runs when
			// initUI replays setData.
			if (this.lblLeftTime == null)
				return;
			
			this.onFresh();
			
	//BO显示
			this.progress_bg.SetDimensions(data.current_wave*36, 5, 1);

			FuBenUtil.left_relive = data.left_relive;

			string info = "";
			int len = data.monster_rec.Count;
			for (int i = 0; i < len; i++)
			{
				ProtoMonster monster = data.monster_rec [i];
				string name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"),monster.sort.ToString()+".name");
				// Each line shows the monster's configured name, the number killed (total minus
				// left) and the total: 10 total with 4 left gives 6 of 10.
				info += string.Format(LanUtil.getValue("102631"),name, monster.total_amount-monster.left_amount, monster.total_amount)+"\n";
			}
			if (this.lblKillInfo != null)
				this.lblKillInfo.text = info;
			
			if (FuBenUtil.isQuartetEscape())
				TimeManager.add (onFresh);

	//触发特效
			List<object> spx = MapUtil.getEffects(PlayerData.getInstance().data.sceneId) as List<object>;
			for (int i = 0; i < spx.Count; i++) 
			{
				Dictionary<string, object> de = spx[i] as Dictionary<string, object>;
				ScData sc = new ScData ();
				sc.roleId = 100 + i;
				sc.kind = AnKind.EFFECT;
				sc.category ="sceneEffect";
				sc.srcCid = de["src"].ToString();
				sc.px = int.Parse(de["px"].ToString());
				sc.py = int.Parse(de["py"].ToString());
				string[] rots = de["rotation"].ToString().Split(new char[]{','});
				sc.rotation = new Vector3(int.Parse(rots[0]),int.Parse(rots[1]),int.Parse(rots[2]));
				ThingUtil.addEffect(sc);
			}
		}
		
		public void updateMonster(Proto80400902 data)
		{
			if (this.data == null || this.lblKillInfo == null)
				return;
			string info = "";
			// Per-monster counts show while lastBo is below total_wave. From the final wave on, a
			// fixed text replaces them.
			if(this.lastBo<this.data.total_wave)
			{
				int len = data.monster_rec.Count;
				for (int i = 0; i < len; i++) 
				{
					ProtoMonster monster = data.monster_rec [i];
					string name = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("robot"),monster.sort.ToString()+".name");
					//已出现怪物/总数
					info += string.Format(LanUtil.getValue("102631"),name, monster.total_amount-monster.left_amount, monster.total_amount)+"\n";
				}
			}
			else
			{
				info = LanUtil.getValue(112524);
			}
			
			this.lblKillInfo.text = info;
		}
		
		public void updateBo(Proto80400904 data)
		{
			// Wave 0 changes nothing, not even the hook index.
			if(data.current_wave == 0)
			{
				return;
			}
			
			if (this.progress_bg != null)
				this.progress_bg.SetDimensions(data.current_wave * 36, 5, 1);
			if(data.current_wave>this.lastBo)
			{
				this.lastBo = data.current_wave;
			}
			// Map state receives lastBo rather than the incoming wave, so a lower wave arriving
			// late does not roll it back.
			FuBenUtil.getInstance().changeMpt(PlayerData.getInstance().data.sceneId, this.lastBo);
			
			this.index = data.current_wave-2;
			// With auto-hook on, go runs five seconds later using the index set just above.
			if(GlobalVar.hooking)Invoke("go",5f);
		}
		
		private void go()
		{
			if(this.index <this.hookPoint.Count && this.index>=0)GlobalVar.player.moveToObject(this.hookPoint[this.index], RolePlayer.SCENE);
			
		}
		
		public void stopTimer()
		{
			TimeManager.remove (onFresh);
			this.lastBo = -1;
			// Polls every 0.5 s after a 1 s delay. Polling stops only once bg takes
			// FubenStarPanel's atlas.
			this.InvokeRepeating("checkAtlas", 1, 0.5f);
			//停止倒数
		}

		public void startTimer()
		{
			if(leftCount > 0)
				TimeManager.add (onFresh);
		}

		private void checkAtlas()
		{
			// If bg lacks a usable texture and FubenStarPanel exists, bg borrows that atlas and
			// all invokes are cancelled. Otherwise the panel shrinks to 1% scale until a texture
			// is present.
			if(FubenStarPanel.instance != null && bg != null && (bg.atlas == null || bg.atlas.texture == null))
			{
				this.transform.localScale = Vector3.one;
				this.bg.atlas = FubenStarPanel.instance.atlas;
				CancelInvoke ();
			}
			else
			{
				if (this.bg == null || this.bg.atlas == null || this.bg.atlas.texture == null)
					this.transform.localScale = Vector3.one * 0.01f;
				else 
					this.transform.localScale = Vector3.one;
			}

		}
		
		/// <summary>
		/// Keeps the ImageAlert to one showing per panel instance.
		/// </summary>
		private bool isShowWord = false;
		private int leftCount;

		private void onFresh()
		{
			// While FubenCountDownPanel2 exists, the tick is skipped entirely and leftCount does
			// not drop.
			if (FubenCountDownPanel2.instance != null || this.bg == null)
				return;

			if(!isShowWord)
			{
				ImageAlert.show("s20200_1", 230);
				isShowWord = true;
			}
			
			if(this.bg.atlas == null||this.bg.atlas.texture == null)
			{
				if(FubenStarPanel.instance != null)
				{
					// When bg's texture is missing, bg and both bar sprites borrow
					// FubenStarPanel's atlas.
					this.progress_bg1.atlas = this.progress_bg.atlas = this.bg.atlas = FubenStarPanel.instance.atlas;
					this.transform.localScale = Vector3.one;
				}
			}
			
			this.leftCount--;
			
			if(this.lblLeftTime == null)
				return;
			
			// Seconds below 10 get a leading zero, so 125 gives minute 2 and "05".
			if (leftCount % 60 < 10)
				this.lblLeftTime.text = string.Format (LanUtil.getValue("105302"), leftCount / 60, "0" + leftCount % 60);
			else
				this.lblLeftTime.text = string.Format (LanUtil.getValue("105302"), leftCount / 60, leftCount % 60);

			// The tick deregisters itself once the count reaches zero.
			if (leftCount <= 0)
			{
            	TimeManager.remove (onFresh);
			}

		}

		void OnDestroy()
		{
			// Releases the module resource first. The atlas texture is unloaded and destroyed only
			// if initUI ever set the atlas.
			LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("fubenAtlas", "uiatlas"));
			
			if (atlas == null)
				return;

			Resources.UnloadAsset (atlas.texture);
			
			GameObject.Destroy (atlas.texture);
		}
		
	}
}
