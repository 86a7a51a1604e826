namespace Dialogs
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The number the text holds, read with "." as the decimal separator.
        /// </summary>
        public static double ToDouble(this string text) => NumberParser.ParseDouble(text);

        /// <summary>
        /// Decrypts a protected key file with the user's personal password and hands its sentences
        /// to the parser. The program holds no personal password (nothing sets or asks for one), so
        /// nothing is decrypted and the parser is given nothing: the key file's text is never read
        /// as plain sentences.
        /// </summary>
        public static void DecryptWithPersonalPassword(this Telemetry.NmeaParser parser, string encrypted)
        {
        }
    }
}
