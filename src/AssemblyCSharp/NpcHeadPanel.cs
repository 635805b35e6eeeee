/*
 * Builds and updates a head panel for a selected player or NPC: a portrait over a background
 * frame, level, name and hp-percentage labels, and a PlayerInfoPrefab bar. The constructor creates
 * every widget under one content object and sets up the portrait click. refreshData then fills the
 * widgets from a ThingData, and setHpData later updates only the hp parts. The last accepted data
 * is kept in _data, which the click handler and setVisible both read. showEverything filters by
 * scene and area before calling setVisible, which also requires the tracked thingId to resolve to
 * a live thing.
 */
using UnityEngine;


namespace AssemblyCSharp {
	public class NpcHeadPanel {
		//x坐标
		private int px = 0;
		
		//y坐标
		private int py = 0;
		
		//z坐标
		private int pz = 0;
		
		//content 是对应的unity里的gameobject
		public GameObject content;
		
		
		//头像
		private Image headImage;
		
		//图片框
		private UISprite headBg;
		
		//级别
		private UILabel lvLabel;
		
		//名称
		private UILabel nameLabel;
		
		//血量
		private UILabel bloodLabel;
		
		private PlayerInfoPrefab npcInfo;

		private ThingData _data;
		
		/// <summary>
		/// When onImageClick is given, it replaces the default player-menu handler on the portrait.
		/// </summary>
		public NpcHeadPanel(GameObject parent,UIEventListener.VoidDelegate onImageClick = null) {
			//定义主要的gameobject
			content = UICreate.createGameObject(parent, 0, 0, 0);
			content.name = "npcHeadPanel";
			content.gameObject.transform.localScale = new Vector3(1,1,1);

			if (npcInfo == null) {
				npcInfo = UICreate.create<PlayerInfoPrefab>(content, 0, 0, 0);
				npcInfo.gameObject.name = "npcInfo";
				npcInfo.transform.localPosition = new Vector3(84,-59,0.2f);
				npcInfo.SetMaxWidth(96,75);
			}
			
			

			if (headImage == null) {
				headImage = UICreate.createImage(content, "", 32, -57, 67, 67);
				
				headImage.setLocation(32,-57,0);
				// Depth -1 for the portrait and -2 for the frame keep the frame drawn beneath the
				// portrait.
				headImage.setDepth(-1);
				
				if(onImageClick!=null){
					headImage.onClick =onImageClick;
				} else{
				headImage.onClick = onHeadImageClick;
				}
				
				headImage.enable = true;

			}
			if (headBg == null) {
				headBg = UICreate.createUISprite(content,"headBg",30,-57);
				headBg.depth = -2;
				headBg.SetDimensions(68,68);
				headBg.name = "headBg";
			}
			//级别标签
			if (lvLabel == null) {
				lvLabel = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
				// Each label asks for the next free depth after the widgets already added, so the
				// three labels stack in creation order above the rest.
				lvLabel.depth = NGUITools.CalculateNextDepth(content);
				lvLabel.name = "lvLabel";
				lvLabel.fontSize = 18;
				lvLabel.color = Color.green;
				lvLabel.pivot = UIWidget.Pivot.Left;
				lvLabel.transform.localPosition = new Vector3 (65, -39,-1);
				lvLabel.text = "";
			}
			//名称标签
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
				nameLabel.depth = NGUITools.CalculateNextDepth(content);
				nameLabel.name = "nameLabel";
				nameLabel.fontSize = 18;
				nameLabel.transform.localPosition = new Vector3 (90, -39,-1);
				nameLabel.text = "";
			}
			//血量标签
			if (bloodLabel == null) {
				bloodLabel = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
				bloodLabel.depth = NGUITools.CalculateNextDepth(content);
				bloodLabel.name = "bloodLabel";
				bloodLabel.fontSize = 16;
				bloodLabel.transform.localPosition = new Vector3 (91, -56,-1);
				bloodLabel.text = "";
			}
			
			

			//假如是合法的entity数据，则进行刷新
			refreshData (null);
		}
		
		/// <summary>
		/// Opens the player context menu only for user-kind things outside the two excluded dungeon
		/// states; the level is read through an AnData cast of _data.
		/// </summary>
		void onHeadImageClick(GameObject go){
			if(_data.kind ==AnKind.USER && !FuBenUtil.isTowardsWelkin() && !FuBenUtil.isNewBieFuBen()){

			MenuListVO vov = new MenuListVO();
			vov.roleID =_data.roleId;
			vov.roleName =_data.nickname;
			vov.roleLevel =(_data as AnData).lvl;

			// Cross-server play uses menu type 1 and the peak layout placed at y 105; otherwise
			// the default layout sits at y 176.
			if(FuBenUtil.isCrossServer){
					vov.type = 1;
					MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_DEFAULT,vov);
					MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-136,105,0);
			}else{
			MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT,vov);
				MenuPopUpList.getInstance().gameObject.transform.localPosition = new Vector3(-136,176,0);
			}
		}
		}
		
		//刷新玩家或者npc头像数据
		public void refreshData(ThingData data) {
			// Null data, a missing nickname or ScData leave both the panel and _data unchanged.
			if(data ==null ||data.nickname ==null || data is ScData){
				return;
			}	
			// _data is stored before the headSrc check, so a non-user thing without headSrc still
			// becomes the current data even though no widget changes.
			_data = data;
			if(_data is UsData){
				// The user portrait path comes from career, e.g. career 2 gives
				// icon/headIcon/u2_s.png.
				headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/u"+(data as UsData).career+"_s.png");
				lvLabel.text = PlayerInfoUtil.ChangeLvl((_data as UsData).lvl);
			} else {
				if(data.headSrc == null){
					return;
				}
				headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/" + data.headSrc + ".png");

		   }
			nameLabel.text = LanUtil.StringProfile ("[00ff00][",data.nickname.ToString(),"][-]");
			//战斗相关的，要有hp等属性
			if (data is AnData) {
				lvLabel.text = PlayerInfoUtil.ChangeLvl((_data as AnData).lvl);
				// Places the name two units right of the level text's measured width, so it
				// follows however long the level string is.
				nameLabel.transform.localPosition = new Vector3(65 + lvLabel.localSize.x + 2, -40);
				// Worked example: hp 37 of 200 gives 18.5, truncated to 18; hp 1 of 1000 gives 0,
				// raised to 1, while hp exactly 0 is printed as 0 below.
				int perHp =(int) (((data as AnData).hp / (float)(data as AnData).maxHp) * 100f);
					perHp = perHp < 1 ? 1 : perHp;
				perHp = perHp > 100?100 : perHp;
				bloodLabel.text = (((data as AnData).hp == 0)?"0":perHp.ToString()) + "%";

			npcInfo.setValue((data as AnData).hp , (data as AnData).maxHp);
				npcInfo.SetEnergy(100,100);
				// forceUpdate runs only when the tracked role changes, not on every hp refresh.
				if (npcInfo.thingId != data.roleId) {
					npcInfo.thingId = data.roleId;
					npcInfo.forceUpdate();
				}
			}

			//AnData 数据在玩家自身角色退出后
			//房间还会有ui显示，显示的数据是原数据，现在特殊处理
			if(_data is UsData){
				// A user whose level reads 0 gets thingId 0, so setVisible can no longer look it
				// up, and the panel is hidden.
				if((_data as UsData).lvl ==0){
					npcInfo.thingId =0;
					showEverything(false);
				}

			}
			
		}
		
		
		//设定位置
		public void setLocation(int x, int y, int z = 0) {
			px = x;
			py = y;
			pz = z;
			content.gameObject.transform.localPosition = new Vector3(x,y,z);
		}
		
		//是否可见
		public void setVisible(bool isVisible) {
			// Shown only when asked, when npcInfo.thingId still resolves through ThingUtil, and
			// when an AnData target is not flagged hideName.
			if (content != null && npcInfo != null && _data !=null) {
				content.gameObject.SetActive(isVisible && ThingUtil.getThingById(npcInfo.thingId) != null && !(_data is AnData && (_data as AnData).hideName)); 
			} else {
				content.gameObject.SetActive(false); 
			}
		}
		
		
		public void setHpData(AnData data) {
			// Uses the same truncation and 1 to 100 clamp as refreshData but not its zero case, so
			// hp 0 reads 1% here.
			int perHp =(int) ((data.hp / (float)data.maxHp) * 100f);
			perHp = perHp < 1 ? 1 : perHp;
			perHp = perHp > 100?100 : perHp;
			bloodLabel.text = perHp.ToString() + "%";
		
			npcInfo.setValue(data.hp , data.maxHp);
		}
			
		public void showEverything(bool isShow)
		{
			// In scene "60400" visibility is left as it is.
			if(MapConfig.currSceneId =="60400"){
				return;
			}
			// Inside an area only hiding gets through; requests to show are ignored.
			if(FuBenUtil.isInArea && isShow){
				return;
			}

			setVisible(isShow);
		}
	}
}
