using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One fragment of the chosen artifact: its icon and the number in the bag (gray while none is).
/// </summary>
public class ArtifactItemListCell : DragListCell
{
	private ToolImage image;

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
		image.cellType = 12;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		ToolVO vo = obj as ToolVO;
		image.Value = vo;
		image.setToGray (vo == null || vo.counts <= 0);
	}

	public override void clean ()
	{
		base.clean ();
		if (image != null)
			image.Clean ();
	}
}
