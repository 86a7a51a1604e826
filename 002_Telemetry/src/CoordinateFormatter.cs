namespace Telemetry
{
    /// <summary>
    /// Angle conversion of the sentence parser; it hands on to the geodesy part's.
    /// </summary>
    internal static class CoordinateFormatter
    {
        internal static double DegreesToRadians(double degrees) => Geodesy.AngleConversions.cbb867b099cb36d4d23a1a30765d39f30(degrees);
    }
}
