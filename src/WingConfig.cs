/*
 * Lazily loads and caches the "wing" config dictionary, and reads per-career position vectors from
 * it.
 */
using UnityEngine;
using AssemblyCSharp;

using System.Collections.Generic;


public class WingConfig
{
    static Dictionary<string, object> config = null;

    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("wing");
        }
        return config;
    }

    public static Vector3 getPosition(UsData data)
    {
        // Reads the cached field, so getConfig must run first. For example, wing 3 and career 2
        // give the key "3.position.1", whose value is parsed as "x,y,z" integers. A missing value
        // gives Vector3.zero.
        string str = JsonUtil.getString(config, data.wingId + ".position." + (data.career-1));
        if (str != null)
        {
            return new Vector3(int.Parse(str.Split(',')[0]), int.Parse(str.Split(',')[1]), int.Parse(str.Split(',')[2]));
        }
        else
            return Vector3.zero;
    }
}
