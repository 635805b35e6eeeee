/*
 * Shows the player's instruments as a vertical drag list of InstrumentCell items. It registers
 * InstrumentMediator on start and removes it on destroy.
 */
using UnityEngine;
using AssemblyCSharp;

public class InstrumentWindow : Window {
	
	private DragList items;
	protected override void OnStart ()
	{
		InitUI ();
		AppFacade.getInstance ().RegisterMediator (new InstrumentMediator (this));
		setSize (978, 510);
	}
	
	private void InitUI ()
	{
		items = new DragList (this.gameObject, new Vector4 (313f, 0f ,940f, 500f), DragList.Vertical, "dragList");
		items.setCell<InstrumentCell> (300, 315, 1, 1, 38f, 0);
		items.setLocation(186, -336, 0);
		items.isHorizontalPage = false;
		items.setBarVisible(false);
		items.depth = PopupUtil.getNewDepth();
		items.autoShowAndHideEffect(215, 215, 1);
		// Sent only after items exists, because setData writes into that list.
		AppFacade.getInstance().SendNotification("sInstrumentInfo");
	}
	
	public void setData(System.Collections.Generic.List<object> data)
	{
		items.setListData(data);
	}
	
	public override void destroy ()
	{
		// Resets the shared jump value before the window is torn down.
		InstrumentUtil.jump = -1;
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("InstrumentMediator");
	}
}
