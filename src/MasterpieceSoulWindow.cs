/*
 * Window for the masterpiece soul skills. initUI creates the property panel, the backgrounds and
 * four skill slots placed at points, then OnStart registers the mediator. After a 0.1 second delay
 * the first slot is selected. selected and rUpgrade look a skill up in
 * MasterpieceWindow.data.skill_info and feed it to the panel, and rUpgrade also writes results
 * back into that list. destroy removes the mediator by name and reshows the model of
 * MasterpieceWindow.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MasterpieceSoulWindow : Window{
	
	private SimpleBg bg;

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private List<MasterpieceSoulSkill> skillList = new List<MasterpieceSoulSkill>();

	/// <summary>
	/// Positions of the four slots, one row per slot as x,y.
	/// </summary>
	private int [,] points= new int[,]{{471,-228},{471,-459},{210,-459},{210,-228}};
	
	private MasterpieceSoulPropPanel masterpieceSoulPropPanel;

	private UILabel lblForce;

	protected override void OnStart(){
		initUI();

		AppFacade.getInstance().RegisterMediator(new MasterpieceSoulMediator(this));
		setSize(978,510);
	}

	void initUI(){
		
		masterpieceSoulPropPanel = UICreate.create<MasterpieceSoulPropPanel>(content,802,-24,0);
		masterpieceSoulPropPanel.name = "MasterpieceSoulPropPanel";
		
		this.bg = UICreate.createSimpleBg(imageContain,UrlManager.GetImagesPath("others/MasterpieceSoulBg.jpg"),502,-330,0,0,0);
		
		
		UISprite promoteBg = UICreate.createUISprite(gameObject,"promoteBg",825,-330);
		promoteBg.SetDimensions(290,480);
		promoteBg.depth = 1;

		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece","skill_bg","uiatlas"),344,-349,1,1,0);
		bg.depth = 1;
		cleanList.Add(bg);
		
		UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("artifact","force","uiatlas"),79,-118,1,1,0);
		forceBg.depth = 1;
		cleanList.Add(forceBg);
		
		lblForce = UICreate.createLabel(forceBg.gameObject,"",30,0,100,30,20);
		lblForce.fontSize = 28;
		lblForce.spacingX = 2;		
		lblForce.applyGradient = true;
		lblForce.gradientTop =new Color32(240,232,85,255);
		lblForce.gradientBottom =new Color32(218,141,30,255);
		lblForce.name = "lblForce";
		lblForce.depth = 1;

		List<int> skillIdList = new List<int>();
		for(int i=0;i<4;i++){
			int skillId = JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill_id."+i+".1");
			skillIdList.Add(skillId);
		}
		List<int> unlockLvlList = new List<int>();
		for(int i=0;i<4;i++){
			int unlockLvl = JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill_id."+i+".0");
			unlockLvlList.Add(unlockLvl);
		}
		// The config value at index 0 is used as the unlock level and the one at index 1 as the
		// skill id.
		for(int i=0;i<4;i++){
			MasterpieceSoulSkill skill = UICreate.create<MasterpieceSoulSkill>(gameObject,points[i,0],points[i,1],0);
			skill.skillId = skillIdList[i];
			skill.unLockLvl = unlockLvlList[i];
			skill.name = "skill" + (i+1);
			skillList.Add(skill);
		}
		// Delayed so the slots and the panel have run Start, which builds the selection frame and
		// widgets that select and setData use.
		Invoke("selectTheFirst",0.1f);
	}

	void selectTheFirst(){
		skillList[0].select(null);
	}
	
	public override void destroy(){
		AppFacade.getInstance().RemoveMediator("MasterpieceSoulMediator");
		base.destroy();
		
		if(MasterpieceWindow.instance!=null)
			MasterpieceWindow.instance.showModel();
	}
	
	internal void selected(int skillId){
		
		ProtoFairyAct act = null;
		for(int i=0;i<MasterpieceWindow.data.skill_info.Count;i++){
			if(skillId==MasterpieceWindow.data.skill_info[i].id){
				act = MasterpieceWindow.data.skill_info[i];
				break;
			}
		}
		// An unowned skill shows as level 1 but is not added to skill_info.
		if(act==null){
			act = new ProtoFairyAct();
			act.id = skillId;
			act.lvl = 1;
		}
		// isUpgrade is false here, so choosing a skill resets auto-buy.
		masterpieceSoulPropPanel.setData(act);
	}
	
	internal void rUpgrade(ProtoFairyAct protoFairyAct) {
		bool skillIsOwned=false;
		// Updates the stored entry in place, or appends the new one if the skill had none.
		foreach(ProtoFairyAct fairyAct in MasterpieceWindow.data.skill_info){
			if(fairyAct.id==protoFairyAct.id){
				fairyAct.lvl=protoFairyAct.lvl;
				fairyAct.process=protoFairyAct.process;
				skillIsOwned=true;
				break;
			}
		}
		if(!skillIsOwned)
			MasterpieceWindow.data.skill_info.Add(protoFairyAct);
		
		masterpieceSoulPropPanel.setData(protoFairyAct,true);
		
		// At every tenth level, e.g. 10 or 20, each slot re-checks its lock.
		if(protoFairyAct.lvl%10 == 0){
			foreach(MasterpieceSoulSkill skill in skillList){
				skill.refresh();
			}
		}
	}
}
