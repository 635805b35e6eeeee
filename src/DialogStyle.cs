/// <summary>
/// Button layout of TipDialog.Show: 2 shows both confirm and cancel.
/// </summary>
public static class DialogStyle
{
	public const int DIALOG_STYLE_BOTH = 2;
}
