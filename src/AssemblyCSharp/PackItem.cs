using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One item of a gift pack's contents (ToolVO): its icon with the count; a click shows its
	/// detail.
	/// </summary>
	public class PackItem : DragListCell
	{
		protected ToolImage image;

		protected override void createChildren ()
		{
			base.createChildren ();
			GameObject go = new GameObject ("image");
			go.layer = gameObject.layer;
			go.transform.parent = transform;
			go.AddComponent<UIDragPanelContents> ();
			image = go.AddComponent<ToolImage> ();
			image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image.setLocation (w / 2f, -h / 2f, 0f);
			image.setPackImageDepth (2);
			image.cellType = CellType.Cell_Prop;
		}

		protected override void setData (object obj)
		{
			base.setData (obj);
			image.Value = obj as ToolVO;
		}

		public override void clean ()
		{
			base.clean ();
			if (image != null)
				image.Clean ();
		}
	}
}
