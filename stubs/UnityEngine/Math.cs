// Stand-in of the Unity 4 engine (UnityEngine), not the engine itself: vectors, rectangles,
// colours, Mathf and Random as the game's scripts use them.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			System.IFormatProvider c = System.Globalization.CultureInfo.InvariantCulture;
			return "(" + x.ToString ("0.0", c) + ", " + y.ToString ("0.0", c) + ", " + z.ToString ("0.0", c) + ")";
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	// Carries the Euler angles it stands for.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color black { get { return new Color (0, 0, 0); } }
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Rad2Deg = 57.29578f;

		public static float Abs (float f) { return System.Math.Abs (f); }
		public static float Floor (float f) { return (float)System.Math.Floor (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Atan2 (float y, float x) { return (float)System.Math.Atan2 (y, x); }
		public static float Sin (float f) { return (float)System.Math.Sin (f); }
		public static float Cos (float f) { return (float)System.Math.Cos (f); }

		// A critically damped spring towards target that takes about smoothTime to get there, solved
		// exactly over one 0.02 s frame.
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = 0.02f;
			float omega = 2f / System.Math.Max (0.0001f, smoothTime);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			float decay = (float)System.Math.Exp (-omega * dt);
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		// The maximum is left out.
		public static int Range (int min, int max)
		{
			return max > min ? random.Next (min, max) : min;
		}

		// The maximum is included.
		public static float Range (float min, float max)
		{
			return min + (max - min) * random.Next (0, (1 << 24) + 1) / (float)(1 << 24);
		}
	}
}
