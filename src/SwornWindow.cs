/*
 * Hosts the two sworn tabs and wires them to the mediator. OnStart builds the tabs, selecting the
 * one given by SwornUtil.openIndex, and then registers SwornMediator. destroy reverses this by
 * releasing both panels' atlas widgets, resetting openIndex to 0 and removing the mediator before
 * the base teardown.
 */
using Proto;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
public class SwornWindow : Window
{
	public TabbedPane tab;
	private UISprite tipsSprite;
	private bool isHasTips;
	private bool isCreateSwornUI = false;
	protected override void OnStart()
	{
		initUI();
		AppFacade.getInstance().RegisterMediator(new SwornMediator(this));
	}
	private void initUI()
	{
		setSize(978,510);
		tab = UICreate.createTabbedPane(content);
		tab.setLocation(40,-52);
		tab.setSize(937,429);
		tab.appendTab<SwornPanel> ();
		tab.appendTab<SwornMissionPanel> ();
		tab.setBgVisible (true);
		tab.selectedIndex = SwornUtil.openIndex;
		showTips();
		// Runs after a delay of 0.1 seconds, called through Invoke by method name.
		Invoke ("setTabBtnGray",0.1f);
		GameObject buttonList = new GameObject ();
		ButtonList bl = buttonList.AddComponent<ButtonList>();
		buttonList.name = "ButtonList";
		buttonList.layer = content.layer;
		buttonList.transform.parent = content.transform;
		bl.gameObject.transform.localPosition = new Vector3(-127,-7,0);
		bl.setType(10,"Sworn");
		isCreateSwornUI = true;
	}
	private void setTabBtnGray()
	{
		if(!SwornUtil.isSworned)
			this.tab.SetTabBtnGray(new List<bool>(){false,true});
	}
	internal void setSwornPanel(Proto50101702 data)
	{
		GameObject panel = this.tab.getPanelByIndex(0);
		SwornPanel swornPanel = panel.GetComponent<SwornPanel>();
		if(swornPanel!=null)
		{
			swornPanel.setData(data);
		}
	}
	internal void setSwornMissionPanel(Proto50101707 msg)
	{
		GameObject panel = this.tab.getPanelByIndex(1);
		SwornMissionPanel swornPanel = panel.GetComponent<SwornMissionPanel>();
		if(swornPanel!=null)
		{
			swornPanel.setData(msg);
		}
	}
	public override void destroy ()
	{
		if (SwornChestPreview.instance != null) SwornChestPreview.getInstance ().dispose ();
		SwornUtil.openIndex = 0;
		// Both panels are fetched by tab index, so this depends on the order in which they were
		// appended in initUI.
		List<UIAtlasSimpleBg> list = tab.getPanelByIndex(0).GetComponent<SwornPanel>().cleanList;
		for(int i=0;i<list.Count;i++)
		{
			list[i].Clean();
		}
		list.Clear();
		list = tab.getPanelByIndex(1).GetComponent<SwornMissionPanel>().cleanList;
		for(int i=0;i<list.Count;i++)
		{
			list[i].Clean();
		}
		list.Clear();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("sworn","uiatlas"));
		AppFacade.getInstance ().RemoveMediator ("SwornMediator");
		base.destroy();
	}
	internal void returnSwornPanel()
	{
		tab.selectedIndex = 0;
		OperateAlert.getInstance().show(LanUtil.getValue(110704));
	}
	public void showTips()
	{
		// The tip sprite is created once while the status is set and destroyed when it clears, so
		// repeated calls add no duplicates.
		bool isTips = TipsIconVo.tipsStatue[1045]!=0;
		if(isTips)
		{
			if(this.tipsSprite==null)
			{
				this.isHasTips = true;
				tipsSprite = UICreate.createUISprite(this.content,"tipsIcon",282,-50);
				tipsSprite.name = "tipsSprite";
				tipsSprite.depth = 3;
				tipsSprite.SetDimensions(23,23);
			}
		}
		else
		{
			this.isHasTips = false;
			if(this.tipsSprite!=null)
			{
				Destroy(tipsSprite.gameObject);
				this.tipsSprite = null;
			}
		}
	}
}
