using MIRITIA.Geometry;

namespace Geometry
{
    public partial class HullBuilder
    {
        /// <summary>
        /// The point where the segment first-end crosses the segment start-stop in plan, or null
        /// when they are parallel or the crossing lies outside either of them.
        /// </summary>
        private Point2D GetIntersectWithLine(Point3D first, Point3D end, Point3D start, Point3D stop)
        {
            double x, y;
            bool onFirst, onSecond;
            if (GeometryTools.SegmentIntersect(MathHelper.ToProjectivePoint(first), MathHelper.ToProjectivePoint(end), MathHelper.ToProjectivePoint(start), MathHelper.ToProjectivePoint(stop), out x, out y, out onFirst, out onSecond) && onFirst && onSecond)
            {
                return new Point2D(x, y);
            }
            return null;
        }
    }
}
