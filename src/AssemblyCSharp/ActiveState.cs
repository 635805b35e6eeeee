namespace AssemblyCSharp
{
	/// <summary>
	/// Activity states as the server sends them (0 and 1 not started, 2 running, 3 ended).
	/// </summary>
	public enum ActiveState
	{
		FLUSHING = 0,
		BEGIN_COUNTING_DOWN = 1,
		START = 2,
		NONE_ACTIVE = 3,
		INVALID = 4,
		STARTPACKAGE = 5
	}
}
