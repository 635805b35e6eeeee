// Part of the engine stand-in (UnityEngine): camera, animation, animator, audio, particles, physics, GUI, curves; they hold what is set on them (the animator also plays the attack state's hit and end events; the physics' raycast hits the nearest enabled box collider along the ray, none on the Ignore Raycast layer).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public class Camera : Behaviour
	{
		static readonly List<Camera> s_cameras = new List<Camera> ();
		public Camera () { s_cameras.Add (this); }
		internal static void Register (Camera c) { s_cameras.Add (c); }
		static IEnumerable<Camera> Live ()
		{
			s_cameras.RemoveAll (c => c.m_destroyed);
			foreach (Camera c in s_cameras.ToArray ()) if (c.m_gameObject != null && !c.m_gameObject.m_isAsset && c.isActiveAndEnabled) yield return c;
		}
		// the first enabled camera tagged MainCamera
		public static Camera main { get { foreach (Camera c in Live ()) if (c.CompareTag ("MainCamera")) return c; return null; } }
		public static Camera[] allCameras { get { return new List<Camera> (Live ()).ToArray (); } }

		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color (0.19f, 0.3f, 0.47f, 0f);
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect (0f, 0f, 1f, 1f);
		public Rect pixelRect {
			get { Rect r = rect; return new Rect (r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect (value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } set { } }
		public RenderTexture targetTexture { get; set; }

		// plain arithmetic: the view is centred on the camera, looking along its forward
		float HalfHeight (float dist) { return orthographic ? orthographicSize : Mathf.Abs (dist) * Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			float hh = HalfHeight (v.z);
			Vector3 local = new Vector3 ((v.x * 2f - 1f) * hh * aspect, (v.y * 2f - 1f) * hh, v.z);
			Transform t = transform;
			return t.position + t.rotation * local;
		}
		public Vector3 ScreenToViewportPoint (Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3 (r.width != 0f ? (s.x - r.x) / r.width : 0f, r.height != 0f ? (s.y - r.y) / r.height : 0f, s.z);
		}
		public Ray ScreenPointToRay (Vector3 s)
		{
			Vector3 v = ScreenToViewportPoint (s);
			Vector3 near = ViewportToWorldPoint (new Vector3 (v.x, v.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : (near - transform.position);
			return new Ray (near, dir);
		}
		// the inverse of ScreenPointToRay: the screen point of a world point, z its depth before the camera
		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse (t.rotation) * (w - t.position);
			float hh = HalfHeight (local.z);
			Rect r = pixelRect;
			return new Vector3 (r.x + (local.x / (hh * aspect) + 1f) * 0.5f * r.width, r.y + (local.y / hh + 1f) * 0.5f * r.height, local.z);
		}
	}

	public class AnimationState
	{
		public string name { get; set; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	// no clips are played: Play marks the clip as playing for the frame it is called in (for ever if it loops)
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState> ();
		string m_playing;
		int m_playFrame = -1;
		public WrapMode wrapMode { get; set; }
		public AnimationState this [string name] {
			get {
				if (name == null) return null;
				if (!m_states.TryGetValue (name, out AnimationState s)) { s = new AnimationState { name = name }; m_states[name] = s; }
				return s;
			}
		}
		bool Loops (string name) { return wrapMode == WrapMode.Loop || (name != null && this[name].wrapMode == WrapMode.Loop); }
		public bool isPlaying { get { return m_playing != null && (Loops (m_playing) || Time.frameCount <= m_playFrame); } }
		public bool IsPlaying (string name) { return m_playing == name && isPlaying; }
		public bool Play (string animation) { m_playing = animation; m_playFrame = Time.frameCount; this[animation].enabled = true; return true; }
	}

	public struct AnimatorStateInfo
	{
		internal string m_name;
		internal string m_tag;
		public bool IsName (string name) { return m_name != null && (m_name == name || m_name.EndsWith ("." + name)); }
		public bool IsTag (string tag) { return m_tag != null && m_tag == tag; }
	}

	// holds its parameters; as the game's models' attack clips do, an "action" that enters the attack
	// state (step * 1000 + 2) plays it for a short time of game time: its GameObject is sent OnAttack at
	// the hit and OnExitAnimation at the end (no receiver required); leaving the state first ends it
	public class Animator : Behaviour
	{
		const float HitTime = 0.2f, AttackLength = 0.5f;
		static readonly List<Animator> s_attacking = new List<Animator> ();
		readonly Dictionary<string, object> m_params = new Dictionary<string, object> ();
		float m_attackStart;
		bool m_hit;
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public void SetInteger (string name, int value)
		{
			m_params[name] = value;
			if (name != "action") return;
			s_attacking.Remove (this);
			if (value % 1000 != 2) return;
			m_attackStart = Time.time;
			m_hit = false;
			s_attacking.Add (this);
		}
		internal static void PlayAttacks ()
		{
			foreach (Animator a in s_attacking.ToArray ()) {
				if (a.m_destroyed || a.m_gameObject == null) { s_attacking.Remove (a); continue; }
				float t = Time.time - a.m_attackStart;
				if (!a.m_hit && t + 1e-5f >= HitTime) { a.m_hit = true; a.m_gameObject.SendMessage ("OnAttack", SendMessageOptions.DontRequireReceiver); }
				if (t + 1e-5f < AttackLength || !s_attacking.Contains (a)) continue;
				s_attacking.Remove (a);
				a.m_gameObject.SendMessage ("OnExitAnimation", SendMessageOptions.DontRequireReceiver);
			}
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (); }
	}

	public class AudioSource : Behaviour
	{
		int m_playFrame = -1;
		bool m_playing;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		// a clip plays for its length in frame time (for ever if it loops)
		public bool isPlaying { get { return m_playing && (loop || Time.frameCount <= m_playFrame || Time.time < m_start + (clip != null ? clip.length : 0f)); } }
		float m_start;
		public void Play () { m_playing = true; m_playFrame = Time.frameCount; m_start = Time.time; }
		public void Stop () { m_playing = false; }
	}

	public class AudioListener : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
		public float emissionRate { get; set; } = 10f;
	}

	public struct Ray
	{
		internal Vector3 m_origin, m_direction;
		public Ray (Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }
		public override string ToString () { return "Origin: " + m_origin + ", Dir: " + m_direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	// no physics but the raycast: the nearest enabled box collider of the scene along the ray (its box:
	// center and size in its transform's space), not one the ray starts in, none on the Ignore Raycast
	// layer (2), as the default layer mask; other colliders are never hit
	public static class Physics
	{
		const int IgnoreRaycastLayer = 2;
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default (RaycastHit);
			float nearest = maxDistance;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider> ()) {
				if (!box.enabled || box.gameObject.layer == IgnoreRaycastLayer) continue;
				// the ray in the box's space: a point at distance d along it is o + d * dir there
				Transform t = box.transform;
				Vector3 lo = t.InverseTransformPoint (ray.m_origin) - box.center;
				Vector3 ld = t.InverseTransformPoint (ray.m_origin + ray.m_direction) - box.center - lo;
				float[] o = { lo.x, lo.y, lo.z }, dir = { ld.x, ld.y, ld.z }, size = { box.size.x, box.size.y, box.size.z };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float half = Mathf.Abs (size[i]) * 0.5f;
					if (dir[i] == 0f) {
						if (Mathf.Abs (o[i]) > half) exit = float.NegativeInfinity;
						continue;
					}
					float a = (-half - o[i]) / dir[i], b = (half - o[i]) / dir[i];
					enter = Mathf.Max (enter, Mathf.Min (a, b));
					exit = Mathf.Min (exit, Mathf.Max (a, b));
				}
				if (enter < 0f || enter > exit || enter > nearest) continue;
				nearest = enter;
				hitInfo.collider = box;
				hitInfo.point = ray.m_origin + ray.m_direction * enter;
			}
			return hitInfo.collider != null;
		}
	}

	// immediate-mode GUI: nothing is drawn; buttons are never pressed, text fields keep their text
	public static class GUI
	{
		public static void Label (Rect position, string text) { }
		public static bool Button (Rect position, string text) { return false; }
		public static string TextField (Rect position, string text) { return text; }
	}
	public sealed class GUILayoutOption { }
	public static class GUILayout
	{
		public static bool Button (string text, params GUILayoutOption[] options) { return false; }
		public static string TextField (string text, params GUILayoutOption[] options) { return text; }
	}

	public struct Keyframe
	{
		public Keyframe (float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; tangentMode = 0; }
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public int tangentMode { get; set; }
	}

	// cubic Hermite between keys, by their tangents
	public class AnimationCurve
	{
		List<Keyframe> m_keys = new List<Keyframe> ();
		public AnimationCurve () { }
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys {
			get { return m_keys.ToArray (); }
			set { m_keys = new List<Keyframe> (value ?? new Keyframe[0]); m_keys.Sort ((a, b) => a.time.CompareTo (b.time)); }
		}
		public float Evaluate (float time)
		{
			int n = m_keys.Count;
			if (n == 0) return 0f;
			if (n == 1 || time <= m_keys[0].time) return m_keys[0].value;
			if (time >= m_keys[n - 1].time) return m_keys[n - 1].value;
			int i = 0;
			while (i < n - 2 && time > m_keys[i + 1].time) i++;
			Keyframe a = m_keys[i], b = m_keys[i + 1];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			float t = (time - a.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2 * t3 - 3 * t2 + 1, h10 = t3 - 2 * t2 + t, h01 = -2 * t3 + 3 * t2, h11 = t3 - t2;
			if (float.IsInfinity (a.outTangent) || float.IsInfinity (b.inTangent)) return a.value;
			return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
		}
	}

	public class Font : Object
	{
		public Font () { }
	}
}
