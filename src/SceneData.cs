// The project's own data kept across the scenes: platform, package, channel, device and network state, and the assembly of the game's code.
using System.Reflection;

public class SceneData
{
	public static int CUR_PLATFORM;
	public static bool isPackageAll;
	public static string _channelID = "";

	public static string netState = "wifi";
	public static string phoneModel = "";
	public static string systemVersion = "";
	public static string macAddress = "";
	public static int availMem = 1024;
	public static int totalMem = 2048;

	public static string serverRootPath = "";

	/// <summary>
	/// The game's code loaded as an assembly of its own (an update of the code); null while the
	/// code is the one the package was built with.
	/// </summary>
	public static Assembly assembly;
}
