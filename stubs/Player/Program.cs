// Plays the engine's part as host: starts the game server stand-in, creates what the scenes hold,
// runs frames and reads typed commands. Written out under issue 10.
using System;

namespace Player
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			Console.WriteLine ("player: the game's start is not in the build yet");
			return 0;
		}
	}
}
