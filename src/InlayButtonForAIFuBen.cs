using AssemblyCSharp;

/// <summary>
/// The inlay button the AI dungeon windows create through UICreate.createInlayButton; it is a
/// CustomInlayButton.
/// </summary>
public class InlayButtonForAIFuBen : CustomInlayButton
{
}
