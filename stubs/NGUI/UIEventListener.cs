// Part of the NGUI toolkit replacement: UIEventListener (per-object event delegates) and EventDelegate (callback lists).
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void FloatDelegate (GameObject go, float delta);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);
	public delegate void ObjectDelegate (GameObject go, GameObject draggedObject);
	public delegate void KeyCodeDelegate (GameObject go, KeyCode key);

	public object parameter;

	public VoidDelegate onSubmit;
	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop;
	public KeyCodeDelegate onKey;

	// messages sent by UICamera
	void OnSubmit () { if (onSubmit != null) onSubmit (gameObject); }
	void OnClick () { if (onClick != null) onClick (gameObject); }
	void OnDoubleClick () { if (onDoubleClick != null) onDoubleClick (gameObject); }
	void OnHover (bool isOver) { if (onHover != null) onHover (gameObject, isOver); }
	void OnPress (bool isPressed) { if (onPress != null) onPress (gameObject, isPressed); }
	void OnSelect (bool selected) { if (onSelect != null) onSelect (gameObject, selected); }
	void OnScroll (float delta) { if (onScroll != null) onScroll (gameObject, delta); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag (gameObject, delta); }
	void OnDrop (GameObject go) { if (onDrop != null) onDrop (gameObject, go); }
	void OnKey (KeyCode key) { if (onKey != null) onKey (gameObject, key); }

	/// <summary>The listener of the object, added if it has none.</summary>
	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		if (listener == null) listener = go.AddComponent<UIEventListener> ();
		return listener;
	}
}

public class EventDelegate
{
	public delegate void Callback ();

	Callback mCallback;

	public EventDelegate (Callback call) { mCallback = call; }

	public bool Execute ()
	{
		if (mCallback == null) return false;
		mCallback ();
		return true;
	}

	public override bool Equals (object obj)
	{
		if (obj is Callback c) return mCallback == c;
		if (obj is EventDelegate d) return mCallback == d.mCallback;
		return false;
	}

	public override int GetHashCode () { return mCallback != null ? mCallback.GetHashCode () : 0; }

	/// <summary>Runs every delegate of the list in order.</summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;) {
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt (i); continue; }
			del.Execute ();
			if (i < list.Count && list[i] == del) ++i;
		}
	}

	/// <summary>
	/// Unlike NGUI, whose Add has an overload taking oneShot that drops the entry after its first
	/// run, each entry added here stays in the list after it runs.
	/// </summary>
	public static EventDelegate Add (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Equals (callback)) return d;
		EventDelegate del = new EventDelegate (callback);
		list.Add (del);
		return del;
	}

	public static void Add (List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return;
		foreach (EventDelegate d in list) if (d != null && d.Equals (ev)) return;
		list.Add (ev);
	}
}
