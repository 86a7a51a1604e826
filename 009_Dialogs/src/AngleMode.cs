namespace Dialogs
{
    /// <summary>
    /// How an angle editor takes an angle: plainly, in degrees and minutes, or as a direction
    /// (an azimuth, which the editors keep within one turn).
    /// </summary>
    public enum AngleMode
    {
        Normal,
        Minutes,
        Azimuth,
        Direction
    }
}
