namespace AssemblyCSharp
{
	/// <summary>
	/// Tab index of the world map window.
	/// </summary>
	public enum MapWinType
	{
		ALL = 0
	}
}
