using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    public static partial class GeometryTools
    {
        /// <summary>
        /// Builds a rectangle from the per-axis minimum and maximum of two points, so a and b may
        /// be given in any order; for example (3,1) and (1,4) give min (1,1) and max (3,4).
        /// </summary>
        public static BoundingRect MergeBounds(PointRecord a, PointRecord b)
        {
            BoundingRect c;
            c.mnx = Math.Min(a.X, b.X);
            c.mny = Math.Min(a.Y, b.Y);
            c.mxx = Math.Max(a.X, b.X);
            c.mxy = Math.Max(a.Y, b.Y);
            return c;
        }
        
        /// <summary>
        /// Grows r in place so that it also covers a; a point already inside leaves r unchanged.
        /// For example, r from (0,0) to (2,2) expanded by (3,-1) becomes (0,-1) to (3,2).
        /// </summary>
        public static void ExpandBounds(ref BoundingRect r, PointRecord a)
        {
            r.mnx = Math.Min(r.mnx, a.X);
            r.mny= Math.Min(r.mny, a.Y);
            r.mxx = Math.Max(r.mxx, a.X);
            r.mxy = Math.Max(r.mxy, a.Y);
        }
        /// <summary>
        /// Same in-place growth as the rectangle overload, with the Z range widened as well.
        /// </summary>
        public static void ExpandBounds(ref BoundingBox r, MIRITIA.Geometry.Point3D a)
        {
            r.mnx = Math.Min(r.mnx, a.X);
            r.mny = Math.Min(r.mny, a.Y);
            r.mnz = Math.Min(r.mnz, a.Z);
            r.mxx = Math.Max(r.mxx, a.X);
            r.mxy = Math.Max(r.mxy, a.Y);
            r.mxz = Math.Max(r.mxz, a.Z);
        }
        public static void ExpandBounds(ref BoundingRect r, double x, double y)
        {
            r.mnx = Math.Min(r.mnx, x);
            r.mny = Math.Min(r.mny, y);
            r.mxx = Math.Max(r.mxx, x);
            r.mxy = Math.Max(r.mxy, y);
        }
        /// <summary>
        /// Returns an array of five points in which indices 0 to 3 are set as corners. Each corner
        /// is an offset from p0 along the (bmin,bmax) direction scaled by len and along the
        /// (emin,emax) direction scaled by Z. How Z is found depends on which flag is set, and
        /// useTangents is checked before ignoreZ.
        /// </summary>
        public static PointRecord[] BuildSegmentPoints(bool ignoreZ,
            bool useTangents, PointRecord p0,
            PointRecord p1, PointRecord t1)
        {
            double bmin, emax, bmax, emin, len;
            Bounds(p0, p1, out bmin, out bmax, out emin, out emax, out len);
            double Z = 0;
            double ox, oy, radius;
            if (useTangents)
            {
                // Z takes the last output of CircleThroughPoints, computed from the X and Y of p0,
                // p1 and t1.
                CircleThroughPoints(p0.X, p0.Y, p1.X, p1.Y, t1.X, t1.Y, out ox, out oy, out radius, out Z);
            }
            else if (ignoreZ)
            {
                // With ignoreZ the second extent equals len, so the shape gets two equal extents.
                Z = len;
            }
            else
            {
                // Moves the local copy of p1 to a point built from half of len along each
                // direction; Bounds is then rerun from p0 to this new p1, which updates len and
                // the directions.
                p1.X = p0.X + len / 2.0 * bmin + len / 2.0 * emin;
                p1.Y = p0.Y + len / 2.0 * bmax + len / 2.0 * emax;
                Z = len / Math.Sqrt(5.0);
                len = Z;
                Bounds(p0, p1, out bmin, out bmax, out emin, out emax, out len);
            }
            PointRecord[] Z1 = new PointRecord[5];
            Z1[0] = p0;
            if (ignoreZ)
            {
                // Shifts the start back by len and forward by Z, then doubles both extents. The
                // corners become p0-len*b+Z*e, p0+len*b+Z*e, p0+len*b-Z*e and p0-len*b-Z*e, which
                // centres the shape on p0. Without ignoreZ, p0 is itself a corner.
                Z1[0].X = Z1[0].X - len * bmin + Z * emin;
                Z1[0].Y = Z1[0].Y - len * bmax + Z * emax;
                len *= 2.0;
                Z *= 2.0;
            }
            Z1[1].X = Z1[0].X + len * bmin;
            Z1[1].Y = Z1[0].Y + len * bmax;
            // Every corner takes the Z value of the first corner.
            Z1[1].Z = Z1[0].Z;
            Z1[2].X = Z1[0].X + len * bmin - Z * emin;
            Z1[2].Y = Z1[0].Y + len * bmax - Z * emax;
            Z1[2].Z = Z1[0].Z;
            Z1[3].X = Z1[0].X - Z * emin;
            Z1[3].Y = Z1[0].Y - Z * emax;
            Z1[3].Z = Z1[0].Z;
            return Z1;
        }
        /// <summary>
        /// Point3D version of the same corner construction. Slot 4 is allocated but never assigned
        /// coordinates, and corner 0 is a clone of p0, so the corner edits below do not change the
        /// caller's p0.
        /// </summary>
        public static MIRITIA.Geometry.Point3D[] BuildSegmentPoints(bool ignoreZ,
            bool useTangents, MIRITIA.Geometry.Point3D p0,
            MIRITIA.Geometry.Point3D p1, MIRITIA.Geometry.Point3D t1)
        {
            double bmin, emax, bmax, emin, len;
            Bounds(p0, p1, out bmin, out bmax, out emin, out emax, out len);

            double Z = 0;
            double ox, oy, radius;
            if (useTangents)
            {
                CircleThroughPoints(p0.X, p0.Y, p1.X, p1.Y, t1.X, t1.Y, out ox, out oy, out radius, out Z);
            }
            else if (ignoreZ)
            {
                Z = len;
            }
            else
            {
                p1.X = p0.X + len / 2.0 * bmin + len / 2.0 * emin;
                p1.Y = p0.Y + len / 2.0 * bmax + len / 2.0 * emax;
                Z = len / Math.Sqrt(5.0);
                len = Z;

                Bounds(p0, p1, out bmin, out bmax, out emin, out emax, out len);
            }

            MIRITIA.Geometry.Point3D[] Z1 = new MIRITIA.Geometry.Point3D[5];
            Z1[1] = new MIRITIA.Geometry.Point3D();
            Z1[2] = new MIRITIA.Geometry.Point3D();
            Z1[3] = new MIRITIA.Geometry.Point3D();
            Z1[4] = new MIRITIA.Geometry.Point3D();
            Z1[0] = (MIRITIA.Geometry.Point3D)p0.Clone();
            if (ignoreZ)
            {
                Z1[0].X = Z1[0].X - len * bmin + Z * emin;
                Z1[0].Y = Z1[0].Y - len * bmax + Z * emax;
                len *= 2.0;
                Z *= 2.0;
            }
            Z1[1].X = Z1[0].X + len * bmin;
            Z1[1].Y = Z1[0].Y + len * bmax;
            Z1[1].Z = Z1[0].Z;
            Z1[2].X = Z1[0].X + len * bmin - Z * emin;
            Z1[2].Y = Z1[0].Y + len * bmax - Z * emax;
            Z1[2].Z = Z1[0].Z;
            Z1[3].X = Z1[0].X - Z * emin;
            Z1[3].Y = Z1[0].Y - Z * emax;
            Z1[3].Z = Z1[0].Z;
            return Z1;
        }
        /// <summary>
        /// Finds the y on the line through (x0,y0) and (x1,y1) at x, with no clamping, so an x
        /// outside [x0,x1] extrapolates. For example, (0,10), (4,30) and x=1 give 10+1*20/4=15.
        /// When x0 equals x1 it returns y0.
        /// </summary>
        public static double InterpolateLinear(double x0, double y0, double x1, double y1, double x)
        {
            double z = y0;
            double d = x1 - x0;
            double e = y1 - y0;
            double f = x - x0;
            if (d != 0)
            {
                z = y0 + (f * e) / d;
            }
            return z;
        }
        /// <summary>
        /// Population standard deviation, because it divides by Count rather than Count-1. For
        /// example, {2,4} has mean 3, squared deviations 1+1=2, and gives sqrt(2/2)=1. Lists with
        /// zero or one element return 0, and a null list throws.
        /// </summary>
        public static double StandardDeviation(List<double> numbers)
        {
            double sum = 0;
            if (numbers.Count > 1)
            {
                double avg = 0;
                for (int x = 0; x < numbers.Count; x++)
                {
                    avg = avg + numbers[x];
                }
                avg = avg / numbers.Count;
                for (int x = 0; x < numbers.Count; x = x + 1)
                {
                    sum = sum + (Math.Pow((numbers[x] - avg), 2.0));
                }
                sum = Math.Sqrt((sum) / (numbers.Count));
            }
            return sum;
        }
        /// <summary>
        /// Returns 1 for Number of 0 or below. From 13 onward the product exceeds the int range.
        /// </summary>
        public static int Factorial(int Number)
        {
            int ans = 1;
            for (int i = 1; i <= Number; i = i + 1)
            {
                ans = ans * i;
            }
            return ans;
        }
        /// <summary>
        /// A double holds factorials exactly up to 22!, and from 171! onward the product becomes
        /// infinity.
        /// </summary>
        public static double FactorialDouble(int Number)
        {
            double ans = 1.0;
            for (int i = 1; i <= Number; i = i + 1)
            {
                ans = ans * i;
            }
            return ans;
        }
        public static bool IsPointInPolygon(List<PointRecord> LnList, PointRecord add)
        {
            // Uses a direction of 1.0, which tests toward positive X.
            return IsPointInPolygon(LnList, add, 1.0);
        }
        /// <summary>
        /// Counts crossings of the line through add and add.X + direction against each polygon
        /// edge; an odd count means add lies inside and returns true, an even count returns false.
        /// </summary>
        public static bool IsPointInPolygon(List<PointRecord> LnList, PointRecord add, double direction)
        {
            if (LnList.Count > 1)
            {
                PointRecord node = add;
                PointRecord node2;
                node2.X = add.X + direction;
                node2.Y = add.Y;
                node2.Z = add.Z;

                int tc = 0;
                double ix, iy;
                bool onFirst, onSecond;
                // A polygon whose first and last vertices differ is treated as open, and the
                // closing edge from the last vertex back to the first is tested as well.
                bool open = Distance(LnList[0], LnList[LnList.Count - 1]) > 0.0;
                for (int i = 0; i < LnList.Count - 1; i = i + 1)
                {
                    // A crossing counts only when SegmentIntersect returns true and both of its
                    // flags are set.
                    if (SegmentIntersect(node, node2, LnList[i], LnList[i + 1], out ix, out iy, out onFirst, out onSecond) && onFirst & onSecond)
                    {
                        tc = tc + 1;
                    }
                }
                if (open)
                {
                    if (SegmentIntersect(node, node2, LnList[LnList.Count - 1], LnList[0], out ix, out iy, out onFirst, out onSecond) && onFirst & onSecond)
                    {
                        tc = tc + 1;
                    }
                }
                if (tc % 2 == 1)
                {
                    return true;
                }
                return false;
            }
            // Lists with fewer than two vertices report the point as inside.
            return true;
        }
    }
}
