/*
 * Gives triangle measurements for three points in several point representations. Most overloads
 * just unpack coordinates and repeat or forward to a raw-double version. TryComputeArcCenter
 * differs: it uses vector arithmetic to find the point on line first–second nearest to third. The
 * area helpers apply a half-perimeter product with a guard against non-positive results, and
 * CrossProductMagnitude scales the root of the squared cross-product length.
 */
using System;
using System.Xml.Serialization;
using MIRITIA;

namespace Geometry
{
	public static partial class GeometryTools
	{
		/// <summary>
		/// center and result are preset from constants before any arithmetic. If anything in the
		/// try block throws, the caller receives those presets.
		/// </summary>
		public static bool TryComputeArcCenter(PointRecord first, PointRecord second, PointRecord third, out PointRecord center)
		{
			bool result = Constants.GetInt32(3804) != 0;
			center.X = Constants.GetDouble(3808);
			center.Y = Constants.GetDouble(3816);
			center.Z.Value = Constants.GetDouble(3824);
			center.Z.IsDefined = Constants.GetInt32(3832) != 0;
			try
			{
				MIRITIA.Vector3D vector = new MIRITIA.Vector3D(first.X, first.Y, first.Z.Value);
				MIRITIA.Vector3D vector2 = new MIRITIA.Vector3D(second.X, second.Y, second.Z.Value);
				MIRITIA.Vector3D vector3 = new MIRITIA.Vector3D(third.X, third.Y, third.Z.Value);
				MIRITIA.Vector3D vector4 = MIRITIA.Vector3D.Subtract(vector2, vector);
				MIRITIA.Vector3D vector5 = MIRITIA.Vector3D.Subtract(vector3, vector);
				// vector6 is the part of C−A perpendicular to B−A, so C minus it equals A plus the
				// projection of C−A onto B−A. Example: A(0,0,0), B(2,0,0), C(1,1,0) give dot 2 and
				// 2/4 = 0.5, so vector6 is (0,1,0) and center is (1,0,0).
				MIRITIA.Vector3D vector6 = MIRITIA.Vector3D.Subtract(vector5, MIRITIA.Vector3D.Multiply(vector4, vector5.DotProduct(vector4) / (vector4.Magnitude * vector4.Magnitude)));
				MIRITIA.Vector3D vector7 = MIRITIA.Vector3D.Subtract(vector3, vector6);
				center.X = vector7.X;
				center.Y = vector7.Y;
				center.Z.Value = vector7.Z;
				center.Z.IsDefined = (Constants.GetInt32(3836) != 0);
				result = (Constants.GetInt32(3840) != 0);
			}
			catch
			{
			}
			return result;
		}

		public static double LawOfCosinesLength(double sideA, double sideB, double angle)
		{
			// angle is in radians, as Math.Cos expects. A negative radicand makes Math.Sqrt return
			// NaN.
			return Math.Sqrt(sideA * sideA + sideB * sideB - Constants.GetDouble(3844) * sideA * sideB * Math.Cos(angle));
		}

		public static double TriangleArea(PointRecord pointA, PointRecord pointB, PointRecord pointC)
		{
			double num = GeometryTools.Distance(pointA, pointB);
			double num2 = GeometryTools.Distance(pointB, pointC);
			double num3 = GeometryTools.Distance(pointC, pointA);
			double num4 = (num + num2 + num3) / Constants.GetDouble(3852);
			double num5 = num4 * (num4 - num) * (num4 - num2) * (num4 - num3);
			// Rounding on a flat or nearly flat triangle can make this product zero or slightly
			// negative. The guard returns a constant instead of taking a square root.
			if (num5 > Constants.GetDouble(3860))
			{
				return Math.Sqrt(num5);
			}
			return Constants.GetDouble(3868);
		}

		public static double TriangleArea(MIRITIA.Geometry.Point3D pointA, MIRITIA.Geometry.Point3D pointB, MIRITIA.Geometry.Point3D pointC)
		{
			double num = GeometryTools.Distance(pointA, pointB);
			double num2 = GeometryTools.Distance(pointB, pointC);
			double num3 = GeometryTools.Distance(pointC, pointA);
			double num4 = (num + num2 + num3) / Constants.GetDouble(3876);
			double num5 = num4 * (num4 - num) * (num4 - num2) * (num4 - num3);
			if (num5 > Constants.GetDouble(3884))
			{
				return Math.Sqrt(num5);
			}
			return Constants.GetDouble(3892);
		}

		public static double TriangleArea(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			double num = GeometryTools.Distance(x1, y1, x2, y2);
			double num2 = GeometryTools.Distance(x2, y2, x3, y3);
			double num3 = GeometryTools.Distance(x3, y3, x1, y1);
			double num4 = (num + num2 + num3) / Constants.GetDouble(3900);
			double num5 = num4 * (num4 - num) * (num4 - num2) * (num4 - num3);
			if (num5 > Constants.GetDouble(3908))
			{
				return Math.Sqrt(num5);
			}
			return Constants.GetDouble(3916);
		}

		public static double CrossProductMagnitude(PointRecord pointA, PointRecord pointB, PointRecord pointC)
		{
			return GeometryTools.CrossProductMagnitude(pointA.X, pointA.Y, pointA.Z.Value, pointB.X, pointB.Y, pointB.Z.Value, pointC.X, pointC.Y, pointC.Z.Value);
		}

		public static double CrossProductMagnitude(MIRITIA.Geometry.Point3D pointA, MIRITIA.Geometry.Point3D pointB, MIRITIA.Geometry.Point3D pointC)
		{
			return GeometryTools.CrossProductMagnitude(pointA.X, pointA.Y, pointA.Z, pointB.X, pointB.Y, pointB.Z, pointC.X, pointC.Y, pointC.Z);
		}

		/// <summary>
		/// This takes the cross product of B−A and C−A. For example, A(0,0,0), B(1,0,0), C(0,1,0)
		/// give (0,0,1) and a squared length of 1.
		/// </summary>
		public static double CrossProductMagnitude(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3)
		{
			double num = x2 - x1;
			double num2 = y2 - y1;
			double num3 = z2 - z1;
			double num4 = x3 - x1;
			double num5 = y3 - y1;
			double num6 = z3 - z1;
			double num7 = num2 * num6 - num3 * num5;
			double num8 = num3 * num4 - num * num6;
			double num9 = num * num5 - num2 * num4;
			double num10 = num7 * num7 + num8 * num8 + num9 * num9;
			// Above the threshold, the result is the constant times the root. At or below it, the
			// unscaled squared length is returned.
			if (num10 > Constants.GetDouble(3924))
			{
				return Constants.GetDouble(3932) * Math.Sqrt(num10);
			}
			return num10;
		}
	}
}
