namespace Dialogs
{
    /// <summary>
    /// Units a measured value is shown and entered in.
    /// </summary>
    public enum MeasureUnit
    {
        NumberBox,
        CubicMeter
    }
}
