/// <summary>
/// The UI resources every window shares: the main atlases (looked up in this order), the number
/// atlas, the update screens' atlas and the fonts. The start loads them; "MyUISettings" names
/// the main atlas where an atlas is given by name.
/// </summary>
public class MyUISettings
{
	public static UIAtlas atlas;
	public static UIAtlas atlas2;
	public static UIAtlas atlas3;
	public static UIAtlas number;
	public static UIAtlas atlasAutoUpdate;

	public static UIFont font;
	public static UIFont HeitiFont;
	public static UIFont assetFont;
}
