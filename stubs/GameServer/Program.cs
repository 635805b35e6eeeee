// Stand-in of the game's server (not a game server): it will listen on loopback and answer the
// client's requests from reply files. Written out under issue 8.
using System;

namespace GameServer
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			Console.WriteLine ("game server stand-in: not written yet");
			return 0;
		}
	}
}
