/*
 * Renders one list cell for an InstrumentVO: a background, an item icon, the item name in its
 * quality colour and a fixed tip line. Clicking the cell sends "InstrumentSmeltPutIn" with that
 * item. Selection swaps the background sprite, and clean releases the icon.
 */
using UnityEngine;
using ProtoBuf;
using AssemblyCSharp;

public class InstrumentSmeltListCell : DragListCell {

		UISprite cellBg;
		ToolImage toolImage;
		UILabel nameLabel;

		UILabel tipLabel;
		InstrumentVO listData;
	
		protected override void createChildren()
		{
			// The click handler is assigned before base.createChildren runs.
			onClick = onAllClick;
			base.createChildren();
			cellBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 82.5f, 0, null, null);
			cellBg.SetDimensions(278, 98);
			cellBg.name = "cellBg";
			cellBg.depth = 0;

			GameObject go=new GameObject();
            toolImage = go.AddComponent<ToolImage>();
			go.name="toolImage";
			go.transform.parent=transform;
			toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			toolImage.setLocation(-5, 0, 0);
			toolImage.setPackImageDepth(3);
			toolImage.isCountLabelShow = false;
            
            nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            nameLabel.depth = 2;
			nameLabel.pivot=UIWidget.Pivot.Center;
			nameLabel.name = "nameLabel";
            nameLabel.transform.localPosition = new Vector3(120, 10);

            tipLabel = UICreate.createLabel(gameObject, LanUtil.getValue(100583), 78, -22, 100, 30, 20);
            tipLabel.depth = 2;
            tipLabel.name = "tipLabel";
		}
        void onAllClick(GameObject go)
        {
            AppFacade.getInstance().SendNotification("InstrumentSmeltPutIn", listData);
        }
	    protected override void  setData(object data)
		{
			base.setData (data);
		    listData = data as InstrumentVO;
			// Data that is not an InstrumentVO leaves the icon and name as they were, though
			// listData becomes null, so a later click sends null.
			if(listData==null)return;
			toolImage.cellType=CellType.Cell_Prop;
			toolImage.Value = listData;
			nameLabel.text=ToolUtil.getItemNameWithColor(listData);
			
		}
        public override void selected(bool s)
        {
            base.selected(s);
            // The null check covers calls to selected that arrive before createChildren has built
            // the background.
            if (cellBg) cellBg.spriteName = s ? "cellSelect" : "defaultBaseboard3";
		}
		public override void clean()
		{
		    base.clean();
			// After Clean the reference is nulled, so a second clean call does nothing.
			if(toolImage!=null)
			{
			    toolImage.Clean();
				toolImage=null;
			}
		}
}
