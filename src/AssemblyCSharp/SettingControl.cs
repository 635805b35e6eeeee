namespace AssemblyCSharp
{
	public class SettingControl
	{
	}
}
