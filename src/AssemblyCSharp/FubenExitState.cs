namespace AssemblyCSharp
{
	/// <summary>
	/// FubenTypeVo.fubenExitState: 0 means no exit button in the scene.
	/// </summary>
	public enum FubenExitState
	{
		noExit = 0
	}
}
