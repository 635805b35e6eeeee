namespace AssemblyCSharp
{
	public class MountEquipUtil
	{
	}
}
