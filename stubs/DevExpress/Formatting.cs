// Stand-in for the DevExpress.Utils formatting types (not served here): how an editor turns a value
// into text, and the three-state boolean of its options.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        /// <summary>
        /// The value as text: formatted with the format string when the value can take one,
        /// otherwise its plain text; null gives an empty text.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value is IFormattable formattable && !string.IsNullOrEmpty(FormatString))
            {
                return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
        }

        public void Assign(FormatInfo source)
        {
            FormatType = source.FormatType;
            FormatString = source.FormatString;
        }
    }
}
