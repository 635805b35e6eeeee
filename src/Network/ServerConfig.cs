// The client's server and sign-in settings. The game server's address is a setting:
// GAME_SERVER_HOST (default 127.0.0.1) and GAME_SERVER_PORT (default 7100); the center and cdn
// servers point at the same host, the center server (center_server, host:port) at the port
// GAME_CENTER_PORT (default 7101).
using System;

public class ServerConfig
{
	public static string gameHost;
	public static int gamePort;
	public static int centerPort;
	public static string center_server;
	public static string cdn_server;
	public static string serverURL = "";
	public static int serverId;
	public static string serverName = "";
	public static string sign = "";
	public static string flag = "";
	public static string time = "";
	public static int market;
	public static string channel = "";
	public static string userID = "";
	public static string UserName = "";
	public static string Uid = "";
	public static string Token = "";
	public static string sId = "";
	public static string IMEI = "";
	public static string switchingUserInfo = "";

	static ServerConfig ()
	{
		initLocalTest ();
	}

	// reads the settings
	public static void initLocalTest ()
	{
		gameHost = Environment.GetEnvironmentVariable ("GAME_SERVER_HOST");
		if (string.IsNullOrEmpty (gameHost))
			gameHost = "127.0.0.1";
		if (!int.TryParse (Environment.GetEnvironmentVariable ("GAME_SERVER_PORT"), out gamePort))
			gamePort = 7100;
		if (!int.TryParse (Environment.GetEnvironmentVariable ("GAME_CENTER_PORT"), out centerPort))
			centerPort = 7101;
		center_server = gameHost + ":" + centerPort;
		cdn_server = gameHost;
	}
}
