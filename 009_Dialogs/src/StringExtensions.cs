namespace Dialogs
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The number the text holds, read with "." as the decimal separator.
        /// </summary>
        public static double ToDouble(this string text) => NumberParser.ParseDouble(text);
    }
}
