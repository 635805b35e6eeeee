/*
 * Shows a one-off wing introduction popup with a background, the wing's name image, its model
 * effect, a description and one action button. Show creates at most one instance under the UI
 * anchor, stops the player and sets GlobalVar.isDramaing. OnDestroy clears that flag and the
 * instance again, and unloads the images. wingID picks the branches. For 1001, a click equips that
 * wing and a 'none' skill image is shown. For 1, a click opens the FirstCharge module, and a close
 * button and a skill icon with its description are added.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class NewBieWingWindow:MonoBehaviour
	{
		private static NewBieWingWindow instance;
		private int wingID;
		private SimpleBg bg;
		private SimpleBg wingName;
		private SimpleBg none;
		private UIAtlasSimpleBg skillIcon;
		
		private GameObject wing;
		
		public static void Show(int wingId)
		{
			if(instance == null)
			{
				instance = UICreate.create<NewBieWingWindow>(DataUtils.getAnchorUIGo);
				// wingID is set only when the window is created, before Unity calls Start, which
				// reads it; a Show while a window exists keeps the old id.
				instance.wingID = wingId;
			}			
			if(GlobalVar.player != null) GlobalVar.player.stopMove();
			GlobalVar.isDramaing = true;
		}
		
		void Start()
        {
			UIPanel panel = this.gameObject.AddComponent<UIPanel>();	
			panel.depth = PopupUtil.getNewDepth();
			
			bg = UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("newbie/wingGuideBg.png"),0,0);	
			
			wingName = UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("newbie/wing_" + wingID + ".png"),0,183);		
			wingName.depth = 1;			
			
			SimpleBg btn = UICreate.createSimpleBg(this.gameObject,"",3,-116);
			btn.depth = 2;
			if(wingID == 1)
			{
				btn.Url = UrlManager.GetImagesPath("newbie/wing_buy.png");
			}else
			{
				btn.Url = UrlManager.GetImagesPath("newbie/FreeExperience.png");
			}
			// The 111×33 box collider gives the image a hit area so the NGUI click listener fires.
			btn.gameObject.AddComponent<BoxCollider>().size = new Vector3(111,33,0);
			UIEventListener.Get(btn.gameObject).onClick = delegate(GameObject go) {					
				AudioUtil.playClickBtnSound();
				switch(wingID)
				{
				case 1001:
					AppFacade.getInstance().SendNotification("S_ChangeWing", 1001);
					break;
				case 1:
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, ModuleParam.ACTION_AUTO));
					break;
				}
				// Destroying the window runs OnDestroy, which resets isDramaing and the singleton.
				UnityEngine.Object.Destroy(this.gameObject);
			};
			string srcid = JsonUtil.getString(WingConfig.getConfig(),wingID+".srcId");
			UIEffect effect = UICreate.createEffect(this.gameObject,UrlManager.ModelPath(srcid,"roles"));
			
			UILabel desc = UICreate.createLabel(this.gameObject,"",100,-195,100,30);
			switch(wingID)
			{
				case 1001:
					{
						none = UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("newbie/wingSkill_none.png"),-160,-193);
						none.depth = 1;
						desc.text = LanUtil.getValue(106010);
						break;
					}
				case 1:
					{
						desc.text = LanUtil.getValue(106011);
						
					UISprite closeBtn = UICreate.createUISprite(this.gameObject,"close_press",225,242,OnClose);
					closeBtn.depth = 1;
						
						skillIcon = UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("toolIcon","420000001"),-185,-195,60,60);			
						skillIcon.depth = 1;
						
						// desc is pointed at a second label beside the skill icon; the first label
						// keeps the 106011 text.
						desc = UICreate.createLabel(this.gameObject,"",-155,-195,100,30);
						desc.depth = 1;
						desc.overflowMethod = UILabel.Overflow.ResizeHeight;
						desc.SetDimensions(225,60);
						
						object skillConfig = JsonUtil.getMiniObject(SkillConfig.getConfig(),"420000001");

						desc.text = JsonUtil.getString(skillConfig,"name")+  ":" +JsonUtil.getString(skillConfig,"reMark");
						break;
					}
			}
		}
		void OnClose(GameObject go){
			Destroy(this.gameObject);
		}
		
		void OnDestroy()
		{
			GlobalVar.isDramaing = false;
			instance = null;
			if(bg != null)
			{
				bg.Unload();
				bg = null;
			}
			
			if(wingName != null)
			{
				wingName.Unload();
				wingName = null;
			}				
			
			if(none != null)
			{
				none.Unload();
				none = null;	
			}
			
			if(skillIcon != null)
			{
				skillIcon.Clean();
				skillIcon = null;	
			}
		}
	}
}
