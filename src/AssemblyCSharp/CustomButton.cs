namespace AssemblyCSharp
{
	/// <summary>
	/// Sprite button of the main atlases (UICreate.createCustomButton): a CustomInlayButton.
	/// </summary>
	public class CustomButton : CustomInlayButton
	{
	}
}
