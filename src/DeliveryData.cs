/*
 * Static state shared by the delivery code: the selfDelivery config, which getConfig loads from
 * ConfigManager on first call and then caches, and the selected car type.
 */
using AssemblyCSharp;
using System.Collections.Generic;

public class DeliveryData
{
    private static Dictionary<string, object> config = null;
    public static int selectType = 0;
    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("selfDelivery");
        }
        return config;
    }

    // 我自己的马车，每次护送会更新
    public static long myCar = 0;
}
