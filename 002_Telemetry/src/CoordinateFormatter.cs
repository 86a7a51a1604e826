namespace Telemetry
{
    /// <summary>
    /// Angle conversion of the sentence parser; it hands on to the geodesy part's.
    /// </summary>
    internal static class CoordinateFormatter
    {
        internal static double DegreesToRadians(double degrees) => Geodesy.AngleConversions.DegreesToRadians(degrees);
    }
}
