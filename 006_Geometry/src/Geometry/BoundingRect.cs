namespace Geometry
{
    /// <summary>
    /// Axis-aligned rectangle: minimum and maximum X and Y. LineClipper reads the same fields
    /// under other names.
    /// </summary>
    public struct BoundingRect
    {
        public double mnx;
        public double mny;
        public double mxx;
        public double mxy;

        public double cc55eb25f94ccc7b41c620a4b581efe77 => mnx;

        public double c00db0072e4d0de1bfec900fc21a82f8e => mxx;

        public double c9be04a0ad813eac590e622b21b071c09 => mny;

        public double cc846a997a2ca0517e0c09a5587c92351 => mxy;
    }

    /// <summary>
    /// Axis-aligned box: minimum and maximum X, Y and Z.
    /// </summary>
    public struct BoundingBox
    {
        public double mnx;
        public double mny;
        public double mnz;
        public double mxx;
        public double mxy;
        public double mxz;
    }
}
