// The project's own record of the NPC the player last walked to talk with.
namespace AssemblyCSharp
{
	public class NpcTalkConfig
	{
		public static int selectNpcId = 0;
	}
}
