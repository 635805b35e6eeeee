/*
 * A scrolling-list cell that shows one recharge option through a PayIngotItem. When clicked, it
 * stores that option's ingot and waresid on PayWindow and asks for the server flag that
 * PayWindow.Pay needs.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public class IngotListItem:DragListCell {
		PayIngotItem item;
		protected override void createChildren ()
		{
			onClick = new UIEventListener.VoidDelegate(OnItemClick);
			base.createChildren ();
		}

		private void init() {
			item = UICreate.create<PayIngotItem>(gameObject, 0, 0, 0);
			item.name = "PayIngotItem";
			item.InitItem();
		}

		protected override void setData (object v)
		{
			// The child item is built on the first setData only, so a reused cell keeps one
			// PayIngotItem and just refreshes its data.
			if (item == null) init();
			item.SetData(v as PayAmountObject);
		}

		public override void clean ()
		{
		}

		private void OnItemClick(GameObject sender) {
			AudioUtil.playClickBtnSound();
			// These statics are read later by PayWindow.Pay, once the "rGetServerFlag" reply
			// arrives through PayMediator.
			PayWindow.ingot = item.amountObject.ingot;
			PayWindow.waresid = item.amountObject.waresid;
			AppFacade.getInstance().SendNotification("sGetServerFlag");
		}
	}
}
