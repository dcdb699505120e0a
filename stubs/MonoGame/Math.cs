// Plain stand-in for MonoGame's math types, only the members the app calls; the game's
// movement and hit tests run on them.
using System;

namespace Microsoft.Xna.Framework
{
	public struct Vector2
	{
		public float X, Y;

		public Vector2(float x, float y) { X = x; Y = y; }

		public static Vector2 Zero { get { return new Vector2(0, 0); } }
		public static Vector2 One { get { return new Vector2(1, 1); } }

		public void Normalize()
		{
			float length = (float)Math.Sqrt(X * X + Y * Y);
			X /= length;
			Y /= length;
		}

		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)); }

		public static Vector2 Transform(Vector2 p, Matrix m) { return new Vector2(p.X * m.M11, p.Y * m.M22); }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.X / d, a.Y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
	}

	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
	}

	/// <summary>A scale only, the transform the game uses.</summary>
	public struct Matrix
	{
		public float M11, M22, M33;

		public static Matrix Identity { get { return CreateScale(new Vector3(1, 1, 1)); } }

		public static Matrix CreateScale(Vector3 scale) { return new Matrix { M11 = scale.X, M22 = scale.Y, M33 = scale.Z }; }
	}

	public struct Point
	{
		public int X, Y;

		public Point(int x, int y) { X = x; Y = y; }
	}

	public struct Rectangle
	{
		public int X, Y, Width, Height;

		public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }

		public Point Location
		{
			get { return new Point(X, Y); }
			set { X = value.X; Y = value.Y; }
		}

		public bool Intersects(Rectangle r) { return r.X < X + Width && X < r.X + r.Width && r.Y < Y + Height && Y < r.Y + r.Height; }
	}

	public struct Color
	{
		public byte R, G, B, A;

		/// <summary>
		/// The values are cast to byte without clamping, so 300 becomes 44. XNA and MonoGame clamp
		/// it to 255.
		/// </summary>
		public Color(int r, int g, int b) { R = (byte)r; G = (byte)g; B = (byte)b; A = 255; }

		public static Color White { get { return new Color(255, 255, 255); } }
		public static Color Black { get { return new Color(0, 0, 0); } }
		public static Color Gray { get { return new Color(128, 128, 128); } }
		public static Color Red { get { return new Color(255, 0, 0); } }
		public static Color Purple { get { return new Color(128, 0, 128); } }
		public static Color DarkBlue { get { return new Color(0, 0, 139); } }

		/// <summary>
		/// Unlike XNA's "{R:… G:… B:… A:…}" form, this stub gives only "R,G,B" without alpha; the
		/// device prints colours this way.
		/// </summary>
		public override string ToString() { return R + "," + G + "," + B; }
	}
}
