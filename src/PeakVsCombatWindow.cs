/*
 * Countdown window shown after a pairing. It builds both teams' titles and up to three member
 * cells each from PeakVSData.pairData, then counts left_tick down once a second and closes itself
 * once the count passes zero. destroy unloads the atlas and clears pairData, so the window must be
 * built while the pairing stored by PeakVSProxy.onPairSuccess is still set.
 */
using UnityEngine;
using AssemblyCSharp;

public class PeakVsCombatWindow : Window {

	private UILabel lblLeftTimes;
	protected override void OnStart ()
	{
		initUI ();
	}

	void initUI()
	{
		z = -500;
		setSize (908,516);

		base.bg.depth = -1;

		setBGStyle ("defaultBaseboard0");
		UICreate.createUISprite (content, "defaultBaseboard10", 454, -228).SetDimensions (858, 443);
		UICreate.createUISprite (content, "defaultBaseboard6", 202, -260).SetDimensions (335, 357);
		UICreate.createUISprite (content, "defaultBaseboard6", 454+250, -260).SetDimensions (335, 357);
		UICreate.createUISprite (content, "titleBg1", 454, 16).SetDimensions (300, 30);
		UICreate.createLabel (content, LanUtil.getValue(111742), 400, 16, 100, 30, 26);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("peakVS", "opponent", "uiatlas"), 454, -261).depth = 1;
		
		UISprite w = UICreate.createUISprite(content.gameObject,"cutoffRule",202,-174);
		w.SetDimensions(316,2);
		w.depth = 3;
		UISprite w1 = UICreate.createUISprite(content.gameObject,"cutoffRule",454+250,-174);
		w1.SetDimensions(316,2);
		w1.depth = 3;

		UILabel lbl = UICreate.createNormalLabel (content, "已方战队", 136, -54,150,30,24);
		lbl.color = Color.green;
		lbl = UICreate.createNormalLabel (content, "对方战队", 645, -54,150,30,24);
		lbl.color = Color.red;

		lblLeftTimes = UICreate.createNormalLabel(content, "", 33, -21, 500, 30, 24);
		
		GameObject c = UICreate.createGameObject (content,0,-58);
		// Member widgets go in a child UIPanel three depth levels above the parent so they draw
		// over the baseboards.
		c.AddComponent<UIPanel> ().depth = getParentDepth() + 3;
		UICreate.create<PeakTeamTitle> (c, 96, -71).setData(PeakVSData.pairData.self_team);
		UICreate.create<PeakTeamTitle> (c, 596, -71).setData(PeakVSData.pairData.attack_team);
		PeakMemberCell cell =  UICreate.create<PeakMemberCell> (c, 86, -162);
		cell.isLeader = true;
		// The own team's first member is read without a count check, so self_teamer_list must hold
		// at least one entry; the opponent list is guarded at every index.
		cell.setData(PeakVSData.pairData.self_teamer_list[0]);
		if(PeakVSData.pairData.self_teamer_list.Count > 1)
			UICreate.create<PeakMemberCell> (c, 86, -246).setData(PeakVSData.pairData.self_teamer_list[1]);
		if(PeakVSData.pairData.self_teamer_list.Count > 2)
			UICreate.create<PeakMemberCell> (c, 86, -330).setData(PeakVSData.pairData.self_teamer_list[2]);

		if(PeakVSData.pairData.attack_teamer_list.Count > 0)
		{
			cell =  UICreate.create<PeakMemberCell> (c, 590, -162);
			cell.isLeader = true;
			cell.setData(PeakVSData.pairData.attack_teamer_list[0]);
		}
		if(PeakVSData.pairData.attack_teamer_list.Count > 1)
			UICreate.create<PeakMemberCell> (c, 590, -246).setData(PeakVSData.pairData.attack_teamer_list[1]);
		if(PeakVSData.pairData.attack_teamer_list.Count > 2)
			UICreate.create<PeakMemberCell> (c, 590, -330).setData(PeakVSData.pairData.attack_teamer_list[2]);

		// countDown runs once right away, then every second starting 1 second later.
		InvokeRepeating ("countDown", 1, 1);
		countDown ();
	}

	void countDown()
	{
		// Shows the value before decrementing: left_tick 3 shows 3, 2, 1, 0 at seconds 0 to 3, and
		// the call that shows 0 takes it to -1 and destroys the window.
		lblLeftTimes.text = string.Format ("[1b241b]对战战队匹配成功，进入战斗倒计时：[ff0000]{0}s[-][-]",PeakVSData.pairData.left_tick);
		
		PeakVSData.pairData.left_tick--;
		if(PeakVSData.pairData.left_tick<0)
		{
			destroy();
		}
	}

	public override void destroy ()
	{
		LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("peakVS","uiatlas"));
		base.destroy ();
		// pairData is cleared after the base teardown; the next pairing notice sets it again.
		PeakVSData.pairData = null;
	}
}
