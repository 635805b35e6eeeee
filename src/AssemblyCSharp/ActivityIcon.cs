namespace AssemblyCSharp
{
	/// <summary>
	/// Base of the function and activity icons of the main screen (CustomInlayButton).
	/// </summary>
	public class ActivityIcon : NewBieButton
	{
	}
}
