/*
 * Shop type codes are kept as numeric strings, which callers turn into numbers with int.Parse to
 * compare with integer shopType values. Also caches the npc_shop configuration.
 */
using System.Collections.Generic;

public class ShopConfig 
{
	public ShopConfig()
	{
	}
	
	/// <summary>
	/// Loads the npc_shop mini-json on the first call and returns the cached dictionary after that.
	/// A null result is loaded again on the next call.
	/// </summary>
	public static Dictionary<string, object> getConfig()
	{
		if (config == null)
		{
			config = AssemblyCSharp.ConfigManager.getInstance().getMiniJson("npc_shop");
		}
		
		return config;
	}
	
	private static Dictionary<string, object> config = null;
	
	public static string BUYBACK = "100";
	public static string DRUG = "101";
	public static string INTENSIFY = "102";
	public static string UPGRADE = "103";
	public static string ZHUGUANG = "104";
	public static string SIGN_SCORE = "105";
	public static string DEIFY = "106";
	public static string POINTS = "107";
	public static string EXPLOIT = "108";
	public static string EQUIP = "115";
	public static string REPUTATION = "109";
	public static string HONOR = "116";
	public static string MEDAL = "118";

    public static int SHOP_TYPE = 0;

    public static string TREASURE_HUNTER = "201";

    public static string BRAVE = "301";
    public static string LUCKY_PRICE = "401";
}
