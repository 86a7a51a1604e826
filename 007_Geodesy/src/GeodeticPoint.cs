using System;

namespace Geodesy
{
    /// <summary>
    /// Position on the ellipsoid: latitude and longitude in radians, height in the units of the
    /// semi-major axis GeodesyMath is given.
    /// </summary>
    public struct GeodeticPoint
    {
        public Double Latitude;
        public Double Longitude;
        public Double Height;
    }
}
