using System.Text;

namespace Dialogs
{
    /// <summary>
    /// The notation a typed angle is brought to before it is read: grads written "g", or the
    /// half-width forms of the digits and signs.
    /// </summary>
    public enum SymbolMode
    {
        Grads,
        HalfWidth
    }

    /// <summary>
    /// Brings typed text to the one notation the number reader takes.
    /// </summary>
    internal static class TextHelper
    {
        /// <summary>
        /// Full-width characters become their half-width forms and the typographic primes the plain
        /// minute and second signs; in grads mode "gon" and "grad" become "g".
        /// </summary>
        public static string Normalize(string text, SymbolMode mode)
        {
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                result.Append(c >= '\uFF01' && c <= '\uFF5E' ? (char)(c - 0xFEE0) : c == '\u2032' ? '\'' : c == '\u2033' ? '"' : c);
            }
            return mode == SymbolMode.Grads ? result.Replace("grad", "g").Replace("gon", "g").ToString() : result.ToString();
        }

        public static string ReplaceSymbols(string text, SymbolMode mode) => Normalize(text, mode);
    }
}
