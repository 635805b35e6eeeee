// Part of the engine stand-in (UnityEngine): Transform, the object tree with local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform> ();
		Vector3 m_localPosition = Vector3.zero;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		internal Transform () { }

		public bool hasChanged { get; set; }

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; hasChanged = true; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; hasChanged = true; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; hasChanged = true; } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public Vector3 position {
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint (m_localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse (m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale (m_parent.lossyScale, m_localScale); } }

		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation (Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation (Vector3.up, value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 v = m_localPosition + m_localRotation * Vector3.Scale (m_localScale, p);
			return m_parent == null ? v : m_parent.TransformPoint (v);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = m_parent == null ? p : m_parent.InverseTransformPoint (p);
			q = Quaternion.Inverse (m_localRotation) * (q - m_localPosition);
			return new Vector3 (Div (q.x, m_localScale.x), Div (q.y, m_localScale.y), Div (q.z, m_localScale.z));
		}
		static float Div (float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World) position += translation;
			else position += TransformDirection (translation);
		}
		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self) localRotation = m_localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z), Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = m_localRotation * Quaternion.AngleAxis (angle, axis);
			else rotation = Quaternion.AngleAxis (angle, axis) * rotation;
		}

		// tree
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }
		public Transform parent { get { return m_parent; } set { SetParent (value, true); } }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == m_parent) return;
			for (Transform t = p; t != null; t = t.m_parent) if (t == this) return;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			bool wasActive = m_gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.m_children.Remove (this);
			m_parent = p;
			if (p != null) p.m_children.Add (this);
			if (worldPositionStays) {
				position = wp; rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_localScale = new Vector3 (Div (ws.x, ps.x), Div (ws.y, ps.y), Div (ws.z, ps.z));
			}
			hasChanged = true;
			bool nowActive = m_gameObject.activeInHierarchy;
			if (wasActive != nowActive) Scene.HierarchyActiveChanged (m_gameObject, nowActive);
		}
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return m_children.Count; } }
		/// <summary>
		/// Unity rejects an index past the last child. This stub does so only under a game object
		/// not marked m_blank. Under a marked one it first adds blank children until the index
		/// exists, each named by its place, marked blank, given the parent's layer and a Renderer.
		/// </summary>
		public Transform GetChild (int index)
		{
			// a blank model has the children the code takes by their place too, as blank drawn parts
			while (index >= m_children.Count && m_gameObject.m_blank) {
				GameObject blank = new GameObject (m_children.Count.ToString ());
				blank.m_blank = true;
				blank.layer = m_gameObject.layer;
				blank.AddComponent<Renderer> ();
				blank.transform.SetParent (this, false);
			}
			return m_children[index];
		}
		/// <summary>
		/// Unity's Find gives null when a path part matches no child. Here that holds only under a
		/// game object not marked m_blank. Under a marked one, a missing part is created as a blank
		/// child with the parent's layer, so a path through blank objects always resolves.
		/// </summary>
		public Transform Find (string name)
		{
			if (name == null) return null;
			Transform cur = this;
			foreach (string part in name.Split ('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.m_children) if (!c.m_destroyed && c.m_gameObject.name == part) { next = c; break; }
				if (next == null && cur.m_gameObject.m_blank) {
					// a blank model has every part the code looks for, as a blank child
					GameObject blank = new GameObject (part);
					blank.m_blank = true;
					blank.layer = cur.m_gameObject.layer;
					blank.transform.SetParent (cur, false);
					next = blank.transform;
				}
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
		public Transform FindChild (string name) { return Find (name); }
		public IEnumerator GetEnumerator () { return m_children.ToArray ().GetEnumerator (); }
	}
}
