using System;

namespace Telemetry
{
    /// <summary>
    /// Angle conversion of the sentence parser.
    /// </summary>
    internal static class CoordinateFormatter
    {
        internal static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
