/// <summary>
/// The gateway of the chosen server, as the server list gives it.
/// </summary>
public class RoleUtil
{
	public static string gatewayIP;
	public static int gatewayPort;
}
