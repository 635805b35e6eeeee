/*
 * Failure tip shown over a dungeon, with a half-transparent backdrop that closes it on click. It
 * also shows option boxes that open settings, the cute-pet menu and, when first charge is open and
 * weapon power is low, the first-charge menu. On show it closes the welfare menu, hides the main
 * panels and registers check on the default FrameTimerManager. check destroys the tip when the
 * scene id changes. destroy restores the main panels only if no option box was pressed.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
    public class FubenFailTip : MonoBehaviour
    {
		int sceneId;
        private void Start()
        {
			// Captured so check can tell when the player has left this scene.
			sceneId = PlayerData.getInstance().data.sceneId;
            gameObject.AddComponent<UIPanel>().depth = 100;	
           UISprite uiSpriteContainer = UICreate.createUISprite(gameObject, "black_bg", 0, 0, new UIEventListener.VoidDelegate(onClick));
            uiSpriteContainer.transform.localPosition = new Vector3(0, 0, 1);
            uiSpriteContainer.alpha = 0.5f;
            uiSpriteContainer.depth = -1;
            // Sized at 1.3 times the screen so the dimmed backdrop reaches past every edge.
            uiSpriteContainer.SetDimensions(GlobalVar.fullScreenWidth*1.3f, GlobalVar.fullScreenHeight*1.3f, 0);
			UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0, null, null).SetDimensions(570,255);
			var baseFrame = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, -18, null, null);
			baseFrame.SetDimensions(516, 182);
			baseFrame.depth=0;

            UILabel fuBenTipLabel = UICreate.createNormalLabel(gameObject, LanUtil.getValue(110299), -63, 40, 320, 100);
			fuBenTipLabel.fontSize = 24;
            fuBenTipLabel.depth= 2;
            fuBenTipLabel.pivot = UIWidget.Pivot.Center;
            fuBenTipLabel.transform.localPosition = new Vector2(80, 110-70);

            var img1 = UICreate.create<Image>(gameObject, -208, 16, 0);
            img1.enable = false;
            img1.Url =UrlManager.GetImagesPath("others/exitTipsBg.png");
            img1.onClick = onClick;
			var titleBg = UICreate.createUISprite(gameObject,"titleBg1",84,94,null,null);
			titleBg.depth = 1;
			titleBg.SetDimensions(250,30);
			var titleName = UICreate.createLabel(titleBg.gameObject,"挑战失败",-40, 0, 100, 30);
			titleName.depth=2;
			var imgBox = UICreate.create<SimpleBg>(gameObject, 84, 15-20, 0);
            imgBox.Url = UrlManager.GetImagesPath("fuben/failTip_bg.png");
            imgBox.setSize(136, 25);
            imgBox.depth = 3;
            imgBox.name = "box1";
            BoxCollider b = imgBox.gameObject.AddComponent<BoxCollider>();
            b.center = new Vector3(0, 0, 0);
            b.size = new Vector3(302, 36, 0);
            // onPress goes to the two-argument onClick overload, which chooses a menu by the
            // object's name.
            UIEventListener.Get(imgBox.gameObject).onPress = onClick;

            imgBox = UICreate.create<SimpleBg>(gameObject, 84, -40, 0);
            imgBox.Url = UrlManager.GetImagesPath("fuben/failTip_bg1.png");
            imgBox.setSize(136, 25);
            imgBox.depth = 3;
            imgBox.name = "box2";
            b = imgBox.gameObject.AddComponent<BoxCollider>();
            b.center = new Vector3(0, 0, 0);
            b.size = new Vector3(302, 36, 0);
            UIEventListener.Get(imgBox.gameObject).onPress = onClick;
            double maxPower = 0; //判断是否有开启首冲。
            if (PlayerData.getInstance().data.equipList.ContainsKey(ToolUtil.PART_WEAPON)){
                // The equipped weapon is used first; the fashion weapon is only a fallback. With
                // neither, maxPower stays 0.
                maxPower = equipDetail(PlayerData.getInstance().data.equipList[ToolUtil.PART_WEAPON]);
            }
            else if (PlayerData.getInstance().data.fashionList.ContainsKey(ToolUtil.PART_WEAPON)){
                maxPower = equipDetail(PlayerData.getInstance().data.fashionList[ToolUtil.PART_WEAPON]);
            }
            // box3 is added only when the FirstCharge function is open and the weapon's computed
            // power is below the threshold.
            if (MainWinUtil.IsOpenedFunction("FirstCharge") && (maxPower < 2776)){
                imgBox = UICreate.create<SimpleBg>(gameObject, 84, -75, 0);
                imgBox.Url = UrlManager.GetImagesPath("fuben/failTip_bg2.png");
                imgBox.setSize(202, 25);
                imgBox.depth = 3;
                imgBox.name = "box3";
                b = imgBox.gameObject.AddComponent<BoxCollider>();
                b.center = Vector3.zero;
                b.size = new Vector3(350, 36, 0);
                UIEventListener.Get(imgBox.gameObject).onPress = onClick;
            }
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("welfare", -1, ModuleParam.ACTION_CLOSE, null));
            // destroy sends the same notification with 1 unless an option box set isOpen.
            AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
			FrameTimerManager.getInstance("default").add(30, 0, check, null);
        }
		void check(){
			if(sceneId != PlayerData.getInstance().data.sceneId)
				destroy();
		}
		/// <summary>
		/// Computes the weapon's power from the IntensifyConfig "1" entry. It finds the
		/// refine_result entry whose equip_part matches vo.part, then loops over the property names
		/// for that part. Each name adds the base stat plus two refine values read at index
		/// intensifyLevel-1, or 0 at level 0. A non-EquipVO argument gives null from "as".
		/// </summary>
		double equipDetail(ToolVO tempVO)
		{
			IntensifyUtil.getProString();

			double power = 0;//战力
			EquipVO  vo= tempVO as EquipVO ;
			var attr = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
			int len = (JsonUtil.getMiniObject(attr, "refine_result") as List<object>).Count;//装备数
			for (int j = 0; j < len; j++)
			{
				if (JsonUtil.getInt(attr, "refine_result."+j+".equip_part") == vo.part)
				{
					var refineResult = JsonUtil.getMiniObject(attr, "refine_result."+j) as Dictionary<string, object>;//装备强化数值配置

					// vo.part is 1-based here, so part 1 reads index 0.
					List<string> prolist = IntensifyUtil.intensifyProArray[vo.part-1];
					for (int i = 0 ; i <prolist.Count; i++)
					{
						int plusNum =vo.intensifyLevel != 0 ? JsonUtil.getInt(refineResult, prolist[i]+"."+(vo.intensifyLevel -1) +"."+ 0) : 0;//装备某属性强化数值
						int mailNum = vo.intensifyLevel != 0 ? JsonUtil.getInt(refineResult, prolist[i]+"."+(vo.intensifyLevel -1) +"." + 1) : 0;

						// Weights differ by property. Attack, hit and dodge count fully, defence
						// is divided by 2.5, health by 10, and crit and toughness by 2. For
						// example, defence 50 with refine values 10 and 5 adds 65 / 2.5 = 26.
						switch (prolist[i])
						{
						case "attack":
							power += vo.attack+plusNum + mailNum;
							break;
						case "defence":
							power += (vo.defence + plusNum + mailNum) / 2.5;
							break;
						case "health":
							power += (vo.hp + plusNum + mailNum) / 10;
							break;
						case "hit":
							power += vo.hit + plusNum + mailNum;
							break;
						case "dodge":
							power += vo.dodge + plusNum + mailNum;
							break;
						case "crit":
							power += (vo.crit + plusNum + mailNum) / 2;
							break;
						case "toughness":
							power += (vo.toughness + plusNum + mailNum) / 2;
							break;
						default:
							break;
						}
					}
					break;
				}
			}

			// The summed weighted stats are doubled, so a lone attack of 100 at level 0 returns
			// 200.
			return power*2;
		}
		/// <summary>
		/// Unregisters check before destroying, so the timer does not keep calling into a destroyed
		/// object.
		/// </summary>
		void destroy(){
			if(!isOpen)
				AppFacade.getInstance().SendNotification("hideAllMainPanel", 1);
			FrameTimerManager.getInstance("default").remove(check);
            Destroy(gameObject);
		}
		private bool isOpen=false;
        private void onClick(GameObject g)
        {
			destroy();
        }
		private void onClick(GameObject g,bool b)
		{
			// Only the press-down edge acts; the release is ignored.
			if(!b)return;

			// Set before destroy so the main panels stay hidden while the chosen menu opens.
			isOpen = true;
			if(g.name=="box3"){
				AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam ("FirstCharge", 0, ModuleParam.ACTION_AUTO));
			}else if(g.name=="box2"){
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet",0,ModuleParam.ACTION_AUTO));
			}else if(g.name=="box1"){
				// The settings window opens on tab 1.
				SettingWindow.tabIndex = 1;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow",0,ModuleParam.ACTION_AUTO));
			} 
			destroy();
		}
    }
