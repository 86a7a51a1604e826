namespace Dialogs
{
    /// <summary>
    /// The offset a distance editor adds to the stored (metric) value it shows, and takes off again
    /// from the value typed.
    /// </summary>
    public class OffsetOptions
    {
        public double Offset { get; set; }
    }
}
