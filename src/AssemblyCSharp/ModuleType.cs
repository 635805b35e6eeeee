namespace AssemblyCSharp
{
	/// <summary>
	/// How a proxy opens a module, passed as the ModuleParam action: a panel toggles, a window or
	/// pop always opens.
	/// </summary>
	public class ModuleType
	{
		public const int PANEL = ModuleParam.ACTION_AUTO;
		public const int WINDOW = ModuleParam.ACTION_OPEN;
		public const int POP = ModuleParam.ACTION_OPEN;
	}
}
