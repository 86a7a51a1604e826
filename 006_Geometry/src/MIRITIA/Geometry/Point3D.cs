using System;
using System.ComponentModel;
using System.IO;
using Geometry;

namespace MIRITIA.Geometry
{
	/// <summary>
	/// Three-dimensional point that extends the two-dimensional base with Z. Equality compares
	/// coordinates with a tolerance, while the hash code uses their exact values.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(Point3DConverter))]
	public class Point3D : Point2D
	{
		public Point3D()
		{
		}

		public Point3D(double x, double y, double z):base(x, y)
		{
			this.Z = z;
		}

		public Point3D(double x, double y) : base(x, y)
		{
			this.Z = 0;
		}

		/// <summary>
		/// ConstructUtils 3D point from a double-array of size 3: [x, y, z].
		/// Array elements beyond 3. are ignored.
		/// </summary>
		/// <param name="coordinates"></param>
		public Point3D(double[] coordinates) : base(coordinates)
		{
			// The base constructor reads the first two entries, so the array needs at least three
			// elements or this line throws.
			this.Z = coordinates[2];
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="point"></param>
		protected Point3D(Point3D point) : base(point)
		{
			this.Z = point.Z;
		}

		/// <summary>
		/// Gets or sets z.         
		/// </summary>
		public double Z { get; set; }
		/// <summary>
		/// Gets max coordinate value.
		/// </summary>
		public override double MaximumCoordinate
		{
			get
			{
				var max = base.MaximumCoordinate;
				// The base value is compared against |Z|, so the result is the largest absolute
				// coordinate. For (1, -5, 3) it is 5.
				if (Math.Abs(Z) > max)
				{
					max = Math.Abs(Z);
				}
				return max;
			}
		}

		/// <summary>
		/// Origin
		/// </summary>
		public static Point3D Origin
		{
			// Each call returns a new instance, so a caller that changes the result leaves later
			// calls unaffected.
			get { return new Point3D(); }
		}

		/// <summary>
		/// Minimum values
		/// </summary>
		public static Point3D MinValue
		{
			get { return new Point3D(double.MinValue, double.MinValue, double.MinValue); }
		}

		/// <summary>
		/// Maximum values
		/// </summary>
		public static Point3D MaxValue
		{
			get { return new Point3D(double.MaxValue, double.MaxValue, double.MaxValue); }
		}

		/// <summary>
		/// Read-only indexer. Index 0 gives X and 1 gives Y, and every other index, including
		/// negative ones, gives Z without throwing.
		/// </summary>
		public double this[int index]
		{
			get
			{
				if (index == 0)
				{
					return this.X;
				}
				if (index == 1)
				{
					return Y;
				}
				return Z;
			}
		}
		/// <summary>
		/// Clone this 3D point.
		/// </summary>
		/// <returns>A copy of this Point3D.</returns>
		public override object Clone()
		{
			return new Point3D(this);
		}
		/// <summary>
		/// Returns this Point3D as a double-array with 3 entries: [x, y, z].
		/// </summary>
		/// <returns></returns>
		public override double[] ToArray()
		{
			double[] result = new double[3];
			result[0] = this.X;
			result[1] = Y;
			result[2] = Z;
			return result;
		}
		/// <summary>
		/// Whether or not all coordinates are numeric values.
		/// </summary>
		/// <returns>True if and only if all three components are non-NaN.</returns>
		public override bool IsValid()
		{
			var ret = false;
			if (!Double.IsNaN(X) && !Double.IsNaN(Y) && !Double.IsNaN(Z))
			{
				ret = true;
			}
			return ret;
		}

		public bool IsBetween(Point3D c1, Point3D c2)
		{
			// Each comparison is strict, so a point on a face of the box is not between the
			// corners. c1 must hold the smaller value on every axis, or the result is always
			// false.
			if (c1.X < X && X < c2.X)
			{
				if (c1.Y < Y && Y < c2.Y)
				{
					if (c1.Z < Z && Z < c2.Z)
					{
						return true;
					}
				}
			}
			return false;
		}

		public double DistanceTo(Point3D other)
		{
			return DistanceBetween(this, other);
		}

		public double DistanceTo(LineSegment segment)
		{
			var closest = ClosestPoint(segment);
			return DistanceTo(closest);
		}

		public static double DistanceBetween(Point3D p1, Point3D p2)
		{
			return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));

		}

		/// <summary>
		/// Computes the squared Euclidean distance between the two points.
		/// </summary>
		/// <param name="p1">1st point.</param>
		/// <param name="p2">2nd point.</param>
		/// <returns>The squared distance.</returns>
		public static double SquaredDistance(Point3D p1, Point3D p2)
		{
			return (p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z);

		}

		/// <summary>
		/// Computes the distance between this point and the given frame.
		/// </summary>
		/// <param name="frame">The frame to compute the distance to.</param>
		/// <returns>The distance to the frame.</returns>
		public double DistanceTo(AxisFrame frame)
		{
			return frame.DistanceTo(this);
		}

		/// <summary>
		/// Computes the point on the given segment's line that is closest to this point.
		/// </summary>
		/// <param name="segment"></param>
		/// <returns></returns>
		public Point3D ClosestPoint(LineSegment segment)
		{
			// This vector runs from the start point to the end point, and the result is StartPoint
			// + u·d.
			var d = Vector3D2.FromPoints(segment.EndPoint, segment.StartPoint);
			var p = Vector3D2.FromPoints(this, segment.StartPoint);
			var norm = d.SquaredLength;
			// u is left unclamped, so the result can fall beyond either end of the segment. If the
			// segment is shorter than about 1e-6 (squared length under 1e-12), u is 0 and the
			// start point is returned, which avoids dividing by zero.
			var u = norm < 1E-12 ? 0.0 : Vector3D2.OpMultiply(d, p) / norm;
			return OpAdd(segment.StartPoint, Vector3D2.OpMultiply(u, d));
		}

		/// <summary>
		/// Equals operator on Point3D.
		/// </summary>
		/// <param name="other"></param>
		/// <returns>True if this point equals other</returns>
		public bool IsEqualTo(Point3D other)
		{
			if (base.IsEqualTo(other))
			{
				// Z is compared only after the base has matched X and Y, using the same tolerance
				// helper.
				return MathHelper.CompareWithTolerance(other.Z, this.Z) == 0;
			}
			return false;
		}

		public override bool Equals(object obj)
		{
			if (obj is Point3D)
			{
				var f = (Point3D)obj;
				return this.IsEqualTo(f);
			}
			return false;
		}
		public override int GetHashCode()
		{
			// Because equality is tolerant, two points that compare equal can still hash
			// differently, so hash-based collections may treat them as distinct.
			return base.GetHashCode() * 17 ^ Z.GetHashCode();
		}

		public static bool OpEquality(Point3D p1, Point3D p2)
		{
			// object.Equals returns true for two nulls and false when exactly one is null.
			// Otherwise it calls the overridden Equals.
			return object.Equals(p1, p2);

		}

		public static bool OpInequality(Point3D p1, Point3D p2)
		{
			return !(object.Equals(p1, p2));
		}

		/// <summary>
		/// Difference of 2 points.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static Point3D OpSubtract(Point3D p1, Point3D p2)
		{
			return new Point3D()
			{
				X = p1.X - p2.X,
				Y = p1.Y - p2.Y,
				Z = p1.Z - p2.Z
			};
		}

		/// <summary>
		/// Scalar multiplication.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="p1"></param>
		/// <returns></returns>
		public static Point3D OpMultiply(double t, Point3D p1)
		{
			return new Point3D()
			{
				X = t * p1.X,
				Y = t * p1.Y,
				Z = t * p1.Z
			};
		}

		public static Point3D OpMultiply(Point3D p1, double t)
		{
			return new Point3D()
			{
				X = t * p1.X,
				Y = t * p1.Y,
				Z = t * p1.Z
			};
		}

		public static Point3D OpDivide(Point3D p1, double t)
		{
			return new Point3D()
			{
				X = p1.X / t,
				Y = p1.Y / t,
				Z = p1.Z / t
			};
		}

		public static Point3D OpAdd(Point3D p1, Vector3D2 v2)
		{
			return new Point3D()
			{
				X = p1.X + v2.X,
				Y = p1.Y + v2.Y,
				Z = p1.Z + v2.Z
			};
		}

		public static Point3D OpSubtract(Point3D p1, Vector3D2 v2)
		{
			return new Point3D()
			{
				X = p1.X - v2.X,
				Y = p1.Y - v2.Y,
				Z = p1.Z - v2.Z
			};
		}

		public static Point3D OpAdd(Point3D p1, Point3D v2)
		{
			return new Point3D()
			{
				X = p1.X + v2.X,
				Y = p1.Y + v2.Y,
				Z = p1.Z + v2.Z
			};
		}
		/// <summary>
		/// Returns if the distance between p1 and p2, relative to the given tolerance, is negligible.
		/// </summary>
		/// <param name="p1">1st point.</param>
		/// <param name="p2">2nd point.</param>
		/// <param name="tol">The distance tolerance.</param>
		/// <returns>True if they are closer than the tolerance; false otherwise.</returns>
		public static bool IsWithinDistance(Point3D p1, Point3D p2, double tol)
		{
			// The comparison is on distance divided by tol, not on distance itself. The constant
			// equals 2^-26. With tol = 1 the points must lie within about 1.5e-8 of each other. A
			// tol of 0 gives infinity or NaN, and the result is false.
			return DistanceBetween(p1, p2) / tol < 1.4901161193847656E-08;
		}
		public override string ToString()
		{
			return this.X + ", " + this.Y + ", " + this.Z;
		}
		public override string GetLabel()
		{
			return "";
		}
		public virtual void WriteTo(BinaryWriter writer)
		{
			// Each coordinate is narrowed to a 4-byte float, so precision is lost and a record
			// always takes 12 bytes.
			writer.Write((float)this.X);
			writer.Write((float)this.Y);
			writer.Write((float)this.Z);
		}

		public virtual void Transform(Transformation transformation)
		{
			// The point is passed in homogeneous form with w = 1, and the result is divided by the
			// returned w. If the returned w is 0, every coordinate becomes 0 instead of infinity.
			var result = transformation.Transform(X, Y, Z, 1);
			var w = result[3] != 0 ? 1 / result[3] : 0;
			this.X = w * result[0];
			this.Y = w * result[1];
			this.Z = w * result[2];
		}
		public virtual PointRecord ToRecord()
		{
			// A plain point always produces a record whose flag is true.
			return new PointRecord(X, Y, Z, true);
		}
	}
}
