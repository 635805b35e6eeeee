/*
 * Runs a timed gathering progress bar. show builds a bar sprite with a background child and a
 * UIPanel, either under the thing layer or under the thing's title label, plus an optional effect.
 * It then registers frameScript with the "default" frame timer. Each tick widens the bar until
 * currFrame reaches totalFrame, then stop(true) runs the callback. Otherwise stop sends an
 * interrupt, destroys the UI, clears the effect name and path and unregisters the tick. EffectName
 * and EffectPath must be set before every show, because stop clears them.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp
{
	public class SkillPrepare
	{
		/// <summary>
		/// Bar width in pixels when the count is complete. For example, at tick 30 of 60 the bar is
		/// 30/60*108 = 54 wide.
		/// </summary>
		private const int w = 108;
		public static SkillPrepare instance;
		public PrepareEnd callback;
		private UISprite fg = null;
		private bool isRunning = false;
		private float currFrame = 0,totalFrame = 0;
		private GameObject collectEffect;
		private bool isSetThumb = false;
		private UIEffect effect;
		private string effectName,effectPath;
		/// <summary>
		/// When already running, only the callback, counter and width are reset, and the existing
		/// sprite and timer registration are reused. A null thing or avatar, or a missing title
		/// when isInObj is set, returns without doing anything.
		/// </summary>
		public void show(ThingPlayer thing,int totalSec,PrepareEnd callBack=null,string tipStr="",bool isInObj=false,int offsetY=-30)
		{
			if (thing == null || thing.avatar == null)
				return;
			if (!isRunning)
			{
				isSetThumb = false;
				Vector3 playerPos = GlobalVar.player.avatar.transform.position;
				// px and py are used only to position the effect; the bar gets its own position
				// further down.
				float px = 0;float py = 100;
				if (isInObj)
				{
				    UILabel uilabel=thing.GetTitle();
				    if(uilabel==null)return;
			        Transform trans = uilabel.transform;
			        
			        fg = UICreate.createUISprite(trans.gameObject,"collect_bg2",0,0);
		            fg.depth = 1;
					// px is nonzero only when the player is past a camera edge, and then it is the
					// player's distance beyond that edge.
					if (playerPos.x < SceneRange.cameraRange.xMin)
						px = playerPos.x - SceneRange.cameraRange.xMin;
					else if (playerPos.x > SceneRange.cameraRange.xMax)
						px = playerPos.x - SceneRange.cameraRange.xMax;
				} else {
					if (playerPos.x < SceneRange.cameraRange.xMin)
						px = thing.data.px - SceneRange.cameraRange.xMin;
					else if (playerPos.x > SceneRange.cameraRange.xMax)
						px = thing.data.px - SceneRange.cameraRange.xMax;
					else px = thing.data.px - playerPos.x;
					// Picks the effect height from which side of the thing the player stands on.
					// With the default offsetY of -30, py is 65 or 125.
					if (playerPos.z < thing.data.py)
					{
						py = 35 + (offsetY* (-1));
					} else {
						py = 95 + (offsetY* (-1));
					}
					fg = UICreate.createUISprite(DataUtils.getThingGo,"collect_bg2",0,0);
					fg.depth = 1;
				}

				// The effect is created only when both name and path were set beforehand.
				if (effectName != null && effectPath != null)
				{
					//尝试调大正常时收集技能的播放技能光的图片大小
					effect=UICreate.createEffect(DataUtils.getMainUIGo,UrlManager.ModelPath(effectName,effectPath),px,py,0,null);
				}
				fg.pivot = UIWidget.Pivot.Left;
				fg.SetDimensions(1,10);
				// A BoxCollider is added if missing so its scaled height can offset the bar from
				// the thing's position.
				BoxCollider bc=thing.avatar.GetComponent<BoxCollider>();
				if(bc==null)
				{
					bc=thing.avatar.AddComponent<BoxCollider>();
				}

				//npc上显示读条时的坐标地方
				float bottom=bc.size.y*bc.transform.localScale.y;
				// Subtracting 54, half of w, shifts the left-pivoted bar left by half its full
				// width. The 180-degree X rotation flips it to face the layer's orientation.
				fg.transform.localPosition = new Vector3(thing.data.px-54,-45,thing.data.py-bottom+offsetY);
				fg.transform.localEulerAngles = new Vector3(180f,0f,0f);

				if(thing.data.scene_id.ToString()=="40010")fg.transform.localPosition = new Vector3(thing.data.px-54,-140,thing.data.py-bottom-30);

				if(isInObj) //这个判断标识在boss按钮上读条准确位置
				{
					fg.transform.localPosition = new Vector3(-77,80,0);
					fg.transform.localEulerAngles=Vector3.zero;
					fg.transform.localScale=Vector3.one;
				}
				// The fixed-size background is a child of the growing bar, so it moves with it and
				// is destroyed with it.
				UISprite temp = UICreate.createUISprite(fg.gameObject,"collect_bg",0,0);
				temp.pivot = UIWidget.Pivot.Left;
				temp.name = "Background";
				temp.SetDimensions(166,25);
				temp.transform.localPosition = new Vector3(-30,-.5f,0);
				
				UIPanel panel = fg.gameObject.AddComponent<UIPanel>();
				panel.depth = 20;
			} 
			callback = callBack;
			currFrame = 0;
			// Ticks to completion: for example, 3 seconds gives 60 ticks.
			totalFrame = totalSec*20;				//调节读条时间
			if (fg != null)
			{
				fg.type = UISprite.Type.Simple;
				fg.width = 1;
			}
			// Registers frameScript only once per run, so repeated show calls do not stack tick
			// handlers.
			if(!isRunning)
			{
				FrameTimerManager.getInstance("default").add(1,0,frameScript);
				isRunning = true;
			}
		}
		
		/// <summary>
		/// The width is truncated to int, for example 15/60*108 = 27. Below 38 pixels the sprite is
		/// drawn Simple, and from 38 up it is Sliced. With totalSec 0 the run stops at the first
		/// tick.
		/// </summary>
		private void frameScript()
		{
			currFrame++;
			//刷新采集技能读条头的地方
			fg.SetDimensions( (int)((currFrame/totalFrame)*w), 10);
			
			if (fg.width < 38)
				fg.type = UISprite.Type.Simple;
			else fg.type = UISprite.Type.Sliced;
			
			if (currFrame >= totalFrame)
			{
				stop(true);
			}
		}
		
		/// <summary>
		/// doCallBack is true only on natural completion; any other stop counts as an interrupt and
		/// notifies the server. positionCancel matters only in scene 40003.
		/// </summary>
		public void stop(bool doCallBack = false,bool positionCancel = false)
		{
			if(isRunning)
			{
				if (callback != null && doCallBack)
				{
					GlobalVar.player.fight.setBasicSkill();
					callback();
				} 
				GlobalVar.player.animationControl.SetAction(0,1,false);
				if (!doCallBack)
				{
					PlayerConnect.sCollectInterrupt();
				}
				
				// Destroying the bar also destroys its children: the background, the panel and any
				// collectEffect parented by OnLoadComplete.
				if (fg != null) 	GameObject.Destroy(fg.gameObject);
				if (effect != null)
				{
					GameObject.Destroy(effect.gameObject);
					effect = null;
				}

				if(effectName!=null)
				{
					effectName=null;
				}

				if(effectPath!=null)
				{
					effectPath=null;
				}
				
				// Unregistering before clearing isRunning ensures no further tick reaches the
				// destroyed sprite.
				FrameTimerManager.getInstance("default").remove(frameScript);
				isRunning = false;
				
				//天空之城采集传送
				if(PlayerData.getInstance().data.sceneId == 40003)
				{
					if (!positionCancel)HookControl.Instance.autoProduce(5);
					else FrameTimerManager.getInstance("default").remove(HookControl.Instance.checkProduce);
				}
			}
		}
		
		/// <summary>
		/// Lazily creates the single shared instance that holds the bar state.
		/// </summary>
		public static SkillPrepare getInstance()
		{
			if (instance == null)
			{
				instance = new SkillPrepare();
			}
			return instance;
		}
		
		public void setTip(string name)
		{
		}
		
		public bool ProduceIsRunning() 
		{
			return isRunning;
		}
		public delegate void PrepareEnd();


		public string EffectName {get{return effectName;}set{effectName=value;}}
		public string EffectPath {get{return effectPath;}set{effectPath=value;}}

		/// <summary>
		/// Attaches the loaded effect under the current bar. It does nothing when no bar exists,
		/// and it instantiates once, then reparents it on later loads.
		/// </summary>
		public void OnLoadComplete(LoadParam param)
		{
			if(fg==null)return;
			if (collectEffect == null)
				collectEffect = (GameObject)GameObject.Instantiate(param.assetbundle.Load("GUI_xinshou_lodingPoint",
			                                                                              typeof(GameObject)));
			collectEffect.transform.parent = fg.gameObject.transform;
			collectEffect.transform.localPosition = Vector3.zero;
			collectEffect.transform.localScale = Vector3.one;	

			EffectUitl.resetShader(collectEffect.transform);
		}
	}
}
