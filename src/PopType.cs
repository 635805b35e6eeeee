/// <summary>
/// Pop-up kinds; the name is also the atlas the pop-up loads (PopType.autoUpdate.ToString()).
/// </summary>
public enum PopType
{
	autoUpdate
}
