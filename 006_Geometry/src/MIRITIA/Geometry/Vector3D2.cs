using System;
using Geometry;

namespace MIRITIA.Geometry
{
	/// <summary>
	/// Three-dimensional vector. MIRITIA.Vector3D is the same class under another name.
	/// </summary>
	public class Vector3D2
	{
		public Vector3D2(double x, double y, double z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		public double SquaredLength
		{
			get { return X * X + Y * Y + Z * Z; }
		}

		public static Vector3D2 X_axis
		{
			get { return new Vector3D2(1.0, 0.0, 0.0); }
		}

		public static Vector3D2 Y_axis
		{
			get { return new Vector3D2(0.0, 1.0, 0.0); }
		}

		public static Vector3D2 Z_axis
		{
			get { return new Vector3D2(0.0, 0.0, 1.0); }
		}

		/// <summary>
		/// Scales this vector in place to unit length. A zero vector stays unchanged and gives false.
		/// </summary>
		public bool Normalize()
		{
			double length = Math.Sqrt(SquaredLength);
			if (length == 0.0)
			{
				return false;
			}
			X /= length;
			Y /= length;
			Z /= length;
			return true;
		}

		public bool TryNormalize() => Normalize();

		/// <summary>
		/// The vector from p2 to p1.
		/// </summary>
		public static Vector3D2 FromPoints(Point3D p1, Point3D p2)
		{
			return new Vector3D2(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
		}

		public static Vector3D2 OpSubtract(Point3D p1, Point3D p2) => FromPoints(p1, p2);

		public static double Dot(Vector3D2 u, Vector3D2 v)
		{
			return u.X * v.X + u.Y * v.Y + u.Z * v.Z;
		}

		public static double OpMultiply(Vector3D2 u, Vector3D2 v) => Dot(u, v);

		public static Vector3D2 OpMultiply(double t, Vector3D2 v)
		{
			return new Vector3D2(t * v.X, t * v.Y, t * v.Z);
		}

		public static Vector3D2 Cross(Vector3D2 u, Vector3D2 v)
		{
			return new Vector3D2(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
		}

		/// <summary>
		/// Compares the components with the same tolerance as Point3D.
		/// </summary>
		public static bool OpEquality(Vector3D2 u, Vector3D2 v)
		{
			return MathHelper.CompareWithTolerance(u.X, v.X) == 0 && MathHelper.CompareWithTolerance(u.Y, v.Y) == 0 && MathHelper.CompareWithTolerance(u.Z, v.Z) == 0;
		}
	}
}
