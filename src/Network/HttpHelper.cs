// The game's HTTP helper as the "download" debug command reaches it: a switch for logging downloads.

namespace AssemblyCSharp
{
	public static class HttpHelper
	{
		public static bool isPrint;
	}
}
