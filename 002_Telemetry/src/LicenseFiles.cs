namespace Telemetry
{
    /// <summary>
    /// The text markers of this part's receiver streams. SentenceMarker ends a sentence of a
    /// line-framed stream; it is the program's line delimiter.
    /// </summary>
    internal static class LicenseFiles
    {
        internal static string SentenceMarker => App.TextCodec.Delimiter;
    }
}
