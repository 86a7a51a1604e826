/*
 * Earth-centred Cartesian coordinates that GeodesyMath produces and consumes.
 */
using System;

namespace Geodesy
{
    public struct EcefPoint
    {
        public Double X;
        public Double Y;
        public Double Z;
    }
}
