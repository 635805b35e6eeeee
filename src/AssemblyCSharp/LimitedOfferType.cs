namespace AssemblyCSharp
{
	/// <summary>
	/// States of the limited offer (panic buying) activity; the same state field as ActiveState.
	/// </summary>
	public enum LimitedOfferType
	{
		START = 2,
		STARTPACKAGE = 5
	}
}
