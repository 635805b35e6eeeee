using System;
using System.Collections.Generic;

namespace ty.game.events
{
	/// <summary>
	/// Keeps listeners by event type and calls them, in the order they were added, when an event
	/// of that type is dispatched.
	/// </summary>
	public class EventDispatcher
	{
		private Dictionary<string, List<Action<UIEvent>>> listeners = new Dictionary<string, List<Action<UIEvent>>>();

		public void addEventListener(string type, Action<UIEvent> listener)
		{
			List<Action<UIEvent>> list;
			if (!listeners.TryGetValue(type, out list)) {
				list = new List<Action<UIEvent>>();
				listeners[type] = list;
			}
			if (!list.Contains(listener)) list.Add(listener);
		}

		public void dispatchEvent(UIEvent evt)
		{
			List<Action<UIEvent>> list;
			if (!listeners.TryGetValue(evt.type, out list)) return;
			foreach (Action<UIEvent> listener in list.ToArray()) listener(evt);
		}
	}
}
