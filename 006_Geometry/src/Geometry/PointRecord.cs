namespace Geometry
{
    /// <summary>
    /// A point as a value: X, Y and a third coordinate that may be undefined. Elevation and
    /// ZCoordinate are other names of Z.
    /// </summary>
    public struct PointRecord
    {
        public double X;
        public double Y;
        public Coordinate Z;

        public PointRecord(double x, double y, double z, bool isDefined)
        {
            X = x;
            Y = y;
            Z.Value = z;
            Z.IsDefined = isDefined;
        }

        public Coordinate Elevation => Z;

        public Coordinate ZCoordinate => Z;

        /// <summary>
        /// A coordinate value with a flag telling whether it is defined.
        /// </summary>
        public struct Coordinate
        {
            public double Value;
            public bool IsDefined;
        }
    }
}
