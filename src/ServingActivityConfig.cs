/*
 * Reads the servingActivity JSON config from ConfigManager once and caches it in a static field,
 * and the other getters pull sections out of it. The highlight list and the nxAward strings are
 * cached after their first read. getActivity looks up the section named after
 * ServingActivityUtil.getType() on every call and overwrites oneActivity each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

public class ServingActivityConfig
{
    private static Dictionary<string, object> config;
    private static List<object> lightItemIdList;
    private static Dictionary<string, object> oneActivity;

    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("servingActivity");
        }
        return config;
    }

    public static List<object> getLightItemIdList()
    {
        if (lightItemIdList == null)
        {
            lightItemIdList = JsonUtil.getMiniObject(getConfig(), "itemblink") as List<object>;
        }
        return lightItemIdList;
    }

    public static Dictionary<string, object> getActivity()
    {
        var act = ServingActivityUtil.getType().ToString();
        oneActivity = JsonUtil.getMiniObject(getConfig(), act) as Dictionary<string, object>;
        return oneActivity;
    }

    static List<string> nxAwardConfig = new List<string>();

    public static List<string> getNxAwardConfig()
    {
        // The cache test is Count == 0, so an empty nxAward section is read again on every call.
        if (nxAwardConfig.Count == 0)
        {
            var config = JsonUtil.getMiniObject(getConfig(), "nxAward") as List<object>;
            for (var i = 0; i < config.Count; ++i)
            {
                nxAwardConfig.Add(config[i].ToString());
            }
        }
        return nxAwardConfig;
    }

    internal static bool isFestival(string iconName)
    {
        var icons = JsonUtil.getMiniObject(getConfig(), "icon") as Dictionary<string, object>;
        // Contains checks against every value in the icon section, so a match under any key
        // counts.
        var values = icons.Values.ToList();
        return values.Contains(iconName);
    }
}
