/*
 * Static accessors that store device and network details on SceneData fields. SetPhoneInfo parses
 * a '~'-separated string into model, system version, MAC address, available memory and IMEI, and
 * it takes total memory from SystemInfo. It then starts a registration GET request to the
 * configured center server. The string needs at least five fields and an integer fourth field, or
 * the indexing or int.Parse throws.
 */
using UnityEngine;

public class SDKInfo
{

	public const string NO_NET = "null";
	public const string NET_WIFT = "wifi";
	public const string NET_2G = "2g";
	public const string NET_3G = "3g";
	public const string NET_4G = "4g";

	public static string NetState {
		set {
			SceneData.netState = value;
		}
		get {
			return SceneData.netState;
		}
	}

	public static string PhoneModel {
		set {
			SceneData.phoneModel = value;
		}
		get {
			return SceneData.phoneModel;
		}
	}

	public static string SystemVersion {
		set {
			SceneData.systemVersion = value;
		}
		get {
			return SceneData.systemVersion;
		}
	}

	public static string MACAddress {
		set {
			SceneData.macAddress = value;
		}
		get {
			return SceneData.macAddress;
		}
	}

	/// <summary>
	/// LoadManager.UnloadUnusedAssets compares this value against 200.
	/// </summary>
	public static int AvailMemory {
		set {
			SceneData.availMem = value;
		}
		get {
			return SceneData.availMem;
		}
	}

	public static int TotalMemory {
		set {
			SceneData.totalMem = value;
		}
		get {
			return SceneData.totalMem;
		}
	}

	public static bool   isIPv4 = true;

	public static bool isWifi ()
	{
		// Compares the stored network state with "wifi" using string equality.
		return SceneData.netState == NET_WIFT;
	}

	public static void SetPhoneInfo (string phoneInfo)
	{
		string[] phonInfo = phoneInfo.Split (new char[] { '~' });
		PhoneModel = phonInfo[0];
		SystemVersion = phonInfo[1];
		MACAddress = phonInfo[2];
		AvailMemory = int.Parse (phonInfo[3]);
		TotalMemory = SystemInfo.systemMemorySize;

		ServerConfig.IMEI = phonInfo[4];
		
		string http_url = "http://" + ServerConfig.center_server + "/jalsalor/center/api.php?r=regstat&mac=" + MACAddress 
			+ "&type=0&channel=" + ServerConfig.channel + "&package=" + ServerConfig.market + "&imei=" + ServerConfig.IMEI;
		// The request is only started here, and its response is not read.
		WWW www = new WWW (http_url);
		www.threadPriority = ThreadPriority.Normal;
	}

}
