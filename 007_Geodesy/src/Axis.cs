namespace Geodesy
{
    /// <summary>
    /// The coordinate a text value belongs to; NumberParser converts each axis on its own.
    /// </summary>
    public enum Axis
    {
        First,
        Second,
        Third,
    }
}
