/*
 * HomogeneousPoint extends Point3D with a fourth weight W, so X, Y and Z hold weighted coordinates
 * and Cartesian divides them by W to recover an ordinary point. The arithmetic operators, Distance
 * and ToArray treat the point as a plain four-component vector and act on W like any other
 * component. Equality combines the base comparison with a tolerance check on W, and Transform
 * passes all four components through a Transformation and writes its results back.
 */
using System;

namespace Geometry
{
	/// <summary>
	/// A point in homogeneous coordinates, with a weight W besides X, Y and Z.
	/// </summary>
	public class HomogeneousPoint : MIRITIA.Geometry.Point3D
	{
		#region Constructors
		/// <summary>
		/// W keeps its default of 0 here; the operators below create results this way and then
		/// assign all four components.
		/// </summary>
		public HomogeneousPoint() : base()
		{
		}
		public HomogeneousPoint(double xx, double yy) : base(xx, yy)
		{
			this.W = (double)1;
		}
		public HomogeneousPoint(double xx, double yy, double zz) : base(xx, yy, zz)
		{
			this.W = 1;
		}
		public HomogeneousPoint(double xx, double yy, double zz, double ww)
			: base(xx, yy, zz)
		{
			this.W = ww;
		}
		/// <summary>
		/// The array must hold at least four entries with the weight at index 3, the same layout
		/// ToArray produces.
		/// </summary>
		public HomogeneousPoint(double[] co1)
			: base(co1)
		{
			this.W = co1[3];
		}

		public HomogeneousPoint(MIRITIA.Geometry.Point3D pt)
			: base(pt.X, pt.Y, pt.Z)
		{
			W = 1;
		}

		/// <summary>
		/// Used by Clone so the copy carries W as well as X, Y and Z.
		/// </summary>
		protected HomogeneousPoint(HomogeneousPoint v) 
		{
			this.X = v.X;
			this.Y = v.Y;
			this.Z = v.Z;
			this.W = v.W;
		}

		#endregion
		public double W { get { return this.w; } set { this.w = value; } }
		double w;
		
		public override double MaximumCoordinate
		{
			get 
			{
				double current_max=base.MaximumCoordinate;
				// W's absolute value replaces the base result only when it is larger, e.g. a base
				// result of 5 with W = -7 gives 7.
				if (Math.Abs(W) > current_max) current_max = Math.Abs(W);
				return current_max;
			}
		}

		public MIRITIA.Geometry.Point3D Cartesian
		{
			get
			{
				// Each component is divided by W, e.g. (4, 6, 8, 2) gives (2, 3, 4); with W = 0
				// the double division yields infinities or NaN.
				return new MIRITIA.Geometry.Point3D(X / W, Y / W, Z / W);
			}
			set
			{
				// The current W is kept and the Cartesian value is scaled by it, e.g. W = 2 and
				// (1, 2, 3) stores (2, 4, 6), so the getter returns (1, 2, 3) again.
				X = value.X * W;
				Y = value.Y * W;
				Z = value.Z * W;
			}
		}
		

		/// <summary>
		/// Overriden, as this must clone the extra stuff as well.
		/// </summary>
		public virtual object Clone()
		{
			return new HomogeneousPoint(this);
			
		}
		public double[] ToArray()
		{
			double[] return_value = new double[4];

			return_value[0] = X;
			return_value[1] = Y;
			return_value[2] = Z;
			return_value[3] = W;

			return return_value;
		}
		public override bool IsValid()
		{
			if (!double.IsNaN(X) &&
				!double.IsNaN(Y) &&
				!double.IsNaN(Z) &&
				!double.IsNaN(W))
				return true;
			else
				return false;
		}

		//
		// Multiplication opertators
		// Multiply by a scalar
		//
		public static HomogeneousPoint operator *(Double scalar,
			HomogeneousPoint point)
		{
			HomogeneousPoint result = new HomogeneousPoint();

			result.X = scalar * point.X;
			result.Y = scalar * point.Y;
			result.Z = scalar * point.Z;
			result.W = scalar * point.W;

			return result;
		}

		public static HomogeneousPoint operator /(HomogeneousPoint point,
			Double divisor)
		{
			HomogeneousPoint result = new HomogeneousPoint();
			// The reciprocal is taken once and multiplied into every component; a zero divisor
			// gives an infinite reciprocal.
			double inverse = (double)1 / divisor;
			result.X = point.X * inverse;
			result.Y = point.Y * inverse;
			result.Z = point.Z * inverse;
			result.W = point.W * inverse;
			return result;
		}

		//
		// Addition operator
		//
		public static HomogeneousPoint operator +(HomogeneousPoint left,
			HomogeneousPoint right)
		{
			HomogeneousPoint result = new HomogeneousPoint();

			result.X = left.X + right.X;
			result.Y = left.Y + right.Y;
			result.Z = left.Z + right.Z;
			result.W = left.W + right.W;

			return result;
		}

		//
		// Subtraction operator
		//
		public static HomogeneousPoint operator -(HomogeneousPoint left,
			HomogeneousPoint right)
		{
			HomogeneousPoint result = new HomogeneousPoint();

			result.X = left.X - right.X;
			result.Y = left.Y - right.Y;
			result.Z = left.Z - right.Z;
			result.W = left.W - right.W;

			return result;
		}

		
		public static double Distance(HomogeneousPoint left, HomogeneousPoint right)
		{
			// W is part of the sum, so (1,0,0,1) and (2,0,0,2), the same Cartesian point, are
			// sqrt(2) apart.
			return Math.Sqrt
				   ((right.X - left.X) * (right.X - left.X)
				 + (right.Y - left.Y) * (right.Y - left.Y)
				 + (right.Z - left.Z) * (right.Z - left.Z)
				 + (right.W - left.W) * (right.W - left.W));
		}

		//
		// String representation
		//
		public override string ToString()
		{
			return "";
		}

		//
		// ExactEquals
		//
		public bool EqualsPoint(HomogeneousPoint other)
		{
			// The W check counts as equal only when CompareWithTolerance returns 0.
			if(base.IsEqualTo(other)
				&& MathHelper.CompareWithTolerance(other.W, W)
				== 0)

				return true;
			else
				return false;
		}

		//
		// Equals
		//
		public override bool Equals(object o)
		{
			if (o is HomogeneousPoint)
				return EqualsPoint(o as HomogeneousPoint);
			else
				return false;
		}

		public override int GetHashCode()
		{
			// Mixes W into the base hash with XOR.
			return base.GetHashCode()
				^ W.GetHashCode();
		}

		/// <summary>
		/// Equality operator.
		/// </summary>
		public static bool operator ==(HomogeneousPoint left, HomogeneousPoint right)
		{
			// object.Equals returns true for two nulls and false for one null before it calls
			// Equals, so the operator never dereferences a null side.
			return
				object.Equals((object)left, (object)right);
		}

		//
		// Not equal operator
		//
		public static bool operator !=(HomogeneousPoint left, HomogeneousPoint right)
		{
			return
				!object.Equals((object)left, (object)right);
		}

		
		public void Transform(MIRITIA.Geometry.Transformation transformation)
		{
			// The four returned entries replace X, Y, Z and W in that order.
			double[] results = transformation.Transform(X, Y, Z, W);
			X = results[0];
			Y = results[1];
			Z = results[2];
			W = results[3];

		}

	}
}
