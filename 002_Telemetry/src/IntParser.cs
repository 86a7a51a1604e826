namespace Telemetry
{
    /// <summary>
    /// This part's name for the program's number reader, NumberParser.
    /// </summary>
    internal static class IntParser
    {
        internal static double ParseDouble(string text) => NumberParser.ParseDouble(text);
        internal static int ParseInt(string text) => NumberParser.ParseInt(text);
    }
}
