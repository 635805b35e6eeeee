using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The creatures around the player for tab targeting: sort lists them (SortVO) nearest first;
/// nextThingId hands out the creatures of one kind in turn.
/// </summary>
public class TabThing
{
	private static TabThing instance;

	public List<object> data = new List<object> ();
	private Dictionary<int, long> lastIdByKind = new Dictionary<int, long> ();

	public static TabThing getInstance ()
	{
		if (instance == null)
			instance = new TabThing ();
		return instance;
	}

	public void sort ()
	{
		List<SortVO> list = new List<SortVO> ();
		if (GlobalVar.player != null) {
			Vector2 self = GlobalVar.player.currentPoint;
			foreach (ThingPlayer thing in ThingUtil.things ().Values) {
				if (thing == null || thing == GlobalVar.player)
					continue;
				AnData an = thing.data as AnData;
				if (an == null)
					continue;
				SortVO vo = new SortVO ();
				vo.id = an.roleId;
				vo.data = an;
				vo.dis = Vector2.Distance (thing.currentPoint, self);
				list.Add (vo);
			}
		}
		list.Sort ((a, b) => a.dis.CompareTo (b.dis));
		data = new List<object> (list.ToArray ());
	}

	/// <summary>
	/// The id of the creature of that kind after the one handed out last, wrapping to the first;
	/// 0 when there is none.
	/// </summary>
	public long nextThingId (int kind)
	{
		List<long> ids = new List<long> ();
		foreach (ThingPlayer thing in ThingUtil.things ().Values)
			if (thing != null && thing.data != null && thing.data.kind == kind)
				ids.Add (thing.data.roleId);
		if (ids.Count == 0)
			return 0;
		ids.Sort ();
		long last;
		lastIdByKind.TryGetValue (kind, out last);
		long next = ids [0];
		foreach (long id in ids) {
			if (id > last) {
				next = id;
				break;
			}
		}
		lastIdByKind [kind] = next;
		return next;
	}
}
