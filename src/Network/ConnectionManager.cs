// Hands out the game's one connection to the game server, named DEFAULT.

namespace AssemblyCSharp
{
	public class ConnectionManager
	{
		public const string DEFAULT = "default";

		private static ConnectionManager manager = new ConnectionManager ();
		private MainConnection mainConnection = new MainConnection ();

		public static ConnectionManager getManager ()
		{
			return manager;
		}

		public IMainConnection getMainConnection ()
		{
			return mainConnection;
		}

		public static IConnection getConnection ()
		{
			return getConnection (DEFAULT);
		}

		// the game opens no other connection: every name is the main one
		public static IConnection getConnection (string name)
		{
			return manager.mainConnection;
		}
	}
}
