namespace AssemblyCSharp
{
	/// <summary>
	/// A notice icon of the main screen (IconPanel.ICON_*), its data, and whether a click
	/// removes it.
	/// </summary>
	public class IconVo
	{
		public string type;
		public object data;
		public bool isRemove;
	}
}
