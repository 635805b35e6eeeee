using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// System settings: tab 0 the sound and display settings (PerformancePanel), tab 1 the auto-play
/// settings (HookPanel); a button opens the customer service. tabIndex picks the tab the next opening starts on, then goes back to 0.
/// </summary>
public class SettingWindow : Window
{
	public static int tabIndex = 0;

	private TabButton[] tabs = new TabButton[2];
	private PerformancePanel performancePanel;
	private HookPanel hookPanel;
	private SettingWindowMediator mediator;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "SettingWindow";
		mediator = new SettingWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		string[] names = { "performanceTab", "hookTab" };
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i] = UICreate.createTabButton(content, "", 0, 0, 105, 52);
			tabs[i].name = names[i];
			tabs[i].setLocation(60 + i * 134, -17, 0);
			tabs[i].onClick = onTabClick;
		}
		// the online customer service (ModuleParam.CUSTOMSERVICE) opens from the settings
		Button service = UICreate.createButton(content, "", 800, -17, 125, 52);
		service.name = "customServiceBtn";
		service.onClick = onCustomService;
		selectTab(tabIndex);
		tabIndex = 0;
	}

	private void onCustomService(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(ModuleParam.CUSTOMSERVICE, 0, ModuleParam.ACTION_AUTO, null));
	}

	private void onTabClick(GameObject go)
	{
		selectTab(go == tabs[1].gameObject ? 1 : 0);
	}

	private void selectTab(int index)
	{
		for (int i = 0; i < tabs.Length; i++)
			tabs[i].Selected = i == index;
		disposePanels();
		GameObject go = new GameObject();
		go.layer = content.layer;
		go.transform.parent = content.transform;
		go.transform.localScale = Vector3.one;
		if (index == 1)
		{
			go.name = "hookPanel";
			hookPanel = go.AddComponent<HookPanel>();
		}
		else
		{
			go.name = "performancePanel";
			performancePanel = go.AddComponent<PerformancePanel>();
			go.transform.localPosition = new Vector3(0, -40, 0);
		}
	}

	/// <summary>The settings from the server, shown on the sound and display tab.</summary>
	public void setSettingInfo(object body)
	{
		if (performancePanel != null)
			performancePanel.setData(body is SettingVO ? body : SettingData.getInstance().VoData);
	}

	private void disposePanels()
	{
		if (performancePanel != null)
		{
			performancePanel.dispose();
			Destroy(performancePanel.gameObject);
			performancePanel = null;
		}
		if (hookPanel != null)
		{
			hookPanel.dispose();
			Destroy(hookPanel.gameObject);
			hookPanel = null;
		}
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		disposePanels();
		base.destroy();
	}
}
