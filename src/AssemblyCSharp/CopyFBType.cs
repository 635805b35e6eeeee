namespace AssemblyCSharp
{
	/// <summary>
	/// Team dungeon ids (and id ranges) whose team cell asks for recruits instead of showing
	/// the times left.
	/// </summary>
	public enum CopyFBType
	{
		Compet_TYPE_FTZB_START = 28100,
		Compet_TYPE_FTZB_END = 28199,
		Arena_Type_BEGIN = 24,
		GuildCopy = 30501,
		GuideCopy = 60100,
		DuJie = 21201
	}
}
