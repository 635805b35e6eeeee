// Part of the engine stand-in (UnityEngine): Object, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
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
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID () { return m_id; }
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
		public static void DestroyImmediate (Object obj) { if (IsNull (obj)) return; Scene.DestroyNow (obj); }
		public static void DestroyImmediate (Object obj, bool allowDestroyingAssets) { DestroyImmediate (obj); }
		public static void DestroyObject (Object obj) { Destroy (obj); }
		public static void DestroyObject (Object obj, float t) { Destroy (obj, t); }
		public static void DontDestroyOnLoad (Object target)
		{
			if (IsNull (target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
			target.m_dontDestroy = true;
		}

		public static Object Instantiate (Object original) { return Scene.Clone (original, null, false, default (Vector3), default (Quaternion)); }
		public static Object Instantiate (Object original, Transform parent) { return Scene.Clone (original, parent, false, default (Vector3), default (Quaternion)); }
		public static Object Instantiate (Object original, Transform parent, bool instantiateInWorldSpace) { return Scene.Clone (original, parent, false, default (Vector3), default (Quaternion)); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Scene.Clone (original, null, true, position, rotation); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent) { return Scene.Clone (original, parent, true, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Instantiate ((Object)original, parent); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate ((Object)original, position, rotation); }

		public static Object FindObjectOfType (Type type) { foreach (Object o in Scene.FindObjects (type)) return o; return null; }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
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
		public string tag { get { return m_gameObject?.tag; } set { if (m_gameObject != null) m_gameObject.tag = value; } }
		public bool active { get { return m_gameObject != null && m_gameObject.active; } set { if (m_gameObject != null) m_gameObject.active = value; } }
		public bool CompareTag (string tag) { return m_gameObject != null && m_gameObject.CompareTag (tag); }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public Component GetComponent (Type type) { return m_gameObject?.GetComponent (type); }
		public T GetComponent<T> () { return m_gameObject != null ? m_gameObject.GetComponent<T> () : default (T); }
		public Component GetComponent (string type) { return m_gameObject?.GetComponent (type); }
		public Component GetComponentInChildren (Type t) { return m_gameObject?.GetComponentInChildren (t); }
		public T GetComponentInChildren<T> () { return m_gameObject != null ? m_gameObject.GetComponentInChildren<T> () : default (T); }
		public T GetComponentInChildren<T> (bool includeInactive) { return m_gameObject != null ? m_gameObject.GetComponentInChildren<T> (includeInactive) : default (T); }
		public Component GetComponentInParent (Type t) { return m_gameObject?.GetComponentInParent (t); }
		public T GetComponentInParent<T> () { return m_gameObject != null ? m_gameObject.GetComponentInParent<T> () : default (T); }
		public Component[] GetComponents (Type type) { return m_gameObject?.GetComponents (type); }
		public T[] GetComponents<T> () { return m_gameObject?.GetComponents<T> (); }
		public void GetComponents<T> (List<T> results) { m_gameObject?.GetComponents<T> (results); }
		public Component[] GetComponentsInChildren (Type t) { return m_gameObject?.GetComponentsInChildren (t); }
		public Component[] GetComponentsInChildren (Type t, bool includeInactive) { return m_gameObject?.GetComponentsInChildren (t, includeInactive); }
		public T[] GetComponentsInChildren<T> () { return m_gameObject?.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return m_gameObject?.GetComponentsInChildren<T> (includeInactive); }
		public void GetComponentsInChildren<T> (bool includeInactive, List<T> result) { m_gameObject?.GetComponentsInChildren<T> (includeInactive, result); }
		public void GetComponentsInChildren<T> (List<T> result) { m_gameObject?.GetComponentsInChildren<T> (false, result); }
		public T[] GetComponentsInParent<T> () { return m_gameObject?.GetComponentsInParent<T> (); }
		public T[] GetComponentsInParent<T> (bool includeInactive) { return m_gameObject?.GetComponentsInParent<T> (includeInactive); }
		public Component[] GetComponentsInParent (Type t) { return m_gameObject?.GetComponentsInParent (t); }
		public Component[] GetComponentsInParent (Type t, bool includeInactive) { return m_gameObject?.GetComponentsInParent (t, includeInactive); }

		public void SendMessage (string methodName) { m_gameObject?.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { m_gameObject?.SendMessage (methodName, value); }
		public void SendMessage (string methodName, SendMessageOptions options) { m_gameObject?.SendMessage (methodName, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { m_gameObject?.SendMessage (methodName, value, options); }
		public void SendMessageUpwards (string methodName) { m_gameObject?.SendMessageUpwards (methodName); }
		public void SendMessageUpwards (string methodName, object value) { m_gameObject?.SendMessageUpwards (methodName, value); }
		public void SendMessageUpwards (string methodName, SendMessageOptions options) { m_gameObject?.SendMessageUpwards (methodName, options); }
		public void SendMessageUpwards (string methodName, object value, SendMessageOptions options) { m_gameObject?.SendMessageUpwards (methodName, value, options); }
		public void BroadcastMessage (string methodName) { m_gameObject?.BroadcastMessage (methodName); }
		public void BroadcastMessage (string methodName, object parameter) { m_gameObject?.BroadcastMessage (methodName, parameter); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { m_gameObject?.BroadcastMessage (methodName, options); }
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { m_gameObject?.BroadcastMessage (methodName, parameter, options); }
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

		public bool useGUILayout { get; set; }

		public static void print (object message) { Debug.Log (message); }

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
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine (routine); }
		public void StopCoroutine (IEnumerator routine) { Scene.StopCoroutine (this, routine, null, null); }
		public void StopCoroutine (Coroutine routine) { Scene.StopCoroutine (this, null, routine, null); }
		public void StopCoroutine (string methodName) { Scene.StopCoroutine (this, null, null, methodName); }
		public void StopAllCoroutines () { Scene.StopAllCoroutines (this); }
	}
}
