using System;
using Geometry;

namespace MIRITIA.Geometry
{
	/// <summary>
	/// Two-dimensional point, the base of Point3D and Vector2D. Equality compares coordinates with
	/// a tolerance, while the hash code uses their exact values.
	/// </summary>
	[Serializable()]
	public class Point2D : ICloneable
	{
		/// <summary>
		/// Tolerance of the coordinate comparisons. Its value is not in the first commit: a plain
		/// small tolerance chosen here.
		/// </summary>
		public const double EPSILON = 1E-10;

		public Point2D()
		{
		}

		public Point2D(double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		public Point2D(double[] coordinates)
		{
			this.X = coordinates[0];
			this.Y = coordinates[1];
		}

		protected Point2D(Point2D point)
		{
			this.X = point.X;
			this.Y = point.Y;
		}

		public double X { get; set; }

		public double Y { get; set; }

		/// <summary>
		/// Largest absolute coordinate.
		/// </summary>
		public virtual double MaximumCoordinate
		{
			get { return Math.Max(Math.Abs(X), Math.Abs(Y)); }
		}

		public virtual object Clone()
		{
			return new Point2D(this);
		}

		public virtual double[] ToArray()
		{
			return new double[] { X, Y };
		}

		public virtual bool IsValid()
		{
			return !Double.IsNaN(X) && !Double.IsNaN(Y);
		}

		public virtual string GetLabel()
		{
			return "";
		}

		public bool IsEqualTo(Point2D other)
		{
			return MathHelper.CompareWithTolerance(other.X, X) == 0 && MathHelper.CompareWithTolerance(other.Y, Y) == 0;
		}

		public override bool Equals(object obj)
		{
			return obj is Point2D && IsEqualTo((Point2D)obj);
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() * 17 ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return this.X + ", " + this.Y;
		}

		public static Point2D Add(Point2D p1, Point2D p2)
		{
			return new Point2D(p1.X + p2.X, p1.Y + p2.Y);
		}

		public static Point2D Subtract(Point2D p1, Point2D p2)
		{
			return new Point2D(p1.X - p2.X, p1.Y - p2.Y);
		}

		public static Point2D Divide(Point2D p1, double t)
		{
			return new Point2D(p1.X / t, p1.Y / t);
		}

		public static double Distance(Point2D p1, Point2D p2)
		{
			return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
		}

		/// <summary>
		/// True when the two points are less than EPSILON apart.
		/// </summary>
		public static bool AreClose(Point2D p1, Point2D p2)
		{
			return Distance(p1, p2) < EPSILON;
		}

		/// <summary>
		/// Tolerant equality that accepts null: two nulls are equal, one null is not.
		/// </summary>
		public static bool AreEqual(Point2D p1, Point2D p2)
		{
			return object.Equals(p1, p2);
		}
	}
}
