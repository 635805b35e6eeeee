using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// Keeps the settings after a change, and hands the helper window its topics table.
/// </summary>
public class SettingUtil
{
	public static Dictionary<string, object> getConfig ()
	{
		return ConfigManager.getInstance ().getMiniJson ("helper");
	}

	/// <summary>
	/// Records the current settings; sound off on both channels mutes everything.
	/// </summary>
	public static void rSetting ()
	{
		SettingVO vo = SettingData.getInstance ().VoData;
		SettingData.getInstance ().save ();
		AudioUtil.setAllMute (!vo.IsMusic && !vo.IsSound_Effect);
	}
}
