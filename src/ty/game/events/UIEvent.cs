namespace ty.game.events
{
	/// <summary>
	/// An event an EventDispatcher hands to its listeners: its type name and what it carries.
	/// </summary>
	public class UIEvent
	{
		public string type;
		public object data;

		public UIEvent (string type, object data = null)
		{
			this.type = type;
			this.data = data;
		}
	}
}
