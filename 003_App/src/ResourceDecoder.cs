namespace App
{
    /// <summary>
    /// Resource decoder of this part; hands on to the program's stream decoder.
    /// </summary>
    internal static class ResourceDecoder
    {
        internal static byte[] ca3183b190450b12fbd46b498b21130b4(long seed, System.IO.Stream stream) => App.Localization.StreamDecoder.Decode(seed, stream);
    }
}
