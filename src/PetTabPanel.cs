using UnityEngine;

/// <summary>
/// Tab row of the pet screen; each tab is appended with its place in the row.
/// </summary>
public class PetTabPanel : TabbedPane
{
	/// <summary>Tabs are laid out in the order they are appended, which is the given index order.</summary>
	public void appendTab<T>(int index) where T : Component
	{
		appendTab<T>();
	}
}
