namespace Geometry
{
    /// <summary>
    /// A 3D point with one public flag. The constructor parameter is named isLocation, and ToRecord
    /// passes the flag on.
    /// </summary>
    public class FlaggedPoint3D : MIRITIA.Geometry.Point3D
    {
        public bool IsEnabled;
        /// <summary>
        /// ConstructUtils constructor for a new, empty element.
        /// </summary>
        public FlaggedPoint3D()
        {
            // A default-constructed point has its flag off, whereas the coordinate constructor
            // turns it on by default.
            this.IsEnabled = false;
        }
        /// <summary>
        /// ConstructUtils element from the given 3D components.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="isLocation"></param>
        public FlaggedPoint3D(double x, double y, double z, bool isLocation = true) : base(x, y, z)
        {
            this.IsEnabled = isLocation;
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="point"></param>
        public FlaggedPoint3D(MIRITIA.Geometry.Point3D point) : base(point)
        {
            // Copying from a plain point always clears the flag, even when the source object is a
            // FlaggedPoint3D seen as its base type.
            this.IsEnabled = false;
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public FlaggedPoint3D(FlaggedPoint3D other):base((MIRITIA.Geometry.Point3D)other)
        {
            this.IsEnabled = other.IsEnabled;
        }
        /// <summary>
        /// X, y and z are set to 0; the flag is set to false.
        /// </summary>
        public void Reset()
        {
            this.X = 0;
            this.Y = 0;
            this.Z = 0;
            this.IsEnabled = false;
        }
        /// <summary>
        /// ConstructUtils new copy of this point.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new FlaggedPoint3D(this);
        }
        /// <summary>
        /// Converts this point to a record, keeping its flag.
        /// </summary>
        /// <returns></returns>
        public override PointRecord ToRecord()
        {
            return new PointRecord(this.X, this.Y, this.Z, this.IsEnabled);
        }
        /// <summary>
        /// Returns a plain 3D point with the same coordinates.
        /// </summary>
        public MIRITIA.Geometry.Point3D ToPoint3D()
        {
            // The result is a plain point without the flag, and its ToRecord always reports true.
            return new MIRITIA.Geometry.Point3D(this.X, this.Y, this.Z);
        }
    }
}
