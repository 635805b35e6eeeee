namespace AssemblyCSharp
{
	/// <summary>
	/// Answer to a friend request (oper_type of Proto10100408).
	/// </summary>
	public enum FriendType
	{
		agree = 1
	}
}
