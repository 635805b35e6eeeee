/*
 * Data for an item dropped in the scene: item id, amount (default 1), type fields, protectTime and
 * an auto-pickup flag.
 */
using Proto;

namespace AssemblyCSharp
{
	public class DropItemData:ThingData
	{
		public int id;
		public int amount = 1;
		public int type;
		public int dropItemType;
		
		public int protectTime = 0;
		
		public bool isAutoPickUp = true;
	}
}
