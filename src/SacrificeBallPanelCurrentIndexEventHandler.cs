/// <summary>
/// Handler that takes no arguments and returns the current index as an int.
/// </summary>
public delegate int SacrificeBallPanelCurrentIndexEventHandler();
