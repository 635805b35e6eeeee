namespace AssemblyCSharp
{
	/// <summary>
	/// A player in one of the social lists; priority is the list type (FriendUtil.TYPE_*) that
	/// decides which menu buttons the player gets.
	/// </summary>
	public class FriendVO
	{
		public long id;
		public string name;
		public int priority;
		public long factionId;
		public string factionName;
		public int vipLv;
		public bool isOnline;
		public int gender;
		public int career;
		public int lvl;
		public int teamSign;
		public int intimacy;
		public int posX;
		public int posY;
		public int distance;
		public int name_color;
		public int sceneId;
		public int is_give_strength;
	}
}
