namespace AssemblyCSharp
{
	/// <summary>
	/// The player a private chat opens with.
	/// </summary>
	public class PrivateChatVO
	{
		public string roleID;
		public string roleName;
	}
}
