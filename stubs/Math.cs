// Stand-in of the Unity engine's math types and immediate-mode GUI, not the engine: System.Numerics
// does the math, and GUI draws no pixels but records each drawn texture with its rectangle and turn.
using System.Collections.Generic;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unity's Quaternion exposes x, y, z and w; this stub offers them only through the wrapped
		/// System.Numerics value q.
		/// </summary>
		public Num.Quaternion q;

		Quaternion(Num.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

		// Degrees about z, then x, then y, as the engine orders them.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(Num.Quaternion.Concatenate(b.q, a.q)); }

		// The turn about up, in degrees from 0 to 360.
		public float yaw { get { return (float)((2 * System.Math.Atan2(q.Y, q.W) * Mathf.Rad2Deg % 360 + 360) % 360); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Unity's Rect also has xMax, yMax, center, size and more; this stub offers only xMin and
		/// yMin besides Contains.
		/// </summary>
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Matrix4x4
	{
		public Num.Matrix4x4 m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m = Num.Matrix4x4.Identity }; } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180;
		public const float Rad2Deg = 180 / (float)System.Math.PI;

		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return System.Math.Clamp(value, min, max); }
	}

	public static class GUI
	{
		public struct Drawing
		{
			public Texture2D texture;
			public Rect rect;
			public float turn;
		}

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<Drawing> drawn = new List<Drawing>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			float turn = Mathf.Atan2(matrix.m.M12, matrix.m.M11) * Mathf.Rad2Deg;
			drawn.Add(new Drawing { texture = image, rect = position, turn = turn });
		}
	}

	public static class GUIUtility
	{
		// Clockwise degrees about a point in GUI space (y down).
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.m = GUI.matrix.m * Num.Matrix4x4.CreateRotationZ(angle * Mathf.Deg2Rad, new Num.Vector3(pivotPoint.x, pivotPoint.y, 0));
		}
	}
}
