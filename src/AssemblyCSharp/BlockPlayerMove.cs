using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// A walk the player starts: its path points and its facing, as sent to the server.
	/// </summary>
	public struct BlockPlayerMove
	{
		public ArrayList pointArr;
		public int toward;
	}
}
