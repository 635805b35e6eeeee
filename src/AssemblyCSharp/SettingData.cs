namespace AssemblyCSharp
{
	public class SettingData
	{
	}
}
