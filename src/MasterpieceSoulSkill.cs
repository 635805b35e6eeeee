/*
 * One soul skill slot. Start draws the icon (gray when the current artifact level is below
 * unLockLvl) with an unlock hint, sizes a click collider and shows a tips badge. Clicking moves
 * the one shared highlight frame onto this slot and sends selectMasterpieceSoulSkill with skillId.
 * skillId and unLockLvl must be set before Start runs, and refresh swaps in the coloured icon once
 * the level reaches the unlock level.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MasterpieceSoulSkill : MonoBehaviour {

	/// <summary>
	/// Static, so every slot shares a single highlight frame; the first slot to start creates it,
	/// and each click reparents it.
	/// </summary>
	private static UIAtlasSimpleBg selectedFrame;
	
	private UIAtlasSimpleBg selectFrame;
	
	private UIAtlasSimpleBg skill;
	
	private UIAtlasSimpleBg skillGrid;
	
	private UILabel unlockLbl;

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	
	/// <summary>
	/// Set by the creating window before Start.
	/// </summary>
	public int skillId;
	
	public int unLockLvl;

	private UISprite tipsSprite;

	void Start () {
		bool unlocked = MasterpieceWindow.currAct.lvl>=unLockLvl;
		string skillStr = JsonUtil.getString(MasterpieceUtil.getConfig(),"skill."+this.skillId+".cname");
		string grayStr = unlocked?"":"_gray";
		skill = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece",skillStr+grayStr,"uiatlas"),0,0,1,1,0);
		skill.depth = 3;
		skillGrid = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece","skill_grid","uiatlas"),0,0,1,1,0);
		skillGrid.depth = 1;
		
		if(selectedFrame == null){
			selectedFrame = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece","selected_grid","uiatlas"),0,0,1,1,0);
			selectedFrame.depth = 2;
			selectedFrame.gameObject.SetActive(false);
		}
		
		if(!unlocked){
			unlockLbl = UICreate.createLabel(gameObject,"",0,-60,100,30,20);
			unlockLbl.pivot = UIWidget.Pivot.Center;
			unlockLbl.depth = 5;
			// Only multiples of ten up to 50 get a hint; any other value leaves the label blank.
			switch(unLockLvl){
			case 10:
				unlockLbl.text = "[ff0000]一阶十星激活[-]";
				break;
			case 20:
				unlockLbl.text = "[ff0000]二阶十星激活[-]";
				break;
			case 30:
				unlockLbl.text = "[ff0000]三阶十星激活[-]";
				break;
			case 40:
				unlockLbl.text = "[ff0000]四阶十星激活[-]";
				break;
			case 50:
				unlockLbl.text = "[ff0000]五阶十星激活[-]";
				break;
			}
		}

		BoxCollider coll = gameObject.AddComponent<BoxCollider>();
		// Matches the grid frame so the whole cell takes clicks.
		coll.size = new Vector3(skillGrid.width,skillGrid.height);

		UIEventListener.Get(gameObject).onClick = select;
		
		ShowTips();
	}

	public void select(GameObject go){
		selectedFrame.transform.parent = transform;
		selectedFrame.transform.localPosition = Vector3.zero;
		selectedFrame.gameObject.SetActive(true);
		AppFacade.getInstance().SendNotification("selectMasterpieceSoulSkill",skillId);
	}
	
	public void refresh(){
		// Unlocking goes by the current artifact's level, as in Start.
		if(MasterpieceWindow.currAct.lvl >= unLockLvl && unlockLbl != null && unlockLbl.gameObject.activeSelf){
			unlockLbl.gameObject.SetActive(false);
			string skillStr = JsonUtil.getString(MasterpieceUtil.getConfig(),"skill."+this.skillId+".cname");
			Destroy(skill.gameObject);
			skill = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece",skillStr,"uiatlas"),0,0,1,1,0);
			skill.depth = 3;
			// The old badge was a child of the destroyed icon, so it is cleared here to let
			// ShowTips build a new one on the new icon.
			tipsSprite = null;
			ShowTips();
		}
	}
	
	public void ShowTips(){
		ProtoFairyAct skillInfo=null;
		for(int i=0;i<MasterpieceWindow.data.skill_info.Count;i++){
			if(this.skillId==MasterpieceWindow.data.skill_info[i].id){
				skillInfo=MasterpieceWindow.data.skill_info[i];
				break;
			}
		}
		//这个神技没有从服务器拿到保存的数据，给他一个默认数据
		if(skillInfo==null){
			// A skill with no saved data counts as level 1.
			skillInfo=new ProtoFairyAct();
			skillInfo.id=this.skillId;
			skillInfo.lvl=1;
		}
		// skillId%10 offsets from the first masterpiece skill badge, e.g. id 12 uses
		// masterpiece_skill1+2.
		int tipsIconIndex=(int)TipsIcon_type.masterpiece_skill1+(skillId%10);
		// The badge shows when its status is non-zero and the skill is below MAX_LVL.
		bool havaTips=(TipsIconVo.tipsStatue[tipsIconIndex]!=0&&skillInfo.lvl<MasterpieceSoulPropPanel.MAX_LVL);
		if(havaTips){
			if(tipsSprite==null){
				tipsSprite = UICreate.createUISprite(skill.gameObject,"tipsIcon",28,27);
				tipsSprite.name="tipsSprite";
				tipsSprite.depth = 5;
				tipsSprite.SetDimensions(24,24);
			}

		}else{
			if(tipsSprite!=null){
				Destroy(tipsSprite.gameObject);
				tipsSprite=null;
			}
		}
	}
	
}
