namespace Dialogs
{
    /// <summary>
    /// The settings of the distance editor under the names the named-item form (QuoteForm) sets
    /// them by.
    /// </summary>
    public partial class DistanceButtonEdit
    {
        public bool AutoSelect { get; set; }

        public bool AllowNegative { get; set; }

        public bool ShowUnit { get; set; }

        public int Decimals
        {
            get => DecimalPlaces;
            set => DecimalPlaces = value;
        }

        public double MinValue
        {
            get => MinimumDegreesMetric;
            set => MinimumDegreesMetric = value;
        }

        public double MaxValue
        {
            get => MaximumDegreesMetric;
            set => MaximumDegreesMetric = value;
        }
    }
}
