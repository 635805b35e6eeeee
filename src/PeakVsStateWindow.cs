/*
 * Popup for one match between two teams: team names, a promotion icon on the winner's side, and a
 * list of rounds drawn by RoundListCell. OnStart builds the UI and registers PeakVsStateMediator
 * with the facade. destroy removes the mediator by its string name, so that string must match the
 * name it registers under.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;


public class PeakVsStateWindow:Window{
	
	
	private DragList lstRound;
	private UILabel lblTeamName1,lblTeamName2;
	private UISprite promotIcon1,promotIcon2;
	private PeakVsStateMediator mediator;
	
	protected override void OnStart(){
		initUI();
		mediator = new PeakVsStateMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI(){
		setSize(700,370);
		base.bg.depth = -1;
		setBGStyle("defaultBaseboard0");
		UICreate.createUISprite(content,"defaultBaseboard10",350f,-150f).SetDimensions(652,286);
		UICreate.createUISprite(content,"defaultBaseboard6",350,-166).SetDimensions(635,233);
		UICreate.createUISprite(content,"titleBg1",350f,-27).SetDimensions(630,33);
		UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS","battle","uiatlas"), 350f, -27).depth = 2;
		UICreate.createUISprite(content,"titleBg1",350f,14).SetDimensions(280,30);
		UICreate.createLabel(content,LanUtil.getValue(111744),300,12,100,30,26).depth = 2;
		promotIcon1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS","promotion","uiatlas"), 84, -38);
		promotIcon1.depth = 2;
		promotIcon1.gameObject.SetActive(false);
		promotIcon2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS","promotion","uiatlas"), 600, -38);
		promotIcon2.depth = 2;
		promotIcon2.gameObject.SetActive(false);
		lblTeamName1 = UICreate.createNormalLabel(content,"",0,0,150,30,20);
		lblTeamName1.pivot = UIWidget.Pivot.Center;
		lblTeamName1.transform.localPosition = new Vector3(198,-28,0);
		lblTeamName2 = UICreate.createNormalLabel(content,"",0,0,150,30,20);
		lblTeamName2.pivot = UIWidget.Pivot.Center;
		lblTeamName2.transform.localPosition = new Vector3(550,-28,0);
		
		// The list has a single column of rows 45 tall and 635 wide, drawn one above the popup
		// depth.
		lstRound = new DragList(gameObject, new Vector4(0, -100, 635, 223), DragList.Horizontal, "dragList");
		lstRound.setCell<RoundListCell>(45,635,1,1,0f,0);
		lstRound.setLocation(350,-118);
		lstRound.depth = PopupUtil.z + 1;
	}
	
	/// <summary>
	/// Builds the RoundListCell items. The first is a header dictionary with promot_turns and
	/// fight_result. Then comes one dictionary per winner entry, in reverse order so the latest
	/// round is listed first: three entries yield turns 3, 2, 1. When fight_result is 0, only the
	/// header is added.
	/// </summary>
	public void setData(Proto50101519 data){
		lblTeamName1.text = data.left_team.team_name;
		lblTeamName2.text = data.right_team.team_name;
		// Neither icon shows when win_team_id matches neither team id.
		promotIcon1.gameObject.SetActive(data.win_team_id == data.left_team.team_id);
		promotIcon2.gameObject.SetActive(data.win_team_id == data.right_team.team_id);
		List<object> list = new List<object>();
		Dictionary<string,object> dic = new Dictionary<string,object>();
		dic["promot_turns"] = data.promot_turns;
		dic["fight_result"] = data.fight_result;
		list.Add(dic);
		for(int i = data.win_team_list.Count - 1; i>=0 && data.fight_result !=0; i--){
			dic = new Dictionary<string,object>();
			dic["turns"] = i + 1;
			dic["leftResult"] = data.win_team_list[i] == data.left_team.team_id;
			// The raw winner id is kept so the row can treat 0 as a round still being played.
			dic["result"] = data.win_team_list[i];
			list.Add(dic);
		}	
		lstRound.setListData(list);
	}
	
	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("PeakVsStateMediator");
	}
}
