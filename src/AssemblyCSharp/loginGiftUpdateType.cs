namespace AssemblyCSharp
{
	/// <summary>
	/// What LoginGiftProxy asks of the login gift icon: 0 add it, 1 remove it, 2 update its tip.
	/// </summary>
	public enum loginGiftUpdateType
	{
		ADD,
		DELETE,
		UPDATE
	}
}
