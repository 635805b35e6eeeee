// The client's connection to the game server, as the proxies hold it.

namespace AssemblyCSharp
{
	public interface IConnection
	{
		// sends one request: a Proto message (type id from its class name) or an ICmd (bare id, no body)
		void sendMsg<T> (T msg);
	}

	public interface IMainConnection : IConnection
	{
		// opens the connection; the game server's address is the setting in ServerConfig
		bool connect (string ip, int port);

		void close ();

		void setRoleId (long roleId);
	}
}
