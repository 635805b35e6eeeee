/// <summary>
/// Text field of several lines (UICreate.createArea): the text starts at the top left and wraps.
/// </summary>
public class TextArea : TextInput
{
	public TextArea ()
	{
		labelPivot = UIWidget.Pivot.TopLeft;
	}
}
