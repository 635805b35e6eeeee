// Part of the engine stand-in (UnityEngine): the in-memory scene and the frame loop (EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The frame loop, driven by the Player and by tests.
	public static class EngineLoop
	{
		// length of one frame in seconds (deterministic, not the wall clock)
		public static float FrameStep = 1f / 30f;

		// one frame: Start, FixedUpdate, Update, Invoke, animator events, coroutines, LateUpdate, end of frame, destroys, level load
		public static void Frame () { Scene.Frame (FrameStep); }

		// frames until the given (game) time has passed
		public static void Run (float seconds)
		{
			int n = Math.Max (1, (int)Math.Ceiling (seconds / FrameStep - 1e-4));
			for (int i = 0; i < n; i++) Frame ();
		}

		// http fetches of WWW not yet answered, for the host to wait for between frames
		public static int WebLoads { get { return WWW.s_inFlight; } }

		// clears all objects, invokes, coroutines, input and time (for tests)
		public static void Reset () { Scene.Reset (); }
	}

	internal static class Scene
	{
		static readonly List<GameObject> s_objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour> ();
		static readonly List<Object> s_assets = new List<Object> ();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>> ();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry> ();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine> ();
		internal static string s_pendingLevel;

		class InvokeEntry
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
		}

		// ---- registry
		internal static void Register (GameObject go) { s_objects.Add (go); }
		internal static IEnumerable<GameObject> AllObjects ()
		{
			foreach (GameObject go in s_objects.ToArray ()) if (!go.m_destroyed) yield return go;
		}
		internal static void RegisterAsset (Object o) { s_assets.Add (o); }
		// a GameObject that is an asset (a prefab): not in the scene, never active, its components get no calls
		internal static GameObject MakeAsset (GameObject go)
		{
			go.m_isAsset = true;
			s_objects.Remove (go);
			return go;
		}
		internal static List<Object> FindObjects (Type type)
		{
			List<Object> r = new List<Object> ();
			foreach (GameObject go in s_objects) {
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType (go)) r.Add (go);
				foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType (c)) r.Add (c);
			}
			foreach (Object o in s_assets) if (!o.m_destroyed && type.IsInstanceOfType (o)) r.Add (o);
			return r;
		}

		// ---- reflection
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo> ();
		internal static MethodInfo FindMethod (Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			if (s_methods.TryGetValue (key, out MethodInfo found)) return found;
			MethodInfo best = null;
			for (Type t = type; t != null && t != typeof (object) && best == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					if (m.GetParameters ().Length == argCount) { best = m; break; }
				}
			}
			s_methods[key] = best;
			return best;
		}
		internal static MethodInfo FindMessageMethod (Type type, string name, bool hasValue)
		{
			MethodInfo m = FindMethod (type, name, hasValue ? 1 : 0);
			if (m == null) m = FindMethod (type, name, hasValue ? 0 : 1);
			return m;
		}
		internal static object Call (object target, MethodInfo m, object[] args)
		{
			try {
				ParameterInfo[] ps = m.GetParameters ();
				if (ps.Length == 1 && (args == null || args.Length == 0)) args = new object[] { null };
				if (args != null && args.Length == 1 && ps.Length == 1) {
					Type pt = ps[0].ParameterType;
					if (args[0] == null && pt.IsValueType) args[0] = Activator.CreateInstance (pt);
					else if (args[0] != null && !pt.IsInstanceOfType (args[0]) && args[0] is IConvertible && typeof (IConvertible).IsAssignableFrom (pt))
						args[0] = Convert.ChangeType (args[0], pt);
				}
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException ?? e);
			} catch (Exception e) {
				Debug.LogException (e);
			}
			return null;
		}
		static readonly string[] s_lifeNames = { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate", "OnDisable", "OnDestroy" };
		static readonly Dictionary<Type, MethodInfo[]> s_life = new Dictionary<Type, MethodInfo[]> ();
		static object CallLife (MonoBehaviour mb, string name)
		{
			Type t = mb.GetType ();
			if (!s_life.TryGetValue (t, out MethodInfo[] ms)) {
				ms = new MethodInfo[s_lifeNames.Length];
				for (int i = 0; i < ms.Length; i++) ms[i] = FindMethod (t, s_lifeNames[i], 0);
				s_life[t] = ms;
			}
			int k = Array.IndexOf (s_lifeNames, name);
			MethodInfo m = k >= 0 ? ms[k] : FindMethod (t, name, 0);
			if (m == null) return null;
			return Call (mb, m, null);
		}
		internal static void Guard (Action a)
		{
			try { a (); } catch (Exception e) { Debug.LogException (e); }
		}

		// ---- lifecycle
		static void Awake (MonoBehaviour mb)
		{
			if (mb.m_awoken) return;
			mb.m_awoken = true;
			CallLife (mb, "Awake");
		}
		static void OnEnable (MonoBehaviour mb)
		{
			if (mb.m_onEnableCalled || mb.m_destroyed) return;
			mb.m_onEnableCalled = true;
			CallLife (mb, "OnEnable");
		}
		static void OnDisable (MonoBehaviour mb)
		{
			if (!mb.m_onEnableCalled) return;
			mb.m_onEnableCalled = false;
			CallLife (mb, "OnDisable");
		}
		internal static void ComponentAdded (Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			s_behaviours.Add (mb);
			if (c.m_gameObject.activeInHierarchy) {
				Awake (mb);
				if (mb.m_enabled && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) OnEnable (mb);
			}
		}
		internal static void EnabledChanged (Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || mb.m_destroyed || mb.m_gameObject == null) return;
			if (!mb.m_gameObject.activeInHierarchy || !mb.m_awoken) return;
			if (mb.m_enabled) OnEnable (mb); else OnDisable (mb);
		}
		internal static void HierarchyActiveChanged (GameObject root, bool nowActive)
		{
			List<GameObject> list = new List<GameObject> ();
			CollectChanged (root, true, list);
			if (nowActive) {
				foreach (GameObject go in list)
					foreach (Component c in go.m_components.ToArray ())
						if (c is MonoBehaviour mb && !mb.m_destroyed && go.activeInHierarchy) {
							Awake (mb);
							if (mb.m_enabled && go.activeInHierarchy) OnEnable (mb);
						}
			} else {
				foreach (GameObject go in list)
					foreach (Component c in go.m_components.ToArray ())
						if (c is MonoBehaviour mb && !mb.m_destroyed) {
							OnDisable (mb);
							StopAllCoroutines (mb);
						}
			}
		}
		static void CollectChanged (GameObject go, bool top, List<GameObject> list)
		{
			if (!top && !go.m_activeSelf) return;
			list.Add (go);
			foreach (Transform c in go.transform.m_children.ToArray ()) CollectChanged (c.m_gameObject, false, list);
		}

		// ---- destroy
		internal static void QueueDestroy (Object obj, float t)
		{
			s_destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}
		internal static void DestroyNow (Object obj)
		{
			if (obj == null || obj.m_destroyed) return;
			if (obj is GameObject go) {
				bool wasActive = go.activeInHierarchy;
				foreach (Transform c in go.transform.m_children.ToArray ()) DestroyNow (c.m_gameObject);
				foreach (Component c in go.m_components.ToArray ()) {
					if (c is MonoBehaviour mb) {
						if (wasActive) OnDisable (mb);
						if (mb.m_awoken) CallLife (mb, "OnDestroy");
						Forget (mb);
					}
					c.m_destroyed = true;
				}
				Transform tr = go.transform;
				if (tr.m_parent != null) tr.m_parent.m_children.Remove (tr);
				tr.m_parent = null;
				go.m_destroyed = true;
				s_objects.Remove (go);
			} else if (obj is Transform) {
				Debug.LogWarning ("Destroying the Transform component is not allowed.");
			} else if (obj is Component comp) {
				if (comp is MonoBehaviour mb) {
					if (comp.m_gameObject != null && comp.m_gameObject.activeInHierarchy) OnDisable (mb);
					if (mb.m_awoken) CallLife (mb, "OnDestroy");
					Forget (mb);
				}
				comp.m_destroyed = true;
				comp.m_gameObject?.m_components.Remove (comp);
			} else {
				obj.m_destroyed = true;
				s_assets.Remove (obj);
			}
		}
		static void Forget (MonoBehaviour mb)
		{
			s_behaviours.Remove (mb);
			s_invokes.RemoveAll (i => i.target == mb);
			StopAllCoroutines (mb);
		}

		// ---- instantiate: a deep copy of the tree, references inside the tree point at the copies
		internal static Object Clone (Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) {
				// A plain Object, such as a ScriptableObject, is copied member by member, so its
				// arrays, lists and referenced objects stay shared with the original. Unity
				// instead copies the serialized data into a separate instance.
				Object copy = original.ShallowCopy ();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			List<Component> newComps = new List<Component> ();
			GameObject root = CopyTree (srcGo, map, newComps);
			root.name = srcGo.name + "(Clone)";
			foreach (Component c in newComps) Remap (c, map);
			if (parent != null) {
				root.transform.m_parent = parent;
				parent.m_children.Add (root.transform);
			}
			if (place) { root.transform.position = position; root.transform.rotation = rotation; }
			// Awake and OnEnable for what is active, in tree order
			foreach (Component c in newComps) {
				if (!(c is MonoBehaviour mb)) continue;
				s_behaviours.Add (mb);
			}
			foreach (Component c in newComps) {
				if (c is MonoBehaviour mb && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) {
					Awake (mb);
					if (mb.m_enabled && mb.m_gameObject.activeInHierarchy) OnEnable (mb);
				}
			}
			return map[original];
		}
		static GameObject CopyTree (GameObject src, Dictionary<Object, Object> map, List<Component> newComps)
		{
			GameObject go = new GameObject (true);
			go.name = src.name;
			go.layer = src.layer;
			go.tag = src.tag;
			go.m_activeSelf = src.m_activeSelf;
			go.m_blank = src.m_blank;
			map[src] = go;
			foreach (Component c in src.m_components) {
				if (c.m_destroyed) continue;
				Component n = (Component)c.ShallowCopy ();
				n.m_gameObject = go;
				if (n is Transform nt) {
					nt.m_parent = null;
					nt.m_children = new List<Transform> ();
					go.SetTransform (nt);
				}
				if (n is MonoBehaviour mb) { mb.m_awoken = false; mb.m_started = false; mb.m_onEnableCalled = false; }
				if (n is Camera cam) Camera.Register (cam);
				go.m_components.Add (n);
				map[c] = n;
				newComps.Add (n);
			}
			s_objects.Add (go);
			foreach (Transform child in src.transform.m_children) {
				if (child.m_destroyed) continue;
				GameObject cg = CopyTree (child.m_gameObject, map, newComps);
				cg.transform.m_parent = go.transform;
				go.transform.m_children.Add (cg.transform);
			}
			return go;
		}
		static readonly Dictionary<Type, List<FieldInfo>> s_fieldCache = new Dictionary<Type, List<FieldInfo>> ();
		static List<FieldInfo> Fields (Type type)
		{
			if (s_fieldCache.TryGetValue (type, out List<FieldInfo> l)) return l;
			l = new List<FieldInfo> ();
			for (Type t = type; t != null && t != typeof (Component) && t != typeof (Behaviour) && t != typeof (MonoBehaviour) && t != typeof (Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsLiteral) l.Add (f);
			s_fieldCache[type] = l;
			return l;
		}
		static bool IsObjectList (Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>);
		}
		static object MapValue (object v, Dictionary<Object, Object> map)
		{
			return v is Object o && map.TryGetValue (o, out Object n) ? n : v;
		}
		// a field of the copy: references into the copied tree point at the copies; arrays and
		// collections are copied, not shared; delegates are not copied (the engine does not keep them)
		static void Remap (Component c, Dictionary<Object, Object> map)
		{
			// Every instance field except readonly and const ones is carried over from the
			// original, including private and non-serialized fields. Readonly fields keep pointing
			// at the original's instances. Unity's clone takes only serialized fields from the
			// original and gets the rest from its constructor and field initializers.
			foreach (FieldInfo f in Fields (c.GetType ())) {
				object v = f.GetValue (c);
				if (v == null || v is string) continue;
				object nv = v;
				// A delegate field ends up null even when a field initializer had set it, whereas
				// in Unity the clone keeps the initializer's value.
				if (v is Delegate) nv = null;
				else if (v is Object) nv = MapValue (v, map);
				else if (v is Array arr) {
					Array copy = (Array)arr.Clone ();
					if (!arr.GetType ().GetElementType ().IsValueType)
						for (int i = 0; i < copy.Length; i++) copy.SetValue (MapValue (copy.GetValue (i), map), i);
					nv = copy;
				} else if (IsObjectList (v.GetType ())) {
					IList copy = (IList)Activator.CreateInstance (v.GetType ());
					foreach (object e in (IList)v) copy.Add (MapValue (e, map));
					nv = copy;
				} else if (v is IDictionary d && v.GetType ().GetConstructor (Type.EmptyTypes) != null) {
					IDictionary copy = (IDictionary)Activator.CreateInstance (v.GetType ());
					foreach (DictionaryEntry e in d) copy[MapValue (e.Key, map)] = MapValue (e.Value, map);
					nv = copy;
				} else if (v.GetType ().IsGenericType && v.GetType ().GetGenericTypeDefinition () == typeof (HashSet<>)) {
					nv = Activator.CreateInstance (v.GetType (), v);
				}
				if (!ReferenceEquals (nv, v) && !f.IsInitOnly) f.SetValue (c, nv);
			}
		}

		// ---- invoke
		internal static void AddInvoke (MonoBehaviour mb, string method, float time, float repeat)
		{
			if (FindMethod (mb.GetType (), method, 0) == null) { Debug.LogError ("Trying to Invoke method: " + mb.GetType ().Name + "." + method + " couldn't be called."); return; }
			s_invokes.Add (new InvokeEntry { target = mb, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke (MonoBehaviour mb, string method)
		{
			s_invokes.RemoveAll (i => i.target == mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking (MonoBehaviour mb, string method)
		{
			return s_invokes.Exists (i => i.target == mb && (method == null || i.method == method));
		}
		static void RunInvokes ()
		{
			foreach (InvokeEntry e in s_invokes.ToArray ()) {
				if (!s_invokes.Contains (e)) continue;
				if ((object)e.target == null || e.target.m_destroyed) { s_invokes.Remove (e); continue; }
				if (Time.time + 1e-5f < e.time) continue;
				if (e.repeat > 0f) e.time += e.repeat; else if (e.repeat == 0f) e.time = Time.time + EngineLoop.FrameStep; else s_invokes.Remove (e);
				MethodInfo m = FindMethod (e.target.GetType (), e.method, 0);
				if (m != null) Call (e.target, m, null);
			}
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy) {
				Debug.LogWarning ("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine ();
			co.owner = mb;
			co.root = routine;
			co.methodName = methodName;
			co.stack.Push (routine);
			s_coroutines.Add (co);
			Step (co);
			return co;
		}
		internal static void StopCoroutine (MonoBehaviour mb, IEnumerator routine, Coroutine co, string methodName)
		{
			foreach (Coroutine c in s_coroutines.ToArray ()) {
				if (c.owner != mb) continue;
				if ((routine != null && c.root == routine) || (co != null && c == co) || (methodName != null && c.methodName == methodName)) Finish (c);
			}
		}
		internal static void StopAllCoroutines (MonoBehaviour mb)
		{
			foreach (Coroutine c in s_coroutines.ToArray ()) if (c.owner == mb) Finish (c);
		}
		static void Finish (Coroutine c) { c.done = true; s_coroutines.Remove (c); }
		// a coroutine that ran to its end: those waiting on it go on in the same frame
		static void Completed (Coroutine c)
		{
			Finish (c);
			foreach (Coroutine w in s_coroutines.ToArray ())
				if (w.waitCo == c && !w.done && w.owner != null && !w.owner.m_destroyed) Step (w);
		}
		static void Step (Coroutine co)
		{
			co.waitCo = null; co.endOfFrame = false; co.resumeTime = 0f; co.waitWww = null;
			co.resumeFrame = Time.frameCount + 1;
			while (!co.done) {
				IEnumerator top = co.stack.Peek ();
				bool moved;
				try { moved = top.MoveNext (); } catch (Exception e) { Debug.LogException (e); Finish (co); return; }
				if (co.done) return;
				if (!moved) {
					co.stack.Pop ();
					if (co.stack.Count == 0) { Completed (co); return; }
					continue;
				}
				object cur = top.Current;
				if (cur is Coroutine wc) {
					if (wc.done) continue;
					co.waitCo = wc; return;
				}
				if (cur is IEnumerator nested) { co.stack.Push (nested); continue; }
				if (cur is WaitForSeconds ws) { co.resumeTime = Time.time + ws.m_Seconds; return; }
				if (cur is WaitForEndOfFrame) { co.endOfFrame = true; return; }
				if (cur is WWW www) { co.waitWww = www; return; }
				// Any other yielded value, including WaitForFixedUpdate and AsyncOperation, is
				// treated as yield null and resumes next frame. In Unity, WaitForFixedUpdate
				// resumes after the next FixedUpdate, and an AsyncOperation resumes only once it
				// is done.
				return;
			}
		}
		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray ()) {
				if (co.done) continue;
				if (co.owner == null || co.owner.m_destroyed) { Finish (co); continue; }
				if (endOfFrame) {
					if (co.endOfFrame) Step (co);
					continue;
				}
				if (co.endOfFrame) continue;
				if (co.waitCo != null) { if (co.waitCo.done) Step (co); continue; }
				if (co.waitWww != null && !co.waitWww.isDone) continue;
				if (Time.frameCount < co.resumeFrame) continue;
				if (Time.time + 1e-5f < co.resumeTime) continue;
				Step (co);
			}
		}

		// ---- work handed to the main thread (e.g. the platform SDK's messages), run at the start of the next frame
		static readonly List<Action> s_posted = new List<Action> ();
		internal static void Post (Action a) { lock (s_posted) s_posted.Add (a); }
		static void RunPosted ()
		{
			Action[] list;
			lock (s_posted) { list = s_posted.ToArray (); s_posted.Clear (); }
			foreach (Action a in list) Guard (a);
		}

		// ---- the frame
		internal static void Frame (float step)
		{
			{
				Time.Advance (step);
				RunPosted ();
				RunStarts ();
				// FixedUpdate runs exactly once per frame here, before Update. Unity runs it zero
				// or more times per frame, at its fixed time step.
				foreach (MonoBehaviour mb in s_behaviours.ToArray ()) if (Live (mb) && mb.m_started) CallLife (mb, "FixedUpdate");
				foreach (MonoBehaviour mb in s_behaviours.ToArray ()) if (Live (mb) && mb.m_started) CallLife (mb, "Update");
				RunInvokes ();
				Animator.PlayAttacks ();
				RunCoroutines (false);
				RunStarts ();
				foreach (MonoBehaviour mb in s_behaviours.ToArray ()) if (Live (mb) && mb.m_started) CallLife (mb, "LateUpdate");
				RunCoroutines (true);
				foreach (KeyValuePair<Object, float> kv in s_destroyQueue.ToArray ()) {
					if (kv.Value <= Time.time + 1e-5f) { s_destroyQueue.Remove (kv); DestroyNow (kv.Key); }
				}
				if (s_pendingLevel != null) LoadLevelNow ();
				Input.EndFrame ();
			}
		}
		static bool Live (MonoBehaviour mb) { return !mb.m_destroyed && mb.m_enabled && mb.m_gameObject != null && mb.m_gameObject.activeInHierarchy; }
		// a behaviour added during another's Start is started in the same pass, before the Updates
		static void RunStarts ()
		{
			bool started = true;
			while (started) {
				started = false;
				foreach (MonoBehaviour mb in s_behaviours.ToArray ()) {
					if (mb.m_started || !mb.m_awoken || !Live (mb)) continue;
					mb.m_started = true;
					started = true;
					object r = CallLife (mb, "Start");
					if (r is IEnumerator e) mb.StartCoroutine (e);
				}
			}
		}
		static void LoadLevelNow ()
		{
			string level = s_pendingLevel;
			s_pendingLevel = null;
			foreach (GameObject go in s_objects.ToArray ())
				if (!go.m_destroyed && go.transform.parent == null && !go.m_dontDestroy) DestroyNow (go);
			Application.s_loadedLevelName = level;
			Application.FinishLoad (level);
			foreach (GameObject go in s_objects.ToArray ())
				if (!go.m_destroyed && go.transform.parent == null) go.BroadcastMessage ("OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset ()
		{
			foreach (GameObject go in s_objects.ToArray ())
				if (!go.m_destroyed && go.transform.parent == null) Guard (() => DestroyNow (go));
			s_objects.Clear ();
			s_behaviours.Clear ();
			s_assets.Clear ();
			s_destroyQueue.Clear ();
			s_invokes.Clear ();
			s_coroutines.Clear ();
			s_pendingLevel = null;
			Time.Reset ();
			Input.Reset ();
			Resources.Reset ();
			Application.ResetForTests ();
			s_posted.Clear ();
		}
	}
}
