namespace Geodesy
{
    /// <summary>
    /// String pool of this part; every read hands on to the program's string pool.
    /// </summary>
    internal static class EmbeddedStringTable
    {
        internal static string ReadPackedString(int offset) => App.Localization.StringPool.GetString(offset);
    }
}
