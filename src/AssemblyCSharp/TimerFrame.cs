using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// A frame timer: add(delay, count, fn) calls fn every delay frames, count times (0 or less
	/// for ever), starting delay frames after it was added. FrameTimerManager runs exec once a
	/// frame; timers of higher priority run first, equal ones in the order they were added.
	/// </summary>
	public class TimerFrame
	{
		private class Item
		{
			public int delay;
			public int left;
			public int next;
			public int priority;
			public FrameTimeItem.OnTick0 fn;
			public bool removed;
		}

		private List<Item> items = new List<Item> ();
		private int frame;

		public void add (int delay, int count, FrameTimeItem.OnTick0 fn, object param = null, int priority = -1)
		{
			if (fn == null)
				return;
			Item item = new Item ();
			item.delay = delay < 1 ? 1 : delay;
			item.left = count;
			item.next = frame + item.delay;
			item.priority = priority;
			item.fn = fn;
			int at = items.Count;
			while (at > 0 && items [at - 1].priority < priority)
				at--;
			items.Insert (at, item);
		}

		public void remove (FrameTimeItem.OnTick0 fn)
		{
			for (int i = items.Count - 1; i >= 0; i--) {
				if (items [i].fn == fn) {
					items [i].removed = true;
					items.RemoveAt (i);
				}
			}
		}

		public void dispose ()
		{
			foreach (Item item in items)
				item.removed = true;
			items.Clear ();
		}

		public void exec (int frameCount)
		{
			frame = frameCount;
			foreach (Item item in items.ToArray ()) {
				if (item.removed || frame < item.next)
					continue;
				item.next = frame + item.delay;
				if (item.left > 0 && --item.left == 0) {
					item.removed = true;
					items.Remove (item);
				}
				item.fn ();
			}
		}
	}
}
