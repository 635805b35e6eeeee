using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using AssemblyCSharp;

/// <summary>
/// The boss system: a tab for each floor of bosses, each with a red point while InfoVO marks the
/// floor, and the floor's boss page beside them, which the boss replies redraw. currentSelect names
/// the floor to open on.
/// </summary>
public class BossMainWindow : Window
{
	public static BossMainWindow instance;

	/// <summary>The panel depth the boss page's list is drawn at.</summary>
	public static int depth;

	/// <summary>The floor shown when the window opens; callers set it before opening.</summary>
	public static int currentSelect = 0;

	/// <summary>The red point of each floor's tab.</summary>
	public List<UISprite> point_list = new List<UISprite>();

	private List<Button> tabs = new List<Button>();
	private BossBasePanel page;
	private BossMainWindowMediator mediator;

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "BossMainWindow";
		depth = getParentDepth() + 1;

		for (int i = 0; i < InfoVO.floor_num; i++)
		{
			Button tab = UICreate.createButton(content, "", -60, -40 - i * 70, 105, 52, 22);
			tab.name = "floor" + i;
			tab.onClick = onTab;
			tabs.Add(tab);
			UISprite point = UICreate.createUISprite(tab.gameObject, "tipsIcon", 40, 18);
			point.depth = 5;
			point.gameObject.SetActive(InfoVO.Point[i]);
			point_list.Add(point);
		}

		GameObject go = UICreate.createGameObject(content, 0, 0, 0);
		go.name = "bossPage";
		page = go.AddComponent<BossBasePanel>();

		mediator = new BossMainWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		select(currentSelect < 0 || currentSelect >= InfoVO.floor_num ? 0 : currentSelect);
	}

	private void onTab(GameObject go)
	{
		int index = tabs.FindIndex(t => t.gameObject == go);
		if (index >= 0)
			select(index);
	}

	/// <summary>Asks the server for the bosses of floor index; the reply redraws the page.</summary>
	private void select(int index)
	{
		currentSelect = index;
		InfoVO.now_floor = index;
		page.init();
		AppFacade.getInstance().SendNotification("sEnterBossPage", index);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		if (page != null)
		{
			page.dispose();
			page.clean();
			page = null;
		}
		instance = null;
		base.destroy();
	}

	/// <summary>Redraws the boss page with the floor of a boss reply ({floor}); showBossModel shows
	/// the page's boss model again.</summary>
	private class BossMainWindowMediator : Mediator
	{
		public new const string NAME = "BossMainWindowMediator";

		public BossMainWindowMediator(object viewComponent) : base(NAME, viewComponent) { }

		public override IList<string> ListNotificationInterests()
		{
			return new List<string> { "rEnterBossPage", "rRefreshPage", "showBossModel" };
		}

		public override void HandleNotification(INotification notification)
		{
			BossBasePanel page = (ViewComponent as BossMainWindow).page;
			if (page != null && notification.Name == "showBossModel")
				page.showBossModel();
			else if (page != null)
				page.Refresh((int)(notification.Body as Hashtable)["floor"]);
		}
	}
}
