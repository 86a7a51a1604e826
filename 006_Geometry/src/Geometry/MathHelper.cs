using System.Globalization;
using System.Collections.Generic;
using MIRITIA.Geometry;
using System;

namespace Geometry
{
    /// <summary>
    /// Class of static helper methods for numbers and points.
    /// </summary>
    public class MathHelper
    {
        /// <summary>
        /// Converts string => double with the invariant culture, trimming trailing characters first.
        /// </summary>
        /// <param name="value">text to convert</param>
        public static double ParseDouble(string value)
        {
            string s = value;
            char[] trimChar = new char[1] { '.' };
            // Only trailing '.' characters are trimmed, so "12." parses as 12. Other trailing text
            // still makes Parse throw, and a null value throws before parsing.
            s = s.TrimEnd(trimChar);
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// To compare two numbers with a precision. Returns 0 when equal, 1 when first>second and -1 in the oposite case
        /// </summary>
        public static int CompareWithTolerance(double x, double y)
        {
            // The tolerance scales with the magnitudes, with EPSILON as its floor. For example,
            // 1e6 and 1e6+1 give eps of about 2e6*EPSILON, so large values get a wider band than
            // values near zero.
            double eps = (Math.Abs(x) + Math.Abs(y)) * MIRITIA.Geometry.Point3D.EPSILON;
            if (eps < MIRITIA.Geometry.Point3D.EPSILON)
                eps = MIRITIA.Geometry.Point3D.EPSILON;

            // The comparison is not transitive: a can equal b and b can equal c while a is still
            // less than c.
            if (x < y - eps)
                return -1;
            else if (y < x - eps)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Compare two numbers in a given precission
        /// </summary>
        public static int CompareWithTolerance(double tol, double x, double y)
        {
            if (x < y - tol)
                return -1;
            else if (y < x - tol)
                return 1;
            else
                return 0;
        }

        public static string FormatInvariant(double value)
        {
            // The invariant culture always uses '.' as the decimal separator, matching
            // ParseDouble.
            string r = value.ToString(CultureInfo.InvariantCulture.NumberFormat);
            return r;
        }

        /// <summary>
        /// Ensures that the value stays within the range.
        /// </summary>
        /// <param name="lowerBound">Low range</param>
        /// <param name="value">value</param>
        /// <param name="upperBound">high range</param>
        public static void Clamp<T>(T lowerBound, ref T value, T upperBound) where T : System.IComparable
        {
            // The bounds are not checked against each other; if lowerBound is greater than
            // upperBound, the lower bound wins for values below it.
            if (value.CompareTo(lowerBound) < 0)
                value = lowerBound;
            else
                if (value.CompareTo(upperBound) > 0)
                    value = upperBound;
        }

        /// <summary>
        /// Swap the order of the parameters passed in
        /// </summary>
        public static void Swap<T>(ref T value1, ref T value2)
        {
            T temp = value1;
            value1 = value2;
            value2 = temp;
        }

        /// <summary>
        /// Converts a 3D point into a point record with a defined Z
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static PointRecord ToProjectivePoint(Point3D point)
        {
            // A plain 3D point always has a Z value, so the record is marked as defined.
            return new PointRecord(point.X, point.Y, point.Z, true);
        }

        /// <summary>
        /// Converts a flagged 3D point into a point record, keeping the flag
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static PointRecord ToProjectivePoint(FlaggedPoint3D point)
        {
            return new PointRecord(point.X, point.Y, point.Z, point.IsEnabled);
        }

        /// <summary>
        /// Converts a flagged 3D point into a 3D point
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point3D ToPoint3D(FlaggedPoint3D point)
        {
            return new Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Converts a point record into a 3D point, setting an undefined Z to zero first
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point3D ToPoint3DDehomogenized(PointRecord point)
        {
            // If PointRecord is a value type, this assignment changes only the local copy; the
            // caller's record keeps its undefined Z either way.
            if (!point.ZCoordinate.IsDefined)
                point.Z.Value = 0.0;
            return new Point3D(point.X, point.Y, point.ZCoordinate.Value);
        }

        /// <summary>
        /// Converts a point record into a flagged 3D point, setting an undefined Z to zero first
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static FlaggedPoint3D ToPoint4D(PointRecord point)
        {
            if (!point.ZCoordinate.IsDefined)
                point.Z.Value = 0.0;
            // The flag is read after Value is set; it keeps the original defined state only as
            // long as setting Value does not change IsDefined.
            return new FlaggedPoint3D(point.X, point.Y, point.ZCoordinate.Value, point.ZCoordinate.IsDefined);
        }

        /// <summary>
        /// Verifies if the vertices have counter clockwise orientation
        /// </summary>
        /// <param name="vertList">Vertices</param>
        /// <returns>true if the vertices have counter clockwise orientation, false otherwise</returns>
        public static bool IsCounterClockwise(List<Point3D> vertList)
        {
            double area = 0.0;

            // Shoelace sum of (x2 - x1)(y2 + y1) over the closed polygon; the modulo links the
            // last vertex back to the first. Only X and Y are used. For the square (0,0), (1,0),
            // (1,1), (0,1) the sum is -2.
            for (int i = 0; i < vertList.Count; i++)
            {
                Point3D v_i = vertList[i];
                Point3D v_i_p = vertList[(i + 1) % vertList.Count];

                area += (v_i_p.X - v_i.X) * (v_i_p.Y + v_i.Y);
            }

            // Counter-clockwise polygons give a negative sum under this formula. An empty or
            // collinear list returns false.
            return area < 0.0;
        }

        /// <summary>
        /// Same shoelace sum as the Point3D overload; the enabled flag is ignored.
        /// </summary>
        public static bool IsCounterClockwise(List<FlaggedPoint3D> vertList)
        {
            double area = 0.0;

            int i = 0;
            while (i < vertList.Count)
            {
                FlaggedPoint3D v_i = vertList[i];
                FlaggedPoint3D v_i_p = vertList[(i + 1) % vertList.Count];

                area += (v_i_p.X - v_i.X) * (v_i_p.Y + v_i.Y);
                i += 1;
            }

            return area < 0.0;
        }

        /// <summary>
        /// Computes the closest approach of two lines, each given by a point and a direction.
        /// t1 and t2 receive the line parameters and hit the point on the first line.
        /// Returns 1 when the lines are parallel, 0 otherwise.
        /// </summary>
        public static int IntersectLines(Point3D point1, Vector3D2 dir1, Point3D point2, Vector3D2 dir2, out double t1, out double t2, out Point3D hit)
        {
            double a = Vector3D2.OpMultiply(dir1, dir1);
            double b = Vector3D2.OpMultiply(dir1, dir2);
            double c = Vector3D2.OpMultiply(dir2, dir2);
            double det = a * c - b * b;

            // The determinant is |d1|²|d2|²sin²θ, so comparing it with EPSILON*a scales the
            // parallel test with the length of dir1. A zero dir1 also takes this branch.
            if (Math.Abs(det) <= Point3D.EPSILON * a)
            {
                t1 = 0.0;
                t2 = 0.0;
                hit = null;
                return 1;   // the lines are parallel
            }

            Vector3D2 diff = Vector3D2.OpSubtract(point2, point1);
            double g = Vector3D2.OpMultiply(dir1, diff);
            double h = -Vector3D2.OpMultiply(dir2, diff);
            // These come from Cramer's rule on the two normal equations for the closest points.
            // Only hit on the first line is built; the matching point on line 2 is point2 +
            // t2*dir2.
            t1 = (g * c + h * b) / det;
            t2 = (g * b + h * a) / det;
            hit = Point3D.OpAdd(point1, Vector3D2.OpMultiply(t1, dir1));
            return 0;
        }

        /// <summary>
        /// Verifies if two numbers are close relative to the given reference value
        /// </summary>
        public static bool AreClose(double x, double y, double reference)
        {
            // A zero reference yields NaN or infinity, so the result is false unless x equals y
            // exactly with a nonzero reference.
            return Math.Abs(y - x) / reference < Point3D.EPSILON;
        }

        /// <summary>
        /// Intersects the line through two points with a plane
        /// </summary>
        /// <returns>false if the line is parallel to the plane, true otherwise</returns>
        public static bool TryIntersectPlane(Point3D point1, Point3D point2, AxisFrame.Plane plane, out Point3D hit)
        {
            hit = null;
            Vector3D2 dir = Vector3D2.OpSubtract(point2, point1);
            // The cast presumably gives the plane normal; its dot product with dir near zero means
            // the line is parallel to the plane. This also covers point1 equal to point2.
            double denom = Vector3D2.OpMultiply((Vector3D2)plane, dir);
            if (Math.Abs(denom) < Point3D.EPSILON)
                return false;

            // The parameter is the signed distance divided by the rate of approach; t = 0 gives
            // point1 and t = 1 gives point2, and t may fall outside [0,1].
            double t = -plane.SignedDistance(point1) / denom;
            hit = Point3D.OpAdd(point1, Vector3D2.OpMultiply(t, dir));
            return true;
        }
    }
}
