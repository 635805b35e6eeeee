/*
 * Shows another player's information in a modal window with two vertical tabs: player state first
 * and pets second. OnStart sets the size, pins the position, creates the mediator and builds the
 * tabs. show registers the mediator and selects a tab, or stores the index and waits until initUI
 * has run. Server replies arrive through the mediator as setPlayerData and setPetMountData, which
 * fetch their tab panel the first time they are needed. destroy restores the views this window
 * hid, resets OtherPlayerData, disposes the panels and unregisters the mediator.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using Proto;

public class OtherPlayerInfoWinodw : Window
{
	private VerticalTabbedPane tabbed;
	public OtherPlayerPanel playerPanel; // 人物状态
	public OtherCutePanel petsPanel; // 妖灵
	private OtherPlayerInfoMediator mediator;
	private int tempIndex;
	
	public static int depth = 0;
	
	public RankModelPanel rankModel;
	
	protected override void OnStart ()
	{
		isModel = true;
		
		if (TreasureWindow.centerFrameEffect != null) 
			TreasureWindow.centerFrameEffect.gameObject.SetActive(false);
		
		setSize(978, 510);
		
		StartCoroutine(this.setWindowCenter());
		
		this.gameObject.name = "otherPlayerInfo";
		
		mediator = new OtherPlayerInfoMediator(this);
		
		initUI();
		// Hides the rank model after a 0.2 second delay instead of at once.
		Invoke("hideRankModel", .2f);
	}
	
	private void hideRankModel()
	{
		if (RankModelPanel.instance != null)
			RankModelPanel.instance.SetModelVisible(false);
	}
	
	/// <summary>
	/// Sets the parent's position to (41,5) every frame and stops once x has read 41 after two
	/// frames. This overrides any layout code that moves the window in its first frames.
	/// </summary>
	private IEnumerator setWindowCenter()
	{
		int heldFrames = 0;
		
		while (true) {
			
			getParent().localPosition = new Vector3(41, 5);
			
			yield return null;
			
			if (getParent().localPosition.x == 41)
				heldFrames ++;
			
			if (heldFrames >= 2)
				break;
		}
	}
	
	protected void initUI()
	{
		z = 0;
					
		tabbed = UICreate.createVerTabbedPane(this.content);
		tabbed.setLocation(0, 0);
		tabbed.setSize(600, 700);
		tabbed.appendTab<OtherPlayerPanel>();
		tabbed.appendTab<OtherCutePanel>();


		isHaveCreated = true;
		
		// A show call that came before the tabs existed stored its index, and that call is
		// replayed here.
		if (isWaiting)
		{
			isWaiting = false;
			show(tempIndex);
		}
	}
	
	private bool isHaveCreated = false;
	private bool isWaiting = false;
	public override void show(int index)
	{
		base.show();

		tempIndex = index;
		
		if (!isHaveCreated)
		{
			isWaiting = true;
		}
		else
		{
			transform.localScale = Vector3.one;
			// The mediator is registered only in this branch, so replies reach the window only
			// after the tabs exist and show has run.
			AppFacade.getInstance().RegisterMediator(mediator);
			tabbed.selectedIndex = index;
			
			// A static value, so the most recently shown window sets the depth for everything that
			// reads it.
			depth = getParentDepth() + 1;
		}
	}
	
	public void setPetMountData(Proto50100031 msg) //妖灵
	{
		// A beast id of 0 means there is nothing to show, and the pets panel is left unchanged.
		if (msg.beast_id == 0)	return;
		
		if (petsPanel == null) {
			// Tab 1 is OtherCutePanel because initUI appends it second.
			petsPanel = tabbed.getPanelByIndex(1).GetComponent<OtherCutePanel>();
		}
		
		petsPanel.setDataInfo(msg);
	}
	
	public void setPlayerData(Proto50100156 infoData) //玩家状态
	{
		// A role id of 0 means there is no player data, so nothing is passed on.
		if (infoData.role_id == 0) return;
		
		if (playerPanel == null) {
			playerPanel = tabbed.getPanelByIndex(0).GetComponent<OtherPlayerPanel>();
		}
		
		playerPanel.setPlayerData(infoData);
	}
	
	public override void destroy()
	{
		if (RankingWindow.rankWindow != null) RankingWindow.rankWindow.SetActive(true);
		if (TreasureWindow.centerFrameEffect != null)
			TreasureWindow.centerFrameEffect.gameObject.SetActive(true);
		base.destroy();
		
		if (rankModel != null) rankModel.disposeAll();
		// The statics go back to their initial values so the next lookup starts from the defaults.
		OtherPlayerData.currentWantLookRoleID = 0;
		OtherPlayerData.op_Type = 0;
		OtherPlayerData.lookType = 2;
		
		if (RankModelPanel.instance != null)
			RankModelPanel.instance.SetModelVisible(true);
		AppFacade.getInstance().SendNotification("showBossModel");
		
		if (ShuShanWindow.IsOpen) ShuShanWindow.Show();
		
		if(FriendWindow.instance)FriendWindow.instance.SetButtonListShow(true);
		
		if(playerPanel != null)
		{
			playerPanel.destroy();
			playerPanel = null;
		}
		if(petsPanel != null)
		{
			petsPanel.destroy();
			petsPanel = null;
		}
		
		// Removed by name, matching the registration made in show.
		AppFacade.getInstance().RemoveMediator(OtherPlayerInfoMediator.NAME);
		
		PopupUtil.SetTransparentBgZ(490);
	}
}
