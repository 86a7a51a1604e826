namespace Geometry
{
    /// <summary>
    /// Axis-aligned rectangle: minimum and maximum X and Y.
    /// </summary>
    public struct BoundingRect
    {
        public double mnx;
        public double mny;
        public double mxx;
        public double mxy;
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
