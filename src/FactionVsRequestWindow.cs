/*
 * Tabbed window that holds an invite panel and a request panel. OnStart builds the tabs and then
 * registers FactionVsRequestMediator, which passes request-list data to setData. setData hands
 * that data to the request tab. destroy removes the mediator by name.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;

public class FactionVsRequestWindow:Window
{

	private TabbedPane tabbed;
	
	private RequestPanel requestPanel;
	private FactionVsRequestMediator mediator;
	protected override void OnStart ()
	{
		initUI ();
		mediator = new FactionVsRequestMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	protected override void OnLaterStart ()
	{
		base.OnLaterStart ();
		// The parent panel gets an explicit starting render queue of 3500. Its widgets then render
		// from that queue onward rather than in the automatic order.
		getParent ().gameObject.GetComponent<UIPanel> ().renderQueue = UIPanel.RenderQueue.StartAt;
		getParent ().gameObject.GetComponent<UIPanel> ().startingRenderQueue = 3500;
	}
	private void initUI()
	{
		z = -500;
		setSize (682, 411);
		base.bg.depth = -1;
		setBGStyle ("cellbg1");
		
		
		tabbed=UICreate.createTabbedPane(content);
		tabbed.setDepth(0);
		tabbed.setLocation(23,25);
		tabbed.setSize(652,328);
		tabbed.setBgVisible(true);
		
		tabbed.appendTab<InvitePanel>();
		// The order of appendTab sets the tab indexes: InvitePanel is 0 and RequestPanel is 1.
		tabbed.appendTab<RequestPanel>();
	}

	public void setData(Proto.Proto50101505 body)
	{
		// Index 1 must stay the RequestPanel tab. If the tabs are reordered, GetComponent returns
		// null here.
		tabbed.getPanelByIndex (1).GetComponent<RequestPanel> ().setData (body);
	}

	public override void destroy ()
	{
		base.destroy ();

		AppFacade.getInstance().RemoveMediator("FactionVsRequestMediator");
	}
}
