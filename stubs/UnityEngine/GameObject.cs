// Part of the engine stand-in (UnityEngine): GameObject, its components and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component> ();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		// a blank model of a bundle (missing art) and its copies: Transform.Find answers any path with blank parts
		internal bool m_blank;
		Transform m_transform;
		string m_tag = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, null) { }
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			m_transform = new Transform ();
			m_transform.m_gameObject = this;
			m_components.Add (m_transform);
			Scene.Register (this);
			if (components != null) foreach (Type t in components) AddComponent (t);
		}
		internal GameObject (bool bare) { }
		internal void SetTransform (Transform t) { m_transform = t; }

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any number is kept here, whereas Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here, whereas Unity throws for a tag that is not defined.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value; } }
		public bool CompareTag (string tag) { return m_tag == tag; }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy {
			get {
				if (m_destroyed) return false;
				for (Transform t = m_transform; t != null; t = t.parent) if (!t.m_gameObject.m_activeSelf || t.m_gameObject.m_isAsset) return false;
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }
		public void SetActive (bool value)
		{
			if (m_activeSelf == value) return;
			bool before = activeInHierarchy;
			m_activeSelf = value;
			if (before != activeInHierarchy) Scene.HierarchyActiveChanged (this, !before);
		}
		public void SetActiveRecursively (bool state)
		{
			foreach (Transform c in m_transform.m_children.ToArray ()) c.gameObject.SetActiveRecursively (state);
			SetActive (state);
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			GameObject go = new GameObject (type.ToString ());
			go.AddComponent<MeshFilter> ();
			go.AddComponent<MeshRenderer> ();
			// Every shape but the sphere gets a box collider, while Unity gives a capsule a
			// capsule collider and a plane or quad a mesh collider; the mesh filter here holds no
			// mesh.
			if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider> ();
			else go.AddComponent<BoxCollider> ();
			return go;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type componentType)
		{
			if (componentType == null || !typeof (Component).IsAssignableFrom (componentType) || componentType.IsAbstract) {
				Debug.LogError ("AddComponent: not a component type: " + componentType);
				return null;
			}
			if (componentType == typeof (Transform)) return m_transform;
			foreach (RequireComponent rc in componentType.GetCustomAttributes (typeof (RequireComponent), true)) {
				foreach (Type t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (t != null && GetComponent (t) == null && !t.IsAbstract) AddComponent (t);
			}
			Component c = (Component)Activator.CreateInstance (componentType, true);
			c.m_gameObject = this;
			m_components.Add (c);
			Scene.ComponentAdded (c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			if (type == null) return null;
			foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}
		public T GetComponent<T> ()
		{
			foreach (Component c in m_components) if (!c.m_destroyed && c is T t) return t;
			return default (T);
		}
		public T[] GetComponents<T> () { List<T> r = new List<T> (); GetComponents (r); return r.ToArray (); }
		public void GetComponents<T> (List<T> results)
		{
			results.Clear ();
			foreach (Component c in m_components) if (!c.m_destroyed && c is T t) results.Add (t);
		}

		void Collect<T> (bool includeInactive, List<T> r, Type type)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_components) if (!c.m_destroyed && (type == null ? c is T : type.IsInstanceOfType (c))) r.Add ((T)(object)c);
			foreach (Transform ch in m_transform.m_children.ToArray ()) ch.m_gameObject.Collect (includeInactive, r, type);
		}
		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }
		public T GetComponentInChildren<T> (bool includeInactive) { T[] a = GetComponentsInChildren<T> (includeInactive); return a.Length > 0 ? a[0] : default (T); }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { List<T> r = new List<T> (); Collect (includeInactive, r, null); return r.ToArray (); }

		// messages: every component of the object that has a method of that name (private too)
		internal bool Deliver (string methodName, object value, bool hasValue)
		{
			bool found = false;
			if (!activeInHierarchy) return false;
			foreach (Component c in m_components.ToArray ()) {
				if (c.m_destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = Scene.FindMessageMethod (c.GetType (), methodName, hasValue);
				if (m == null) continue;
				found = true;
				object[] args = m.GetParameters ().Length == 0 ? null : new object[] { value };
				object r = Scene.Call (c, m, args);
				if (r is System.Collections.IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine (e);
			}
			return found;
		}
		void Send (string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (m_destroyed) return;
			if (!Deliver (methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage (string methodName, object value) { Send (methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { Send (methodName, null, false, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { Send (methodName, value, true, options); }
		void Upwards (string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			for (Transform t = m_transform; t != null; t = t.parent)
				if (t.m_gameObject.Deliver (methodName, value, hasValue)) found = true;
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards (string methodName, object value, SendMessageOptions options) { Upwards (methodName, value, true, options); }
		bool Broadcast (string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy) return false;
			bool found = Deliver (methodName, value, hasValue);
			foreach (Transform c in m_transform.m_children.ToArray ()) if (c.m_gameObject.Broadcast (methodName, value, hasValue)) found = true;
			return found;
		}
		void BroadcastTop (string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Broadcast (methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("BroadcastMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { BroadcastTop (methodName, parameter, true, options); }

		// Find: a name, or a path "a/b/c" (a leading '/' means from a root); active objects only
		public static GameObject Find (string name)
		{
			if (string.IsNullOrEmpty (name)) return null;
			if (name.IndexOf ('/') < 0) {
				foreach (GameObject go in Scene.AllObjects ()) if (go.name == name && go.activeInHierarchy) return go;
				return null;
			}
			bool fromRoot = name[0] == '/';
			string path = fromRoot ? name.Substring (1) : name;
			int slash = path.IndexOf ('/');
			string first = slash < 0 ? path : path.Substring (0, slash);
			string rest = slash < 0 ? null : path.Substring (slash + 1);
			foreach (GameObject go in Scene.AllObjects ()) {
				if (go.name != first || !go.activeInHierarchy) continue;
				if (fromRoot && go.transform.parent != null) continue;
				if (rest == null) return go;
				Transform t = go.transform.Find (rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}
}
