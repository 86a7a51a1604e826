using System;

namespace Configuration
{
    /// <summary>
    /// Text helpers of this part: escaping for transfer and number parsing.
    /// </summary>
    public static class Encoder
    {
        /// <summary>
        /// Escapes every character that is not allowed as it is in a URI component as % plus two
        /// hex digits; StringTransforms.DecodeHexEscapes reads such text back.
        /// </summary>
        public static string Encode(string text)
        {
            return Uri.EscapeDataString(text);
        }

        /// <summary>
        /// An empty text, as left by a name without trailing digits, counts as 0.
        /// </summary>
        public static long ParseInt64(string digits)
        {
            return digits.Length == 0 ? 0 : long.Parse(digits);
        }
    }
}
