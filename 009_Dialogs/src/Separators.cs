namespace Dialogs
{
    /// <summary>
    /// The separators the receiver drivers put into their command text, and the line break of the
    /// program's messages. Delimiter ends every command line; it is the program's line delimiter.
    /// </summary>
    internal static class Separators
    {
        public static string Delimiter => App.TextCodec.Delimiter;

        /// <summary>
        /// The line break of the program's messages, as between a question and the name it asks
        /// about.
        /// </summary>
        public static string NewLine => System.Environment.NewLine;

        public static string Default => NewLine;

        public static string Primary => NewLine;
    }
}
