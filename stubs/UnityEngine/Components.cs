// Part of the engine stand-in (UnityEngine): shaders, materials, textures, meshes, renderers, colliders; they hold what is set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find (string name) { Shader s = new Shader (); s.name = name; return s; }
		public static int PropertyToID (string name) { return name.GetHashCode (); }
		public bool isSupported { get { return true; } }
		public int renderQueue { get; set; } = 3000;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object> ();
		public Material (Shader shader) { this.shader = shader; }
		public Material (Material source)
		{
			if (source == null) return;
			shader = source.shader;
			foreach (KeyValuePair<string, object> kv in source.m_props) m_props[kv.Key] = kv.Value;
			name = source.name;
			renderQueue = source.renderQueue;
		}
		public Material (string contents) { }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 3000;
		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }
		public Texture mainTexture { get { return GetTexture ("_MainTex"); } set { SetTexture ("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset ("_MainTex"); } set { SetTextureOffset ("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale ("_MainTex"); } set { SetTextureScale ("_MainTex", value); } }
		T Get<T> (string key, T def) { return m_props.TryGetValue (key, out object v) && v is T t ? t : def; }
		public bool HasProperty (string name) { return true; }
		public void SetColor (string name, Color c) { m_props[name] = c; }
		public Color GetColor (string name) { return Get (name, Color.white); }
		public void SetTexture (string name, Texture t) { m_props[name] = t; }
		public Texture GetTexture (string name) { return Get<Texture> (name, null); }
		public void SetFloat (string name, float v) { m_props[name] = v; }
		public float GetFloat (string name) { return Get (name, 0f); }
		public void SetInt (string name, int v) { m_props[name] = v; }
		public int GetInt (string name) { return Get (name, 0); }
		public void SetVector (string name, Vector4 v) { m_props[name] = v; }
		public Vector4 GetVector (string name) { return Get (name, Vector4.zero); }
		public void SetMatrix (string name, Matrix4x4 v) { m_props[name] = v; }
		public void SetTextureOffset (string name, Vector2 v) { m_props[name + "_ST_offset"] = v; }
		public Vector2 GetTextureOffset (string name) { return Get (name + "_ST_offset", Vector2.zero); }
		public void SetTextureScale (string name, Vector2 v) { m_props[name + "_ST_scale"] = v; }
		public Vector2 GetTextureScale (string name) { return Get (name + "_ST_scale", Vector2.one); }
		public void CopyPropertiesFromMaterial (Material m) { if (m != null) foreach (KeyValuePair<string, object> kv in m.m_props) m_props[kv.Key] = kv.Value; }
		public void EnableKeyword (string k) { }
		public void DisableKeyword (string k) { }
		public void SetPass (int pass) { }
	}

	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34 }

	public class Texture : Object
	{
		internal int m_width = 2, m_height = 2;
		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
		public Vector2 texelSize { get { return new Vector2 (1f / width, 1f / height); } }
		public IntPtr GetNativeTexturePtr () { return IntPtr.Zero; }
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		public Texture2D (int width, int height) : this (width, height, TextureFormat.RGBA32, true) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height, format, mipmap, false) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_width = Math.Max (1, width); m_height = Math.Max (1, height);
			this.format = format;
		}
		public TextureFormat format { get; private set; }
		public int mipmapCount { get { return 1; } }
		internal byte[] m_encoded;
		Color[] Pixels { get { if (m_pixels == null || m_pixels.Length != m_width * m_height) m_pixels = new Color[m_width * m_height]; return m_pixels; } }
		public Color GetPixel (int x, int y) { x = Mathf.Clamp (x, 0, m_width - 1); y = Mathf.Clamp (y, 0, m_height - 1); return Pixels[y * m_width + x]; }
		public Color GetPixelBilinear (float u, float v) { return GetPixel ((int)(u * m_width), (int)(v * m_height)); }
		public void SetPixel (int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) Pixels[y * m_width + x] = c; }
		public Color[] GetPixels () { return (Color[])Pixels.Clone (); }
		public Color[] GetPixels (int x, int y, int w, int h)
		{
			Color[] r = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) r[j * w + i] = GetPixel (x + i, y + j);
			return r;
		}
		public void SetPixels (Color[] colors) { if (colors != null) Array.Copy (colors, Pixels, Math.Min (colors.Length, Pixels.Length)); }
		public void SetPixels (int x, int y, int w, int h, Color[] colors)
		{
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) if (j * w + i < colors.Length) SetPixel (x + i, y + j, colors[j * w + i]);
		}
		public Color32[] GetPixels32 () { Color[] p = Pixels; Color32[] r = new Color32[p.Length]; for (int i = 0; i < p.Length; i++) r[i] = p[i]; return r; }
		public void SetPixels32 (Color32[] colors) { if (colors == null) return; for (int i = 0; i < colors.Length && i < Pixels.Length; i++) Pixels[i] = colors[i]; }
		public void Compress (bool highQuality) { }
		public void Apply () { }
		public void Apply (bool updateMipmaps) { }
		public void Apply (bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize (int width, int height) { m_width = width; m_height = height; m_pixels = null; return true; }
		public bool Resize (int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize (width, height); }
		// reads the size from a PNG or JPG header; keeps the bytes
		public bool LoadImage (byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			m_encoded = data;
			int w, h;
			if (ImageSize (data, out w, out h)) { m_width = w; m_height = h; m_pixels = null; }
			return true;
		}
		public void LoadRawTextureData (byte[] data) { m_encoded = data; }
		public byte[] EncodeToPNG () { return m_encoded ?? new byte[0]; }
		public byte[] EncodeToJPG () { return m_encoded ?? new byte[0]; }
		public void ReadPixels (Rect source, int destX, int destY) { }
		public static Texture2D whiteTexture { get { return Blank ("white"); } }
		public static Texture2D blackTexture { get { return Blank ("black"); } }
		internal static Texture2D Blank (string name) { Texture2D t = new Texture2D (2, 2); t.name = name ?? ""; return t; }
		internal static bool ImageSize (byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length > 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47) {
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return w > 0 && h > 0;
			}
			if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8) {
				int i = 2;
				while (i + 9 < d.Length) {
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (m >= 0xC0 && m <= 0xC3) { h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8]; return w > 0 && h > 0; }
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, RGB565 = 4, ARGB4444 = 5 }
	public class RenderTexture : Texture
	{
		public RenderTexture (int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
		public RenderTexture (int width, int height, int depth, RenderTextureFormat format) : this (width, height, depth) { this.format = format; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public bool isPowerOfTwo { get; set; }
		public bool useMipMap { get; set; }
		public int antiAliasing { get; set; } = 1;
		public static RenderTexture active { get; set; }
		public bool Create () { return true; }
		public void Release () { }
		public bool IsCreated () { return true; }
		public static RenderTexture GetTemporary (int width, int height) { return new RenderTexture (width, height, 0); }
		public static RenderTexture GetTemporary (int width, int height, int depth) { return new RenderTexture (width, height, depth); }
		public static void ReleaseTemporary (RenderTexture temp) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
		public int vertexCount { get { return vertices.Length; } }
		public Bounds bounds { get; set; }
		public void Clear () { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds () { }
		public void RecalculateNormals () { }
	}

	public struct Bounds
	{
		Vector3 m_center, m_extents;
		public Bounds (Vector3 center, Vector3 size) { m_center = center; m_extents = size * 0.5f; }
		public Vector3 center { get { return m_center; } set { m_center = value; } }
		public Vector3 size { get { return m_extents * 2f; } set { m_extents = value * 0.5f; } }
		public Vector3 extents { get { return m_extents; } set { m_extents = value; } }
		public Vector3 min { get { return m_center - m_extents; } set { SetMinMax (value, max); } }
		public Vector3 max { get { return m_center + m_extents; } set { SetMinMax (min, value); } }
		public void SetMinMax (Vector3 min, Vector3 max) { m_extents = (max - min) * 0.5f; m_center = min + m_extents; }
		public void Encapsulate (Vector3 p) { SetMinMax (Vector3.Min (min, p), Vector3.Max (max, p)); }
		public void Encapsulate (Bounds b) { Encapsulate (b.min); Encapsulate (b.max); }
		public void Expand (float amount) { m_extents += new Vector3 (amount, amount, amount) * 0.5f; }
		public void Expand (Vector3 amount) { m_extents += amount * 0.5f; }
		public bool Contains (Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.y >= a.y && p.z >= a.z && p.x <= b.x && p.y <= b.y && p.z <= b.z; }
		public bool Intersects (Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
		public static bool operator == (Bounds a, Bounds b) { return a.center == b.center && a.extents == b.extents; }
		public static bool operator != (Bounds a, Bounds b) { return !(a == b); }
		public override bool Equals (object o) { return o is Bounds b && this == b; }
		public override int GetHashCode () { return m_center.GetHashCode () ^ (m_extents.GetHashCode () << 2); }
		public override string ToString () { return "Center: " + m_center + ", Extents: " + m_extents; }
	}

	public class Renderer : Component
	{
		Material[] m_materials = new Material[0];
		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
		public Bounds bounds { get { return new Bounds (transform != null ? transform.position : Vector3.zero, Vector3.zero); } }
		public Material material {
			get { if (m_materials.Length == 0) m_materials = new Material[] { new Material ((Shader)null) }; return m_materials[0]; }
			set { m_materials = value == null ? new Material[0] : new Material[] { value }; }
		}
		public Material sharedMaterial { get { return m_materials.Length > 0 ? m_materials[0] : null; } set { material = value; } }
		public Material[] materials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
		public Material[] sharedMaterials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh ();
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}
	public class LineRenderer : Renderer
	{
		readonly List<Vector3> m_points = new List<Vector3> ();
		public void SetVertexCount (int count) { while (m_points.Count < count) m_points.Add (Vector3.zero); if (m_points.Count > count) m_points.RemoveRange (count, m_points.Count - count); }
		public int positionCount { get { return m_points.Count; } set { SetVertexCount (value); } }
		public void SetPosition (int index, Vector3 position) { if (index >= 0 && index < m_points.Count) m_points[index] = position; }
		public Vector3 GetPosition (int index) { return m_points[index]; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
		public float startWidth { get; set; }
		public float endWidth { get; set; }
		public Color startColor { get; set; }
		public Color endColor { get; set; }
		public bool useWorldSpace { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Material sharedMaterial { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
		public Bounds bounds { get { return new Bounds (transform != null ? transform.position : Vector3.zero, Vector3.zero); } }
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default (RaycastHit); return false; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
		public void AddForce (Vector3 force) { }
	}
}
