// Part of the engine stand-in (UnityEngine): shaders, materials, textures, meshes, renderers, colliders; they hold what is set on them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new shader with the name asked for, whereas Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find (string name) { Shader s = new Shader (); s.name = name; return s; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object> ();
		public Material (Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 3000;
		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }
		public Texture mainTexture { get { return GetTexture ("_MainTex"); } set { SetTexture ("_MainTex", value); } }
		T Get<T> (string key, T def) { return m_props.TryGetValue (key, out object v) && v is T t ? t : def; }
		public void SetColor (string name, Color c) { m_props[name] = c; }
		public Color GetColor (string name) { return Get (name, Color.white); }
		public void SetTexture (string name, Texture t) { m_props[name] = t; }
		public Texture GetTexture (string name) { return Get<Texture> (name, null); }
		public void SetTextureOffset (string name, Vector2 v) { m_props[name + "_ST_offset"] = v; }
		public Vector2 GetTextureOffset (string name) { return Get (name + "_ST_offset", Vector2.zero); }
		public void SetTextureScale (string name, Vector2 v) { m_props[name + "_ST_scale"] = v; }
		public Vector2 GetTextureScale (string name) { return Get (name + "_ST_scale", Vector2.one); }
	}

	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34 }

	public class Texture : Object
	{
		internal int m_width = 2, m_height = 2;
		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) : this (width, height, TextureFormat.RGBA32, true) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height, format, mipmap, false) { }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_width = Math.Max (1, width); m_height = Math.Max (1, height);
			this.format = format;
		}
		public TextureFormat format { get; private set; }
		internal byte[] m_encoded;
		/// <summary>
		/// Does nothing here, so the format stays as it was, unlike Unity, which compresses the
		/// texture.
		/// </summary>
		public void Compress (bool highQuality) { }
		// reads the size from a PNG or JPG header; keeps the bytes
		public bool LoadImage (byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			m_encoded = data;
			int w, h;
			if (ImageSize (data, out w, out h)) { m_width = w; m_height = h; }
			// Any non-empty data returns true, even when it is no image, whereas Unity returns
			// false for data it cannot decode.
			return true;
		}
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

	public class RenderTexture : Texture
	{
		public RenderTexture (int width, int height, int depth) { m_width = width; m_height = height; this.depth = depth; }
		public int depth { get; set; }
		public bool Create () { return true; }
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
		/// <summary>
		/// Unlike Unity, which gives each renderer its own copy of the shared material when this is
		/// first read, this returns the shared material itself, so changes reach every user of it.
		/// </summary>
		public Material material {
			get { if (m_materials.Length == 0) m_materials = new Material[] { new Material ((Shader)null) }; return m_materials[0]; }
			set { m_materials = value == null ? new Material[0] : new Material[] { value }; }
		}
		public Material[] materials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
		/// <summary>
		/// This and materials read and write one array, whereas in Unity materials returns copies
		/// and sharedMaterials the assets themselves.
		/// </summary>
		public Material[] sharedMaterials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
	}
	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component
	{
	}
	public class LineRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
	public class SphereCollider : Collider
	{
	}
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
	}
}
