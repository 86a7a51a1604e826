namespace Dialogs
{
    /// <summary>
    /// The separators the receiver drivers put into their command text. Delimiter ends every
    /// command line; it is the program's line delimiter.
    /// </summary>
    internal static class Separators
    {
        public static string Delimiter => App.TextCodec.Delimiter;
    }
}
