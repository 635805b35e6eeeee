namespace AssemblyCSharp
{
	/// <summary>
	/// A place to go to: a scene and a point in it, with the map marker it came from (an exit with
	/// its id and index, or an npc's source id) and its name.
	/// </summary>
	public class BaseVo
	{
		public string id;
		public string srcId;
		public string name;
		public int index;
		public bool isExit;
		public int sceneId;
		public int posX;
		public int posY;
	}
}
