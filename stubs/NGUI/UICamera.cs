// Part of the NGUI toolkit replacement: UICamera, which dispatches input events (given by the host) to UI objects.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float clickTime = 0f;
		public bool pressStarted = false;
		public bool dragStarted = false;
	}

	public static List<UICamera> list = new List<UICamera> ();

	public static MouseOrTouch currentTouch = null;
	public static UICamera current = null;
	public static KeyCode currentKey = KeyCode.None;
	public static RaycastHit lastHit;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static GameObject hoveredObject;
	public static bool isDragging = false;

	static GameObject mSelected;
	static MouseOrTouch mMouse = new MouseOrTouch ();

	/// <summary>The camera of the first UI camera.</summary>
	public static Camera mainCamera {
		get {
			foreach (UICamera c in list) if (c != null && c.GetComponent<Camera> () != null) return c.GetComponent<Camera> ();
			return null;
		}
	}

	public static UICamera eventHandler {
		get {
			foreach (UICamera c in list) if (c != null && c.enabled && c.gameObject.activeInHierarchy) return c;
			return null;
		}
	}

	/// <summary>Object with the input focus (an input field, a pressed button); changing it sends OnSelect.</summary>
	public static GameObject selectedObject {
		get { return mSelected; }
		set {
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) Notify (old, "OnSelect", false);
			if (mSelected != null) Notify (mSelected, "OnSelect", true);
		}
	}

	void Awake () { if (!list.Contains (this)) list.Add (this); }
	void OnDestroy () { list.Remove (this); }

	/// <summary>Sends the message to the object if it is active.</summary>
	public static void Notify (GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage (funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage (funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// ---- input given by the host (the Player) ----

	/// <summary>Whether input reaches the object: it is active, its collider (if any) is enabled, and a UI camera (if any) listens.</summary>
	public static bool CanReceive (GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider col = go.GetComponent<Collider> ();
		if (col != null && !col.enabled) return false;
		if (list.Count > 0 && eventHandler == null) return false;
		return true;
	}

	static void Begin (GameObject go)
	{
		current = eventHandler;
		Vector3 world = go.transform.position;
		lastHit = new RaycastHit ();
		lastHit.point = world;
		lastTouchPosition = new Vector2 (world.x, world.y);
		mMouse.lastPos = mMouse.pos;
		mMouse.pos = lastTouchPosition;
		mMouse.delta = Vector2.zero;
		mMouse.current = go;
		currentTouch = mMouse;
		hoveredObject = go;
	}

	static void End ()
	{
		currentTouch = null;
		current = null;
	}

	/// <summary>Press and release on the object, then a click: OnPress(true), OnPress(false), OnClick (UIEventListener.onClick). False if the object cannot receive input.</summary>
	public static bool Click (GameObject go)
	{
		if (!CanReceive (go)) return false;
		Begin (go);
		PressTouch (go);
		mMouse.totalDelta = Vector2.zero;
		ReleaseTouch (go, true);
		End ();
		return true;
	}

	/// <summary>Sends OnPress(pressed) to the object, as a touch going down or up on it (no click).</summary>
	public static bool Press (GameObject go, bool pressed)
	{
		if (!CanReceive (go)) return false;
		Begin (go);
		if (pressed) PressTouch (go);
		else ReleaseTouch (go, false);
		End ();
		return true;
	}

	/// <summary>A whole drag on the object: press, OnDragStart, OnDrag(delta), OnDragEnd, release (no click). Drag panels move their content by delta.</summary>
	public static bool Drag (GameObject go, Vector2 delta)
	{
		if (!CanReceive (go)) return false;
		Begin (go);
		PressTouch (go);
		mMouse.dragged = go;
		mMouse.dragStarted = true;
		isDragging = true;
		Notify (go, "OnDragStart", null);
		mMouse.delta = delta;
		mMouse.totalDelta += delta;
		mMouse.pos += delta;
		lastTouchPosition = mMouse.pos;
		Notify (go, "OnDrag", delta);
		Notify (go, "OnDragEnd", null);
		isDragging = false;
		ReleaseTouch (go, false);
		End ();
		return true;
	}

	/// <summary>Sends OnScroll(delta) to the object (mouse wheel over it).</summary>
	public static bool Scroll (GameObject go, float delta)
	{
		if (!CanReceive (go)) return false;
		Begin (go);
		Notify (go, "OnScroll", delta);
		End ();
		return true;
	}

	/// <summary>Moves the pointer onto the object: OnHover(false) to the old one, OnHover(true) to it.</summary>
	public static bool Hover (GameObject go)
	{
		if (!CanReceive (go)) return false;
		GameObject old = hoveredObject;
		if (old != null && old != go) Notify (old, "OnHover", false);
		Begin (go);
		Notify (go, "OnHover", true);
		End ();
		return true;
	}

	/// <summary>Gives the object the focus (OnSelect); null clears it.</summary>
	public static void Select (GameObject go) { selectedObject = go; }

	/// <summary>A key press for the selected object: OnKey(key); an input field takes Return (submit) and Backspace.</summary>
	public static bool Key (KeyCode key)
	{
		currentKey = key;
		GameObject go = mSelected;
		if (go == null || !go.activeInHierarchy) return false;
		UIInput input = go.GetComponent<UIInput> ();
		if (input != null) input.ProcessKey (key);
		Notify (go, "OnKey", key);
		if (key == KeyCode.Return || key == KeyCode.KeypadEnter) Notify (go, "OnSubmit", null);
		currentKey = KeyCode.None;
		return true;
	}

	/// <summary>Clicks the input field on the object (selecting it), then types the text into it character by character.</summary>
	public static bool Type (GameObject go, string text)
	{
		UIInput input = go != null ? go.GetComponent<UIInput> () : null;
		if (input == null || !CanReceive (go)) return false;
		Click (go);
		selectedObject = go;
		input.Type (text);
		return true;
	}

	static void PressTouch (GameObject go)
	{
		mMouse.pressed = go;
		mMouse.pressStarted = true;
		mMouse.dragStarted = false;
		mMouse.dragged = null;
		mMouse.totalDelta = Vector2.zero;
		mMouse.clickTime = Time.realtimeSinceStartup;
		Notify (go, "OnPress", true);
		selectedObject = go;
	}

	static void ReleaseTouch (GameObject go, bool click)
	{
		Notify (go, "OnPress", false);
		if (click) Notify (go, "OnClick", null);
		mMouse.pressed = null;
		mMouse.pressStarted = false;
		mMouse.dragStarted = false;
		mMouse.dragged = null;
	}
}
