using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Marriage window: the keepsake tab (MarriageKeepsakePanel), filled by the marriage info reply.
/// The window asks for the info first and adds the tab on the reply, so that MarryUtil.isMarried
/// (set from the reply's partner) picks the couple layout or the unmarried one.
/// </summary>
public class MarriageKeepsakeWindow : Window
{
	private TabbedPane tabbedPane;
	private KeepsakeWindowMediator mediator;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "marriage";
		mediator = new KeepsakeWindowMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sJieYuanInfo");
	}

	/// <summary>The marriage info reply, for the keepsake tab.</summary>
	public void setJieYuanInfo(object body)
	{
		if (tabbedPane == null)
		{
			GameObject pane = UICreate.createGameObject(content, 0, 0, 0);
			pane.name = "marriageTabbedPane";
			tabbedPane = pane.AddComponent<TabbedPane>();
			tabbedPane.appendTab<MarriageKeepsakePanel>();
			tabbedPane.selectedIndex = 0;
		}
		GameObject go = tabbedPane.getPanelByIndex(0);
		if (go != null)
			go.GetComponent<MarriageKeepsakePanel>().SetData(body);
	}

	public override void destroy()
	{
		if (mediator != null)
		{
			AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
			mediator = null;
		}
		base.destroy();
	}
}
