namespace AssemblyCSharp
{
	/// <summary>
	/// How a top-right icon opens its window, passed as the ModuleParam action: NORMAL toggles
	/// (ACTION_AUTO), the others always open (ACTION_OPEN).
	/// </summary>
	public enum ShowWinodowType
	{
		NORMAL = ModuleParam.ACTION_AUTO,
		BUTTON = ModuleParam.ACTION_OPEN,
		TIP_BUTTON = ModuleParam.ACTION_OPEN,
		Adivity = ModuleParam.ACTION_OPEN
	}
}
