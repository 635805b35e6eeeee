using AssemblyCSharp;

/// <summary>
/// One fragment of the chosen artifact: its icon and the number in the bag (gray while none is).
/// </summary>
public class ArtifactItemListCell : PackItem
{
	protected override void setData (object obj)
	{
		base.setData (obj);
		ToolVO vo = obj as ToolVO;
		image.setToGray (vo == null || vo.counts <= 0);
	}
}
