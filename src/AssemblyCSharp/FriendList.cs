using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's lists of other players (FriendVO): friends, players nearby, foes and the
	/// black list.
	/// </summary>
	public class FriendList
	{
		public List<object> friendList = new List<object> ();
		public List<object> nearList = new List<object> ();
		public List<object> foesList = new List<object> ();
		public List<object> blackList = new List<object> ();
	}
}
