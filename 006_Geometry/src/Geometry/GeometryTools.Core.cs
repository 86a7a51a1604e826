using System;

namespace Geometry
{
    public static partial class GeometryTools
    {
        /// <summary>
        /// When set, the plane methods shift X and Y by -offsetX and -offsetY first.
        /// </summary>
        public static bool useOffset;
        public static double offsetX;
        public static double offsetY;

        /// <summary>
        /// Planar distance between (x1, y1) and (x2, y2).
        /// </summary>
        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double Distance(MIRITIA.Geometry.Point3D a, MIRITIA.Geometry.Point3D b) => Distance(a.X, a.Y, b.X, b.Y);

        public static double Distance(PointRecord a, PointRecord b) => Distance(a.X, a.Y, b.X, b.Y);

        /// <summary>
        /// Planar frame of the segment p0-p1: (dirX, dirY) is its unit direction, (normalX,
        /// normalY) the unit normal to its right, length its planar length.
        /// </summary>
        public static void Bounds(PointRecord p0, PointRecord p1, out double dirX, out double dirY, out double normalX, out double normalY, out double length)
        {
            length = Distance(p0, p1);
            dirX = (p1.X - p0.X) / length;
            dirY = (p1.Y - p0.Y) / length;
            normalX = dirY;
            normalY = -dirX;
        }

        public static void Bounds(MIRITIA.Geometry.Point3D p0, MIRITIA.Geometry.Point3D p1, out double dirX, out double dirY, out double normalX, out double normalY, out double length)
        {
            Bounds(MathHelper.ToProjectivePoint(p0), MathHelper.ToProjectivePoint(p1), out dirX, out dirY, out normalX, out normalY, out length);
        }

        /// <summary>
        /// Circle through three points: centre, radius, and the height of the arc from the first
        /// point through the third to the second above the chord from the first to the second,
        /// positive to the left of that chord. Collinear points give no circle (false): the
        /// height is then 0.
        /// </summary>
        public static bool CircleThroughPoints(double x1, double y1, double x2, double y2, double x3, double y3, out double centerX, out double centerY, out double radius, out double height)
        {
            double cross = (x2 - x1) * (y3 - y1) - (y2 - y1) * (x3 - x1);
            if (cross == 0.0)
            {
                centerX = centerY = radius = double.NaN;
                height = 0.0;
                return false;
            }
            double s2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            double s3 = (x3 - x1) * (x3 - x1) + (y3 - y1) * (y3 - y1);
            centerX = x1 + ((y3 - y1) * s2 - (y2 - y1) * s3) / (2.0 * cross);
            centerY = y1 + ((x2 - x1) * s3 - (x3 - x1) * s2) / (2.0 * cross);
            radius = Distance(x1, y1, centerX, centerY);
            // Signed distance of the centre from the chord, positive to the left; the arc reaches
            // one radius beyond it on the side of the third point.
            double centerOffset = ((x2 - x1) * (centerY - y1) - (y2 - y1) * (centerX - x1)) / Math.Sqrt(s2);
            height = centerOffset + (cross > 0.0 ? radius : -radius);
            return true;
        }

        /// <summary>
        /// Intersects the lines through a1-a2 and b1-b2 in plan. False when they are parallel;
        /// otherwise (x, y) is the crossing, and onFirst and onSecond tell whether it lies on
        /// each segment, ends included.
        /// </summary>
        public static bool SegmentIntersect(PointRecord a1, PointRecord a2, PointRecord b1, PointRecord b2, out double x, out double y, out bool onFirst, out bool onSecond)
        {
            double dax = a2.X - a1.X, day = a2.Y - a1.Y;
            double dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
            double denominator = dax * dby - day * dbx;
            if (denominator == 0.0)
            {
                x = y = double.NaN;
                onFirst = onSecond = false;
                return false;
            }
            double t = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / denominator;
            double u = ((b1.X - a1.X) * day - (b1.Y - a1.Y) * dax) / denominator;
            x = a1.X + t * dax;
            y = a1.Y + t * day;
            onFirst = t >= 0.0 && t <= 1.0;
            onSecond = u >= 0.0 && u <= 1.0;
            return true;
        }
    }
}
