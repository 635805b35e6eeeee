/*
 * Plain data holder pairing a task id with a map id, map name and x/y position.
 */
namespace AssemblyCSharp
{
		public class NewBieMapVo
		{
				public int taskId;
				public int x;
				public int y;
				public int mapId;
				public string mapName;
		

				public NewBieMapVo ()
				{
						
				}
		}
}
