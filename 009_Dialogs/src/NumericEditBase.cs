using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
    /// <summary>
    /// Settings of a text editor for a number shown with a number of decimals; each value read
    /// while the number is typed is reported by ValueChanged.
    /// </summary>
    public class NumericEditBase : RepositoryItemTextEdit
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

        public int Precision
        {
            get => DecimalPlaces;
            set => DecimalPlaces = value;
        }

        protected void OnValueChanging(double value) => ValueChanged?.Invoke(value);

        protected void CheckDegreeRange(double value) => OnValueChanging(value);
    }
}
