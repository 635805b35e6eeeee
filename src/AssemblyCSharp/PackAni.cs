namespace AssemblyCSharp
{
	/// <summary>
	/// Click behaviours (cellType) of a prize icon in a list.
	/// </summary>
	public static class PackAni
	{
		/// <summary>Shows the item's detail.</summary>
		public const int Item = 12;
	}
}
