// Part of the engine stand-in (UnityEngine): vectors, quaternion, colors, rect, Mathf with real math.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		/// <summary>
		/// Always float.Epsilon in this stub; Unity instead uses the smallest normal float on
		/// platforms that flush denormals to zero, so the Quaternion.Normalize cutoff below can be
		/// smaller here than in Unity.
		/// </summary>
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Epsilon = float.Epsilon;

		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Tan (float f) { return (float)Math.Tan (f); }
		public static float Asin (float f) { return (float)Math.Asin (f); }
		public static float Acos (float f) { return (float)Math.Acos (f); }
		public static float Atan (float f) { return (float)Math.Atan (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Sqrt (float f) { return (float)Math.Sqrt (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static int Abs (int v) { return Math.Abs (v); }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static float Min (params float[] values) { if (values.Length == 0) return 0; float m = values[0]; for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i]; return m; }
		public static int Min (int a, int b) { return a < b ? a : b; }
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static int Max (int a, int b) { return a > b ? a : b; }
		public static float Ceil (float f) { return (float)Math.Ceiling (f); }
		public static float Floor (float f) { return (float)Math.Floor (f); }
		public static float Round (float f) { return (float)Math.Round (f, MidpointRounding.ToEven); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f, MidpointRounding.ToEven); }
		public static float Sign (float f) { return f >= 0f ? 1f : -1f; }
		public static float Clamp (float value, float min, float max) { if (value < min) value = min; else if (value > max) value = max; return value; }
		public static int Clamp (int value, int min, int max) { if (value < min) value = min; else if (value > max) value = max; return value; }
		public static float Clamp01 (float value) { return Clamp (value, 0f, 1f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 one { get { return new Vector2 (1, 1); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01 (t); return new Vector2 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public override bool Equals (object other) { return other is Vector2 v && x.Equals (v.x) && y.Equals (v.y); }
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public const float kEpsilon = 1E-05f;
		public float x;
		public float y;
		public float z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; this.z = 0f; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return Normalize (this); } }
		public static Vector3 Normalize (Vector3 v) { float m = v.magnitude; return m > kEpsilon ? v / m : zero; }
		public void Set (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Angle (Vector3 from, Vector3 to) { float d = Mathf.Sqrt (from.sqrMagnitude * to.sqrMagnitude); if (d < 1E-15f) return 0f; return Mathf.Acos (Mathf.Clamp (Dot (from, to) / d, -1f, 1f)) * Mathf.Rad2Deg; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01 (t); return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t) { return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
		public static Vector3 Min (Vector3 a, Vector3 b) { return new Vector3 (Mathf.Min (a.x, b.x), Mathf.Min (a.y, b.y), Mathf.Min (a.z, b.z)); }
		public static Vector3 Max (Vector3 a, Vector3 b) { return new Vector3 (Mathf.Max (a.x, b.x), Mathf.Max (a.y, b.y), Mathf.Max (a.z, b.z)); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && x.Equals (v.x) && y.Equals (v.y) && z.Equals (v.z); }
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public float sqrMagnitude { get { return x * x + y * y + z * z + w * w; } }
		public static Vector4 operator - (Vector4 a, Vector4 b) { return new Vector4 (a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w); }
		public static bool operator == (Vector4 a, Vector4 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector4 a, Vector4 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector4 v) { return new Vector3 (v.x, v.y, v.z); }
		public override bool Equals (object other) { return other is Vector4 v && x.Equals (v.x) && y.Equals (v.y) && z.Equals (v.z) && w.Equals (v.w); }
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// the engine's order: rotate about z, then x, then y
		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion qx = AngleAxis (x, Vector3.right);
			Quaternion qy = AngleAxis (y, Vector3.up);
			Quaternion qz = AngleAxis (z, Vector3.forward);
			return qy * qx * qz;
		}
		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			axis = axis.normalized;
			float h = angle * Mathf.Deg2Rad * 0.5f;
			float s = Mathf.Sin (h);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, Mathf.Cos (h));
		}
		public Vector3 eulerAngles {
			get {
				// inverse of Euler (y * x * z)
				float sinx = 2f * (w * x - y * z);
				sinx = Mathf.Clamp (sinx, -1f, 1f);
				float ex, ey, ez;
				ex = Mathf.Asin (sinx);
				if (Mathf.Abs (sinx) < 0.9999f) {
					ey = Mathf.Atan2 (2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
					ez = Mathf.Atan2 (2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				} else {
					ey = Mathf.Atan2 (-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
					ez = 0f;
				}
				return new Vector3 (Norm (ex * Mathf.Rad2Deg), Norm (ey * Mathf.Rad2Deg), Norm (ez * Mathf.Rad2Deg));
			}
			set { this = Euler (value); }
		}
		static float Norm (float a) { a = a % 360f; if (a < 0f) a += 360f; if (a >= 359.9999f || a == 0f) a = 0f; return a; }
		public static Quaternion Inverse (Quaternion q) { float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w; if (n == 0f) return identity; return new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n); }
		public static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		static Quaternion Normalize (Quaternion q) { float m = Mathf.Sqrt (Dot (q, q)); if (m < Mathf.Epsilon) return identity; return new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m); }
		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			Vector3 axis = Vector3.Cross (from, to);
			float angle = Vector3.Angle (from, to);
			if (axis.sqrMagnitude < 1E-10f) {
				if (angle < 90f) return identity;
				axis = Vector3.Cross (from, Vector3.right);
				if (axis.sqrMagnitude < 1E-10f) axis = Vector3.Cross (from, Vector3.up);
			}
			return AngleAxis (angle, axis);
		}
		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			forward = forward.normalized;
			// A zero forward vector gives identity here without a message, whereas Unity also logs
			// that the look rotation viewing vector is zero.
			if (forward.sqrMagnitude < 1E-10f) return identity;
			Vector3 right = Vector3.Cross (up, forward).normalized;
			if (right.sqrMagnitude < 1E-10f) return FromToRotation (Vector3.forward, forward);
			up = Vector3.Cross (forward, right);
			float m00 = right.x, m01 = up.x, m02 = forward.x;
			float m10 = right.y, m11 = up.y, m12 = forward.y;
			float m20 = right.z, m21 = up.z, m22 = forward.z;
			float tr = m00 + m11 + m22;
			Quaternion q;
			if (tr > 0f) {
				float s = Mathf.Sqrt (tr + 1f) * 2f;
				q = new Quaternion ((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			} else if (m00 > m11 && m00 > m22) {
				float s = Mathf.Sqrt (1f + m00 - m11 - m22) * 2f;
				q = new Quaternion (0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			} else if (m11 > m22) {
				float s = Mathf.Sqrt (1f + m11 - m00 - m22) * 2f;
				q = new Quaternion ((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			} else {
				float s = Mathf.Sqrt (1f + m22 - m00 - m11) * 2f;
				q = new Quaternion ((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return Normalize (q);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
			float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3 (
				(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}
		public override bool Equals (object other) { return other is Quaternion q && x.Equals (q.x) && y.Equals (q.y) && z.Equals (q.z) && w.Equals (q.w); }
		public override int GetHashCode () { return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; this.a = 1f; }
		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color (0f, 1f, 0f, 1f); } }
		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color (0f, 0f, 0f, 1f); } }
		public static Color yellow { get { return new Color (1f, 0.921568632f, 0.0156862754f, 1f); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1f); } }
		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f, 1f); } }
		public static Color clear { get { return new Color (0f, 0f, 0f, 0f); } }
		public static Color operator * (Color a, float b) { return new Color (a.r * b, a.g * b, a.b * b, a.a * b); }
		public static bool operator == (Color lhs, Color rhs) { return (Vector4)lhs == (Vector4)rhs; }
		public static bool operator != (Color lhs, Color rhs) { return !(lhs == rhs); }
		public static implicit operator Vector4 (Color c) { return new Vector4 (c.r, c.g, c.b, c.a); }
		public override bool Equals (object other) { return other is Color c && r.Equals (c.r) && g.Equals (c.g) && b.Equals (c.b) && a.Equals (c.a); }
		public override int GetHashCode () { return ((Vector4)this).GetHashCode (); }
		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color32 (Color c)
		{
			return new Color32 ((byte)Mathf.Round (Mathf.Clamp01 (c.r) * 255f), (byte)Mathf.Round (Mathf.Clamp01 (c.g) * 255f), (byte)Mathf.Round (Mathf.Clamp01 (c.b) * 255f), (byte)Mathf.Round (Mathf.Clamp01 (c.a) * 255f));
		}
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString () { return string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Rect
	{
		float m_x, m_y, m_w, m_h;
		public Rect (float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }
		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_w; } set { m_w = value; } }
		public float height { get { return m_h; } set { m_h = value; } }
		public float xMin { get { return m_x; } set { float o = xMax; m_x = value; m_w = o - m_x; } }
		public float yMin { get { return m_y; } set { float o = yMax; m_y = value; m_h = o - m_y; } }
		public float xMax { get { return m_x + m_w; } set { m_w = value - m_x; } }
		public float yMax { get { return m_y + m_h; } set { m_h = value - m_y; } }
		public bool Contains (Vector2 p) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
		public static bool operator == (Rect a, Rect b) { return a.m_x == b.m_x && a.m_y == b.m_y && a.m_w == b.m_w && a.m_h == b.m_h; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }
		public override bool Equals (object other) { return other is Rect r && this == r; }
		public override int GetHashCode () { return m_x.GetHashCode () ^ (m_w.GetHashCode () << 2) ^ (m_y.GetHashCode () >> 2) ^ (m_h.GetHashCode () >> 1); }
		public override string ToString () { return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_w, m_h); }
	}
}
