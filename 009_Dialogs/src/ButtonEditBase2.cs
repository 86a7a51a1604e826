using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
    /// <summary>
    /// Settings of a button editor for a metric value shown with a number of decimals and held
    /// within optional limits; each value read while it is typed is reported by ValueChanged.
    /// </summary>
    public class ButtonEditBase2 : RepositoryItemButtonEdit
    {
        protected int decimalPlaces = 2;

        public event DoubleChangedHandler ValueChanged;

        protected int _DecimalPlaces
        {
            get => decimalPlaces;
            set => decimalPlaces = value;
        }

        /// <summary>
        /// Decimals shown; the edit format follows them, for example 3 gives "F3".
        /// </summary>
        public virtual int DecimalPlaces
        {
            get => decimalPlaces;
            set
            {
                decimalPlaces = value;
                EditFormat.FormatString = "F" + decimalPlaces;
            }
        }

        public double MinimumDegreesMetric { get; set; }
        public double MaximumDegreesMetric { get; set; }
        public bool DegreeClampingMinimumLimit { get; set; }
        public bool DegreeClampingMaximumLimit { get; set; }

        /// <summary>
        /// Reports a value read from the typed text as it would be stored: held at the limit it
        /// passes, of those switched on, the minimum first.
        /// </summary>
        protected void CheckDegreeRange(double value)
        {
            if (DegreeClampingMinimumLimit && value < MinimumDegreesMetric)
                value = MinimumDegreesMetric;
            else if (DegreeClampingMaximumLimit && value > MaximumDegreesMetric)
                value = MaximumDegreesMetric;
            ValueChanged?.Invoke(value);
        }
    }
}
