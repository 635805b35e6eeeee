using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The guild window's body: tabs for the hall, the members and the log, and the action menu of a
/// member. FactionWindow hands each server reply to the page that shows it.
/// </summary>
public class FactionMainPanel : BasePanel
{
	private TabbedPane tabbed;
	private FactionMenu menu;

	protected override void OnStart()
	{
		tabbed = UICreate.createTabbedPane(gameObject);
		tabbed.name = "tabbed";
		tabbed.setLocation(290, 0);
		tabbed.setSize(680, 420);
		tabbed.setDepth(FactionWindow.mydepth + 1);
		tabbed.appendTab<HallPanel>();
		tabbed.appendTab<MemberManagerPanel>();
		tabbed.appendTab<FactionLog>();
	}

	private T getPage<T>() where T : Component
	{
		if (tabbed == null)
			return null;
		GameObject page = tabbed.getPanelByName(typeof(T).Name);
		return page == null ? null : page.GetComponent<T>();
	}

	public void rMemberList(Hashtable ht)
	{
		MemberManagerPanel page = getPage<MemberManagerPanel>();
		if (page != null)
			page.setData(ht);
	}

	public override void setData(object data)
	{
		HallPanel page = getPage<HallPanel>();
		if (page != null)
			page.setData(data as FactionVo);
	}

	public void showMenu(MemberItemVO vo)
	{
		if (menu == null)
		{
			GameObject go = UICreate.createGameObject(gameObject, 0, 0, -20);
			menu = go.AddComponent<FactionMenu>();
			menu.depth = FactionWindow.mydepth + 10;
		}
		menu.gameObject.SetActive(true);
		menu.setData(vo);
	}

	public void hideMenu()
	{
		if (menu != null)
			menu.gameObject.SetActive(false);
	}

	public void rLog(Hashtable ht)
	{
		FactionLog page = getPage<FactionLog>();
		if (page != null)
			page.setData(ht);
	}

	/// <summary>
	/// None of the three pages lists the applicants; null (sent after the auto-accept settings
	/// change) asks the server for the list again.
	/// </summary>
	public void rFactionAudit(Hashtable result)
	{
		if (result == null)
			AppFacade.getInstance().SendNotification("sFactionAudit", 1);
	}

	/// <summary>After an applicant is accepted or rejected the list is asked for again.</summary>
	public void rFactionOperationAudit(int type)
	{
		AppFacade.getInstance().SendNotification("sFactionAudit", 1);
	}

	public void rGetFactionFightingState(int state)
	{
		HallPanel page = getPage<HallPanel>();
		if (page != null)
			page.setFightingState(state);
	}

	public void rSalary(int hasSalary)
	{
		HallPanel page = getPage<HallPanel>();
		if (page != null)
			page.setSalary(hasSalary);
	}

	public void clean()
	{
		MemberManagerPanel members = getPage<MemberManagerPanel>();
		if (members != null)
			members.clean();
		FactionLog log = getPage<FactionLog>();
		if (log != null)
			log.clean();
		if (menu != null)
		{
			Destroy(menu.gameObject);
			menu = null;
		}
	}
}
