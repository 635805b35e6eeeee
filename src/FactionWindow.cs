/*
 * Faction main window: it sets a 978 by 510 size, registers a FactionMediator bound to itself and
 * builds its UI in a coroutine one frame later. The build adds two framed sections with title
 * labels and a FactionMainPanel under content, then asks the server for the player's faction info.
 * Reply methods called from the mediator forward data to that panel. destroy releases the panel,
 * the pooled sprites, the atlas and the mediator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
public class FactionWindow : Window
{
	private AppFacade appFacade;
 		
	private FactionMainPanel mainPanel;
		
	private UISprite leftUpBg;
	private UISprite leftDownBg;
	private UISprite factionInfo;
	private UILabel lblfactionInfo;
	private UISprite factionIntro;
	private UILabel lblfactionIntro;
	
	public static int mydepth;

    protected override void OnStart()
	{
		setSize(978,510);
		appFacade = AppFacade.getInstance () ;
		AppFacade.getInstance().RegisterMediator( new FactionMediator(this) );
		// Stored in a public static, so it can be read without a reference to the window.
		mydepth=getParentDepth();
		StartCoroutine (initUI ());
	}

		

		
		
		
	private IEnumerator initUI(){
		// Yielding once defers the build to a later frame.
		yield return 1;
			
		leftUpBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 152, -203);
		leftUpBg.SetDimensions(233,217);
		factionInfo = UICreate.createUISprite(imageContain.gameObject,"titleBg1",152,-121);
		factionInfo.SetDimensions(213,30);
		lblfactionInfo = UICreate.createLabel (content, LanUtil.getValue ("100716"), 140, -70, 100, 30, 20);
		lblfactionInfo.pivot = UIWidget.Pivot.Center;
		lblfactionInfo.transform.localPosition = new Vector3(149,-73);
		lblfactionInfo.fontSize = 24;	
		lblfactionInfo.gameObject.name = "factioninfo";
		lblfactionInfo.effectStyle = UILabel.Effect.Outline;
		lblfactionInfo.applyGradient = true;
		lblfactionInfo.gradientBottom = new Color32(186,125,48,255);
		
		leftDownBg = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 152, -477);
		leftDownBg.SetDimensions(233,180);
		
		factionIntro = UICreate.createUISprite(imageContain.gameObject,"titleBg1",152,-414);
		factionIntro.SetDimensions(213,30);
		factionIntro.depth=1;
		lblfactionIntro = UICreate.createLabel (content, LanUtil.getValue ("100717"), 140, -323, 100, 30, 20);
		lblfactionIntro.pivot = UIWidget.Pivot.Center;
		lblfactionIntro.transform.localPosition = new Vector3(145,-365);
		lblfactionIntro.fontSize = 24;	
		lblfactionIntro.gameObject.name = "factionintro";
		lblfactionIntro.effectStyle = UILabel.Effect.Outline;
		lblfactionIntro.applyGradient = true;
		lblfactionIntro.gradientBottom = new Color32(186,125,48,255);
			
		// mainPanel exists only after this runs, so the forwarding methods below need initUI to
		// have finished.
		GameObject tempGameObject=new GameObject();
		mainPanel=tempGameObject.AddComponent<FactionMainPanel>();
		tempGameObject.transform.parent=content.transform;
		mainPanel.setLocation (6, -9, 0);
		mainPanel.transform.localScale = new Vector3 (1, 1, 1);
		mainPanel.gameObject.SetActive(true);
		mainPanel.name="mainPanel";
		
		// Shared depth for the faction drag lists, read through FactionUtil.
		FactionUtil.dragListDepth=getParentDepth();
		// Sent last, after mainPanel exists, so the reply can be handed to it.
		AppFacade.getInstance().SendNotification("sMyFactionInfo");
	
	}

	
	public void rMemberList(Hashtable ht){
		
		mainPanel.rMemberList(ht);
	}
	
	/// <summary>
	/// Refreshes the panel from the player's current faction data rather than from a passed value.
	/// </summary>
	public void rUpdateFactionInfo(){
		mainPanel.setData(PlayerData.getInstance().data.factionVo);
	}
	
	public void rShowFactionMenu(MemberItemVO vo){
		mainPanel.showMenu(vo);
	}
	
	public void hideFactionMenu(){
		mainPanel.hideMenu();
	}
	
	public void rFactionLog(Hashtable ht){
		mainPanel.rLog(ht);
	}
	
	public void rFactionAudit(Hashtable result){
		mainPanel.rFactionAudit(result);
	}
	
	public void rFactionOperationAudit(int type){
		mainPanel.rFactionOperationAudit(type);
	}

	public void rGetFactionFightingState(int state){
		mainPanel.rGetFactionFightingState(state);
	}
	
	public void rSalary(int hasSalary){
		mainPanel.rSalary(hasSalary);
	}

	public override void destroy(){
		// The panel cleans itself up before the reference is dropped.
		if(mainPanel != null){
			mainPanel.clean();
			mainPanel = null;
		}
		// Both backgrounds go back to UIPool for reuse.
		UIPool.retrunUISprite(leftUpBg);
		UIPool.retrunUISprite(leftDownBg);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("faction","uiatlas"));
		// The mediator is removed by its name, which undoes the registration in OnStart.
		AppFacade.getInstance().RemoveMediator("FactionMediator");
	    base.destroy();
	}
}
