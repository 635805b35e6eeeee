using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// A buff on the player: its id, end tick (-1 for none), the values of its text, and the
	/// seconds left while its count-down picture shows.
	/// </summary>
	public class BuffVo
	{
		public int buffId;
		public long endTime = -1L;
		public List<int> valueList = new List<int>();
		public bool isOverPic;
		public int haveTime;
	}
}
