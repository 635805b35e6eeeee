// Part of the engine stand-in (UnityEngine): Object, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }
	public enum Space { World = 0, Self = 1 }

	public class Object
	{
		static int s_nextId = 1;
		int m_id = s_nextId++;
		string m_name = "";
		internal bool m_destroyed;
		internal bool m_dontDestroy;

		public Object () { }

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
		public override int GetHashCode () { return m_id; }
		public override bool Equals (object other) { return other == null ? m_destroyed : ReferenceEquals (this, other); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		static bool IsNull (Object o) { return (object)o == null || o.m_destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (IsNull (obj)) return; Scene.QueueDestroy (obj, t); }
		/// <summary>
		/// DestroyImmediate here destroys an asset, such as a prefab or a registered asset, like
		/// any other object. Unity instead refuses to destroy an asset unless allowDestroyingAssets
		/// is passed as true.
		/// </summary>
		public static void DestroyImmediate (Object obj) { if (IsNull (obj)) return; Scene.DestroyNow (obj); }
		public static void DestroyObject (Object obj) { Destroy (obj); }
		public static void DontDestroyOnLoad (Object target)
		{
			if (IsNull (target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
			target.m_dontDestroy = true;
		}

		public static Object Instantiate (Object original) { return Scene.Clone (original, null, false, default (Vector3), default (Quaternion)); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Scene.Clone (original, null, true, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }

		public static Object[] FindObjectsOfType (Type type) { return Scene.FindObjects (type).ToArray (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Scene.FindObjects (typeof (T)).ConvertAll (o => (T)o).ToArray (); }

		internal Object ShallowCopy () { Object o = (Object)MemberwiseClone (); o.m_id = s_nextId++; o.m_dontDestroy = false; return o; }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject?.transform; } }
		public override string name { get { return m_gameObject != null ? m_gameObject.name : base.name; } set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
		public bool active { get { return m_gameObject != null && m_gameObject.active; } set { if (m_gameObject != null) m_gameObject.active = value; } }
		public bool CompareTag (string tag) { return m_gameObject != null && m_gameObject.CompareTag (tag); }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public Component GetComponent (Type type) { return m_gameObject?.GetComponent (type); }
		public T GetComponent<T> () { return m_gameObject != null ? m_gameObject.GetComponent<T> () : default (T); }
		public T GetComponentInChildren<T> () { return m_gameObject != null ? m_gameObject.GetComponentInChildren<T> () : default (T); }
		public T[] GetComponentsInChildren<T> () { return m_gameObject?.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return m_gameObject?.GetComponentsInChildren<T> (includeInactive); }

		public void SendMessage (string methodName, object value) { m_gameObject?.SendMessage (methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { m_gameObject?.SendMessage (methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public bool enabled {
			get { return m_enabled; }
			set {
				if (m_enabled == value) return;
				m_enabled = value;
				Scene.EnabledChanged (this);
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_onEnableCalled;

		public void Invoke (string methodName, float time) { Scene.AddInvoke (this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Scene.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { Scene.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { Scene.CancelInvoke (this, methodName); }
		public bool IsInvoking () { return Scene.IsInvoking (this, null); }
		public bool IsInvoking (string methodName) { return Scene.IsInvoking (this, methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Scene.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			MethodInfo m = Scene.FindMethod (GetType (), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator e = m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value }) as IEnumerator;
			return e == null ? null : Scene.StartCoroutine (this, e, methodName);
		}
		public void StopCoroutine (string methodName) { Scene.StopCoroutine (this, null, null, methodName); }
	}
}
