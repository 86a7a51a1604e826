namespace Geodesy
{
    /// <summary>
    /// Text forms of a coordinate that CoordinateConverter writes and reads.
    /// </summary>
    public enum CoordinateFormat
    {
        Decimal,
        DegreesMinutes,
        DegreesMinutesSeconds,
    }
}
