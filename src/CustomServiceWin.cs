using UnityEngine;
using AssemblyCSharp;
using com.game.open;

/// <summary>
/// Customer service: a tab to write and send a feedback and a tab with the feedbacks sent and the
/// staff's replies; CustomServiceMediator hands the server's answers to them.
/// </summary>
public class CustomServiceWin : Window
{
	private TabbedPane tabbed;

	protected override void OnStart()
	{
		setSize(978, 510);
		gameObject.name = "customService";
		AppFacade.getInstance().RegisterMediator(new CustomServiceMediator(this));
		tabbed = UICreate.createTabbedPane(content);
		tabbed.setLocation(20, 0);
		tabbed.setSize(940, 440);
		tabbed.setDepth(getParentDepth() + 1);
		tabbed.appendTab<FeedBackPanel>();
		tabbed.appendTab<ReplyPanel>();
	}

	/// <summary>The tab at index (0 feedback, 1 replies).</summary>
	public T getTab<T>(int index) where T : Component
	{
		return tabbed.getPanelByIndex(index).GetComponent<T>();
	}

	public override void destroy()
	{
		AppFacade.getInstance().RemoveMediator(CustomServiceMediator.NAME);
		if (tabbed != null)
		{
			for (int i = 0; i < 2; i++)
			{
				GameObject page = tabbed.getPanelByIndex(i);
				ITabbed tab = page == null ? null : page.GetComponent(typeof(ITabbed)) as ITabbed;
				if (tab != null)
					tab.dispose();
			}
			tabbed = null;
		}
		base.destroy();
	}
}
