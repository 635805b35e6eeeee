namespace AssemblyCSharp
{
	/// <summary>
	/// The player a pop-up menu acts on; type 1 is the peak contest menu.
	/// </summary>
	public class MenuListVO
	{
		public long roleID;
		public string roleName;
		public int roleLevel;
		public int type;
	}
}
