// Part of the engine stand-in (UnityEngine): camera, animation, animator, audio, particles, physics, GUI, curves; they hold what is set on them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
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
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return new List<Camera> (Live ()).ToArray (); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color (0.19f, 0.3f, 0.47f, 0f);
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public int eventMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect (0f, 0f, 1f, 1f);
		public Rect pixelRect {
			get { Rect r = rect; return new Rect (r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect (value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		public float aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } set { } }
		public RenderTexture targetTexture { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public bool hdr { get; set; }
		public Matrix4x4 worldToCameraMatrix { get { return transform.worldToLocalMatrix; } }
		public Matrix4x4 cameraToWorldMatrix { get { return transform.localToWorldMatrix; } }
		public void Render () { }
		public void ResetAspect () { }
		public void CopyFrom (Camera other)
		{
			if (other == null) return;
			clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; orthographic = other.orthographic;
			orthographicSize = other.orthographicSize; fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane;
			farClipPlane = other.farClipPlane; depth = other.depth; cullingMask = other.cullingMask; rect = other.rect;
		}

		// plain arithmetic: the view is centred on the camera, looking along its forward
		float HalfHeight (float dist) { return orthographic ? orthographicSize : Mathf.Abs (dist) * Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			float hh = HalfHeight (v.z);
			Vector3 local = new Vector3 ((v.x * 2f - 1f) * hh * aspect, (v.y * 2f - 1f) * hh, v.z);
			Transform t = transform;
			return t.position + t.rotation * local;
		}
		public Vector3 WorldToViewportPoint (Vector3 w)
		{
			Transform t = transform;
			Vector3 local = Quaternion.Inverse (t.rotation) * (w - t.position);
			float hh = HalfHeight (local.z);
			if (hh == 0f) hh = 1f;
			return new Vector3 (local.x / (hh * aspect) * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
		}
		public Vector3 ViewportToScreenPoint (Vector3 v) { Rect r = pixelRect; return new Vector3 (r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint (Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3 (r.width != 0f ? (s.x - r.x) / r.width : 0f, r.height != 0f ? (s.y - r.y) / r.height : 0f, s.z);
		}
		public Vector3 ScreenToWorldPoint (Vector3 s) { return ViewportToWorldPoint (ScreenToViewportPoint (s)); }
		public Vector3 WorldToScreenPoint (Vector3 w) { return ViewportToScreenPoint (WorldToViewportPoint (w)); }
		public Ray ScreenPointToRay (Vector3 s)
		{
			Vector3 v = ScreenToViewportPoint (s);
			Vector3 near = ViewportToWorldPoint (new Vector3 (v.x, v.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : (near - transform.position);
			return new Ray (near, dir);
		}
		public Ray ViewportPointToRay (Vector3 v) { return ScreenPointToRay (ViewportToScreenPoint (v)); }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1f;
		public float normalizedSpeed { get; set; } = 1f;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public int layer { get; set; }
	}

	// no clips are played: Play marks the clip as playing for the frame it is called in (for ever if it loops)
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState> ();
		string m_playing;
		int m_playFrame = -1;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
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
		public bool Play () { return Play (clip != null ? clip.name : "default"); }
		public bool Play (PlayMode mode) { return Play (); }
		public bool Play (string animation) { m_playing = animation; m_playFrame = Time.frameCount; this[animation].enabled = true; return true; }
		public bool Play (string animation, PlayMode mode) { return Play (animation); }
		public void CrossFade (string animation) { Play (animation); }
		public void CrossFade (string animation, float fadeLength) { Play (animation); }
		public void CrossFade (string animation, float fadeLength, PlayMode mode) { Play (animation); }
		public AnimationState PlayQueued (string animation) { Play (animation); return this[animation]; }
		public AnimationState PlayQueued (string animation, QueueMode queue) { Play (animation); return this[animation]; }
		public void Stop () { m_playing = null; }
		public void Stop (string name) { if (m_playing == name) m_playing = null; }
		public void Rewind () { }
		public void Rewind (string name) { }
		public void Sample () { }
		public void AddClip (AnimationClip clip, string newName) { this[newName].clip = clip; }
		public void RemoveClip (string clipName) { m_states.Remove (clipName); }
		public int GetClipCount () { return m_states.Count; }
		public AnimationClip GetClip (string name) { return m_states.TryGetValue (name, out AnimationState s) ? s.clip : null; }
		public IEnumerator GetEnumerator () { return new List<AnimationState> (m_states.Values).GetEnumerator (); }
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal string m_name;
		internal string m_tag;
		public bool IsName (string name) { return m_name != null && (m_name == name || m_name.EndsWith ("." + name)); }
		public bool IsTag (string tag) { return m_tag != null && m_tag == tag; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public int nameHash { get { return m_name == null ? 0 : Animator.StringToHash (m_name); } }
		public int tagHash { get { return m_tag == null ? 0 : Animator.StringToHash (m_tag); } }
		public bool loop { get; internal set; }
	}

	// holds its parameters; the current state is the one last given to Play/CrossFade
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_params = new Dictionary<string, object> ();
		string m_state;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public int layerCount { get { return 1; } }
		public static int StringToHash (string name) { return name == null ? 0 : name.GetHashCode (); }
		T Get<T> (string name) { return m_params.TryGetValue (name, out object v) && v is T t ? t : default (T); }
		public void SetInteger (string name, int value) { m_params[name] = value; }
		public void SetInteger (int id, int value) { m_params[id.ToString ()] = value; }
		public int GetInteger (string name) { return Get<int> (name); }
		public int GetInteger (int id) { return Get<int> (id.ToString ()); }
		public void SetFloat (string name, float value) { m_params[name] = value; }
		public void SetFloat (string name, float value, float dampTime, float deltaTime) { m_params[name] = value; }
		public float GetFloat (string name) { return Get<float> (name); }
		public void SetBool (string name, bool value) { m_params[name] = value; }
		public bool GetBool (string name) { return Get<bool> (name); }
		public void SetTrigger (string name) { m_params[name] = true; }
		public void ResetTrigger (string name) { m_params.Remove (name); }
		public void Play (string stateName) { m_state = stateName; }
		public void Play (string stateName, int layer) { m_state = stateName; }
		public void Play (string stateName, int layer, float normalizedTime) { m_state = stateName; }
		public void CrossFade (string stateName, float transitionDuration) { m_state = stateName; }
		public void CrossFade (string stateName, float transitionDuration, int layer) { m_state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { m_name = m_state }; }
		public AnimatorStateInfo GetNextAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (); }
		public bool IsInTransition (int layerIndex) { return false; }
		public void Rebind () { }
		public void Update (float deltaTime) { }
	}

	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
	public class AudioSource : Behaviour
	{
		int m_playFrame = -1;
		bool m_playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		public int priority { get; set; } = 128;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public float panStereo { get; set; }
		// a clip plays for its length in frame time (for ever if it loops)
		public bool isPlaying { get { return m_playing && (loop || Time.frameCount <= m_playFrame || Time.time < m_start + (clip != null ? clip.length : 0f)); } }
		float m_start;
		public void Play () { m_playing = true; m_playFrame = Time.frameCount; m_start = Time.time; }
		public void Play (ulong delay) { Play (); }
		public void PlayDelayed (float delay) { Play (); }
		public void PlayOneShot (AudioClip clip) { }
		public void PlayOneShot (AudioClip clip, float volumeScale) { }
		public void Stop () { m_playing = false; }
		public void Pause () { m_playing = false; }
		public void UnPause () { m_playing = true; }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class ParticleSystem : Component
	{
		bool m_playing;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public float startRotation { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public int maxParticles { get; set; } = 1000;
		public int particleCount { get { return 0; } }
		public float time { get; set; }
		public float gravityModifier { get; set; }
		public bool isPlaying { get { return m_playing; } }
		public bool isStopped { get { return !m_playing; } }
		public bool isPaused { get { return false; } }
		public void Play () { m_playing = true; }
		public void Play (bool withChildren) { m_playing = true; }
		public void Stop () { m_playing = false; }
		public void Stop (bool withChildren) { m_playing = false; }
		public void Pause () { m_playing = false; }
		public void Pause (bool withChildren) { m_playing = false; }
		public void Clear () { }
		public void Clear (bool withChildren) { }
		public void Simulate (float t) { }
		public void Simulate (float t, bool withChildren) { }
		public void Emit (int count) { }
		public bool IsAlive () { return m_playing; }
		public bool IsAlive (bool withChildren) { return m_playing; }
	}

	public struct Ray
	{
		Vector3 m_origin, m_direction;
		public Ray (Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }
		public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
		public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
		public Vector3 GetPoint (float distance) { return m_origin + m_direction * distance; }
		public override string ToString () { return "Origin: " + m_origin + ", Dir: " + m_direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Vector2 textureCoord { get { return Vector2.zero; } }
	}

	// no physics scene: nothing is ever hit
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 4;
		public static Vector3 gravity { get; set; } = new Vector3 (0f, -9.81f, 0f);
		public static bool Raycast (Ray ray) { return false; }
		public static bool Raycast (Ray ray, float maxDistance) { return false; }
		public static bool Raycast (Ray ray, float maxDistance, int layerMask) { return false; }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { hitInfo = default (RaycastHit); return false; }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default (RaycastHit); return false; }
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default (RaycastHit); return false; }
		public static bool Raycast (Vector3 origin, Vector3 direction) { return false; }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { return false; }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default (RaycastHit); return false; }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default (RaycastHit); return false; }
		public static RaycastHit[] RaycastAll (Ray ray) { return new RaycastHit[0]; }
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance) { return new RaycastHit[0]; }
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) { }
	}

	// immediate-mode GUI: nothing is drawn; buttons are never pressed, text fields keep their text
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static void Label (Rect position, string text) { }
		public static void Label (Rect position, string text, GUIStyle style) { }
		public static void Label (Rect position, Texture image) { }
		public static void Box (Rect position, string text) { }
		public static bool Button (Rect position, string text) { return false; }
		public static bool Button (Rect position, string text, GUIStyle style) { return false; }
		public static string TextField (Rect position, string text) { return text; }
		public static string TextField (Rect position, string text, int maxLength) { return text; }
		public static string TextArea (Rect position, string text) { return text; }
		public static void DrawTexture (Rect position, Texture image) { }
		public static bool Toggle (Rect position, bool value, string text) { return value; }
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) { return value; }
	}
	public sealed class GUILayoutOption { }
	public class GUIStyle
	{
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
	}
	public static class GUILayout
	{
		public static void Label (string text, params GUILayoutOption[] options) { }
		public static bool Button (string text, params GUILayoutOption[] options) { return false; }
		public static string TextField (string text, params GUILayoutOption[] options) { return text; }
		public static string TextArea (string text, params GUILayoutOption[] options) { return text; }
		public static GUILayoutOption Width (float width) { return new GUILayoutOption (); }
		public static GUILayoutOption Height (float height) { return new GUILayoutOption (); }
		public static void BeginHorizontal (params GUILayoutOption[] options) { }
		public static void EndHorizontal () { }
		public static void BeginVertical (params GUILayoutOption[] options) { }
		public static void EndVertical () { }
		public static void Space (float pixels) { }
	}

	public struct Keyframe
	{
		public Keyframe (float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; tangentMode = 0; }
		public Keyframe (float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; tangentMode = 0; }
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
		public int length { get { return m_keys.Count; } }
		public Keyframe this [int index] { get { return m_keys[index]; } }
		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }
		public int AddKey (float time, float value) { return AddKey (new Keyframe (time, value)); }
		public int AddKey (Keyframe key)
		{
			int i = 0;
			while (i < m_keys.Count && m_keys[i].time < key.time) i++;
			m_keys.Insert (i, key);
			return i;
		}
		public void RemoveKey (int index) { m_keys.RemoveAt (index); }
		public int MoveKey (int index, Keyframe key) { m_keys.RemoveAt (index); return AddKey (key); }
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
		public static AnimationCurve Linear (float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float s = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve (new Keyframe (timeStart, valueStart, 0f, s), new Keyframe (timeEnd, valueEnd, s, 0f));
		}
		public static AnimationCurve EaseInOut (float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve (new Keyframe (timeStart, valueStart, 0f, 0f), new Keyframe (timeEnd, valueEnd, 0f, 0f));
		}
	}

	public class Font : Object
	{
		public Font () { }
		public Font (string name) { this.name = name; }
		public Material material { get; set; }
		public string[] fontNames { get; set; } = new string[0];
		public bool dynamic { get { return true; } }
		public int fontSize { get; set; } = 16;
		public int lineHeight { get { return fontSize; } }
		public void RequestCharactersInTexture (string characters) { }
		public void RequestCharactersInTexture (string characters, int size) { }
		public void RequestCharactersInTexture (string characters, int size, FontStyle style) { }
		public static event Action<Font> textureRebuilt { add { } remove { } }
	}
}
