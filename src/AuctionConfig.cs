/*
 * Loads the auction mini-JSON config once and caches it in a static field; a null result is
 * retried on the next call.
 */
using System.Collections.Generic;
using AssemblyCSharp;

public class AuctionConfig
{
    private static Dictionary<string, object> config = null;

    public AuctionConfig()
    {
    }

    public static Dictionary<string, object> getConfig()
    {
        if (config == null)
        {
            config = ConfigManager.getInstance().getMiniJson("auction");
        }

        return config;
    }
}
